// Stand-in for the vendor's DSIPDCX ActiveX control (PIN pad / payment server client) as 007's ProcessNETePay
// calls it: ServerIPConfig keeps the server list, ProcessTransaction answers in the control's reply format
// (RStream/CmdResponse) that no device or server could be reached, since none can be had here.
using System.Security;

namespace DSIPDCXLib
{
    public interface DsiPDCX
    {
        string ServerIPConfig(string HostList, short ProcessControl);
        string ProcessTransaction(string BSTRXML, short ProcessControl, string ClientServerPassword, string UserTraceData);
    }

    public class DsiPDCXClass : DsiPDCX
    {
        private string hostList = string.Empty;

        public string ServerIPConfig(string HostList, short ProcessControl)
        {
            hostList = HostList ?? string.Empty;
            return ErrorReply("Server list set: " + hostList, "Success");
        }

        public string ProcessTransaction(string BSTRXML, short ProcessControl, string ClientServerPassword, string UserTraceData)
        {
            return ErrorReply("No payment device or server reachable at '" + hostList + "'", "Error");
        }

        private static string ErrorReply(string text, string status)
        {
            return "<RStream><CmdResponse><ResponseOrigin>Client</ResponseOrigin><DSIXReturnCode>"
                + (status == "Success" ? "000000" : "003999") + "</DSIXReturnCode><CmdStatus>" + status
                + "</CmdStatus><TextResponse>" + SecurityElement.Escape(text) + "</TextResponse></CmdResponse></RStream>";
        }
    }
}
