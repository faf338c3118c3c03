// Stand-in for the Aisino terminal's .NET wrapper ECRTestCSharp as 005's BLAisino calls it: the device check and
// the ECR transaction. No Aisino terminal can be had here, so the check finds none and a transaction gets no
// response (null), which BLAisino reports as a failed payment.
namespace ECRTestCSharp
{
    public static class CUSTOMDLLNET
    {
        /// <summary>Whether a terminal answers on the port (a COM port number or an IP address).</summary>
        public static bool checkDevice(string ipaddressOrPort)
        {
            return false;
        }

        /// <summary>Sends one ECR transaction and gives the terminal's response buffer; null when none came.</summary>
        public static byte[] StartAUCECRTran(byte[] MSGID, byte[] ECRNO, byte[] ECR_RCPT, byte[] AMOUNT, byte[] A1, byte[] A2, byte[] A3,
            byte[] A4, byte[] A5, string ipaddressOrPort, int log)
        {
            return null;
        }
    }
}
