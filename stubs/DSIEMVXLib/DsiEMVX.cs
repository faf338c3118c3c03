// Stand-in for the vendor's DsiEMVX ActiveX control (EMV chip-card PIN pad) as 007's ProcessNETePayEMV calls
// it: ProcessTransaction answers in the control's reply format (RStream/CmdResponse) that no device could be
// reached, since none can be had here.
namespace DSIEMVXLib
{
    public interface DsiEMVX
    {
        string ProcessTransaction(string BSTRXML);
    }

    public class DsiEMVXClass : DsiEMVX
    {
        public string ProcessTransaction(string BSTRXML)
        {
            return "<RStream><CmdResponse><ResponseOrigin>Client</ResponseOrigin><DSIXReturnCode>003999</DSIXReturnCode>"
                + "<CmdStatus>Error</CmdStatus><TextResponse>No EMV device reachable</TextResponse></CmdResponse></RStream>";
        }
    }
}
