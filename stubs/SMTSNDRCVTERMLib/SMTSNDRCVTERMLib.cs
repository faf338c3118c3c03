// Stand-in for the vendor's COM interop assembly SMTSNDRCVTERMLib (card terminal ActiveX control): the
// dispatch interface and the event interface that 002's AxCallemexSndRcvTerm wrapper uses. The control is
// reached through AxHost.GetOcx(); without the registered control there is none.
namespace SMTSNDRCVTERMLib
{
    public interface _DCallemexSndRcvTerm
    {
        int PortOpen(short iPortNum, int lBaudrate);
        void ClosePort();
        int SetTRData(short iIndex, string szData);
        short RequestTR(string strTRType, short iHalbu, string strCashType, int lAmount, int lTax, int lServ, string strAuthDate, string strAuthNum);
        string GetResData(short iType);
        void InitData();
        short SendToTR();
        void CancelToTerm();
        void WaitTermData();
        void StopTermData();
        int PosToTermSndRcv(int iTimeout);
        string PosToTermSndRcvData(int iTimeout);
        string GetResDataCount(short iCount, short iType);
        void AboutBox();
        int CALLEMEXImagePrintMake(int nType, string szFilepath, ref object szResult);
        int CALLEMEXSerialDataSendRcv(string ucpSendData, int iSndlen, ref object ucpData, int iTimeout);
        int PosToTermTcpSndRcv(string szIP, int nPort, int iTimeout);
        int CallemexMakeSignBmp(string ucpWorkkey, string ucKeyIndex, string ucpSignInfo, string ucpEncSignData, int ilength, string ucpFilePath);
    }

    public interface _DCallemexSndRcvTermEvents
    {
        void OnComplete();
        void OnExit();
    }
}
