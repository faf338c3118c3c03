// Stands in for the PSCharge COM library's Charge and Batch coclasses, which the interop file does not hold. They hand
// requests to the card payment server; none runs here, so PccSysExists reports it not running, Send gets no reply
// and records that as its error, and every reply field stays empty.
namespace PSCharge
{
    /// <summary>The connection settings and reply both coclasses share.</summary>
    public abstract class PccComponent
    {
        private string result = string.Empty;
        private int errorCode;
        private string errorDesc = string.Empty;

        public string Path { get; set; }
        public string User { get; set; }
        public string Processor { get; set; }
        public string MerchantNumber { get; set; }
        public int TimeOut { get; set; }
        public bool XMLTrans { get; set; }

        /// <summary>True while the payment server is not running, as the callers read it.</summary>
        public bool PccSysExists() => true;

        public object Send(ref FileType FileType)
        {
            result = string.Empty;
            errorCode = -1;
            errorDesc = "Payment server not running";
            return null;
        }

        public string GetResult() => result;
        public int GetErrorCode() => errorCode;
        public string GetErrorDesc() => errorDesc;

        /// <summary>Nothing is written without a server, so there are no request files to delete.</summary>
        public object DeleteUserFiles() => null;
    }

    public class ChargeClass : PccComponent
    {
        public int Action { get; set; }
        public int Manual { get; set; }
        public string Card { get; set; }
        public string ExpDate { get; set; }
        public string Track { get; set; }
        public string Amount { get; set; }
        public string GratuityAmount { get; set; }
        public string Member { get; set; }
        public string CVV2 { get; set; }
        public string Zip { get; set; }
        public string Street { get; set; }
        public string Ticket { get; set; }
        public string TroutD { get; set; }
        public string Authcode { get; set; }
        public string LastValidDate { get; set; }

        public string GetAuth() => string.Empty;
        public string GetTroutD() => string.Empty;
        public string GetTicket() => string.Empty;
        public string GetRefNumber() => string.Empty;
        public string GetRespCode() => string.Empty;
        public string GetAVS() => string.Empty;
        public string GetCVV2() => string.Empty;
        public string GetCaptured() => string.Empty;
    }

    public class BatchClass : PccComponent
    {
        public float Action { get; set; }
        public CommMethod CommMethod { get; set; }

        public string GetStatus() => string.Empty;
        public string GetBatchNumber() => string.Empty;
        public string GetItemCount() => string.Empty;
        public string GetBalance() => string.Empty;
    }
}
