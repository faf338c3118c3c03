// Stand-in for the vendor's COM interop assembly TaldeMex (card terminal ActiveX control): the dispatch
// interface and the event interface that 001's AxCallemexSndRcvVCAT wrapper uses. The control is reached
// through AxHost.GetOcx(); without the registered control there is none.
namespace TaldeMex
{
    public interface _DCallemexSndRcvVCAT
    {
        void AboutBox();
        int PosToVCATSndRcv(string szIP, int nPort, int iTimeout);
        void InitData();
        int SetTRData(short iIndex, string szData);
        string GetResDataCount(short iCount, short iType);
    }

    public interface _DCallemexSndRcvVCATEvents
    {
    }
}
