/*
 * Shared types of a COM-visible card-charging client: an enum for a yes/no flag, an enum for error
 * codes, the tag names of optional ExtData values, a reply class, and a base class that holds
 * account, proxy, serial-port and transaction settings behind p-prefixed properties. A subclass
 * fills these settings, builds ExtData one tag at a time through AppendExtData, and turns the
 * transport's Response into a UResponse with GetResponse.
 */
using System;
using System.Runtime.InteropServices;
using UCharge.GlobalTransport;

// The pieces of the card client that UDebit and UCredit build on and the first commit lacks: the common
// base class with the account, proxy and card settings, the error codes, the ExtData tags and the reply.
namespace UCharge
{
    /// <summary>
    /// Underlying values follow declaration order, so False is 0 and True is 1.
    /// </summary>
    public enum BoolID
    {
        False,
        True
    };

    /// <summary>
    /// NoError is 0, the enum's default, and also the starting value of ErrCode.
    /// </summary>
    public enum ErrCodeID
    {
        NoError,
        Invaild_Amount,
        Invaild_CardNum,
        Invalid_Proxy_Port,
        WebConnection_Failed,
        Invalid_PinPad_Port,
        Invaild_PinPad_Connection,
        PinPad_Canceled,
        PinPad_Error
    };

    // Tag names of the optional values sent in ExtData; the S/E pairs open and close a group.
    public static class UConst
    {
        public const string ExtAuth = "AuthCode";
        public const string ExtCID = "CustomerID";
        public const string ExtCity = "City";
        public const string ExtCPre = "CardPresent";
        public const string ExtCtype = "CardType";
        public const string ExtCust = "CustCode";
        public const string ExtCVP = "CVPresence";
        public const string ExtEntry = "EntryMode";
        public const string ExtForce = "Force";
        public const string ExtPin = "PINCapability";
        public const string ExtReg = "RegisterNum";
        public const string ExtSerial = "KeySerialNumber";
        public const string ExtSID = "ServerID";
        public const string ExtState = "BillToState";
        public const string ExtTax = "TaxAmt";
        public const string ExtTime = "TimeOut";
        public const string ExtTip = "TipAmt";
        public const string ExtTrain = "TrainingMode";
        /// <summary>
        /// These already carry their angle brackets, so they are appended as they are; passing one
        /// to AppendExtData would wrap it in a second pair.
        /// </summary>
        public const string ExtSPre = "<Presentation>";
        public const string ExtEPre = "</Presentation>";
        public const string ExtSAuth = "<Authentication>";
        public const string ExtEAuth = "</Authentication>";
    }

    /// <summary>
    /// AutoDual generates a class interface that COM clients can use with both early and late
    /// binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UResponse
    {
        public int Result { get; set; }
        public string RespMSG { get; set; }
        public string AuthCode { get; set; }
        public string PNRef { get; set; }
        public string ExtData { get; set; }
        public string Message { get; set; }
        public string Message1 { get; set; }
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UCharge
    {
        protected ErrCodeID ErrCode = ErrCodeID.NoError;
        /// <summary>
        /// Grows with each AppendExtData call, and nothing in this class clears it.
        /// </summary>
        protected string ExtData = "";

        protected string UserName = "";
        protected string Password = "";
        protected string ProxyAddr = "";
        protected string ProxyPort = "";
        protected string ProxyID = "";
        protected string ProxyPWD = "";
        /// <summary>
        /// Serial port setting, COM1 unless changed; unlike the fields below, it has no public
        /// property here.
        /// </summary>
        protected string SPort = "COM1";
        protected string TimeOut = "";

        public string pUserName { get { return UserName; } set { UserName = value; } }
        public string pPassword { get { return Password; } set { Password = value; } }
        public string pProxyAddr { get { return ProxyAddr; } set { ProxyAddr = value; } }
        public string pProxyPort { get { return ProxyPort; } set { ProxyPort = value; } }
        public string pProxyID { get { return ProxyID; } set { ProxyID = value; } }
        public string pProxyPWD { get { return ProxyPWD; } set { ProxyPWD = value; } }
        public string pTimeOut { get { return TimeOut; } set { TimeOut = value; } }

        public string pCardNum { get; set; } = "";
        public string pExpDate { get; set; } = "";
        public string pMagData { get; set; } = "";
        public string pName { get; set; } = "";
        public string pAmount { get; set; } = "";
        public string pInvNum { get; set; } = "";
        public string pPNRef { get; set; } = "";

        /// <summary>
        /// Wraps the value in an opening and a closing tag of the same name at the end of ExtData,
        /// e.g. tag TipAmt with value 1.00 adds &lt;TipAmt&gt;1.00&lt;/TipAmt&gt;.
        /// </summary>
        protected void AppendExtData(string tag, string value)
        {
            ExtData += "<" + tag + ">" + value + "</" + tag + ">";
        }

        /// <summary>
        /// Copies the transport reply's fields one by one into a new UResponse, so COM clients get
        /// an object of this library's own type.
        /// </summary>
        protected UResponse GetResponse(Response resp)
        {
            UResponse ret = new UResponse();
            ret.Result = resp.Result;
            ret.RespMSG = resp.RespMSG;
            ret.AuthCode = resp.AuthCode;
            ret.PNRef = resp.PNRef;
            ret.ExtData = resp.ExtData;
            ret.Message = resp.Message;
            return ret;
        }
    }
}
