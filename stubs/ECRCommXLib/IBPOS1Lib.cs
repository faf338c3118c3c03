// Stand-in for the interop assembly of the Ingenico ECRCommX COM library: the terminal interface as 005's
// BLIngenico calls it. The COM class itself (ProgID "ECRCommX.BPOS1Lib") is not registered here, so creating
// it fails and BLIngenico reports that no terminal is there.
namespace ECRCommXLib
{
    public interface IBPOS1Lib
    {
        /// <summary>0 done, 1 failed (see LastErrorCode), 2 still running.</summary>
        int LastResult { get; }
        int LastErrorCode { get; }
        int ResponseCode { get; }
        string PAN { get; }
        string AuthCode { get; }

        void CommOpen(byte port, int baudRate);
        void CommClose();
        void Purchase(uint amount, uint cashback, byte merchantIndex);
        void Confirm();
        void ReqCurrReceipt();
    }
}
