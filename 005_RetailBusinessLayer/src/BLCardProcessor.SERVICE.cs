/*
 * Carries the settings of one card processor entry as a flat set of string properties, covering
 * store and POS codes, connection values, merchant and terminal identity, LOG modes, device and
 * prompt options, and API values. Every value is kept as text in a private field that starts as
 * string.Empty, including flags, ports, timeout and the sequence number. Each value is read and
 * written through a plain property with no parsing or checks. The class has no behaviour beyond
 * these accessors, so any conversion or validation is left to the code that uses it.
 */
namespace Retail.BusinessLayer
{
    using System;

    /// <summary>
    /// Every field is a string, so serialization carries each value as text, and a field set to
    /// null stays distinct from one left as string.Empty.
    /// </summary>
    [Serializable]
    public class CardCompanyInfo
    {
        /// <summary>
        /// Every backing field starts as string.Empty, so a new instance returns empty text, never
        /// null, from each getter until a caller assigns null.
        /// </summary>
        private string m_StoreCode = string.Empty;
        private string m_PosID = string.Empty;
        /// <summary>
        /// IsDefault and IsActive hold their flags as text rather than bool; nothing in this class
        /// limits their values, so callers that test them must compare strings in the same form
        /// they were stored.
        /// </summary>
        private string m_IsDefault = string.Empty;
        /// <summary>
        /// XmlData is a single opaque string: setting it does not update any other property, and
        /// setting the individual properties does not change it.
        /// </summary>
        private string m_XmlData = string.Empty;
        private string m_ProcessorCode = string.Empty;
        private string m_ProcessorName = string.Empty;
        private string m_IsActive = string.Empty;
        private string m_ContactNO = string.Empty;
        private string m_ContactPerson = string.Empty;
        private string m_CommunicationType = string.Empty;
        /// <summary>
        /// Address, TCP port and serial port values are kept unparsed, so an empty, non-numeric or
        /// out-of-range port is stored and returned as is; nothing here converts or checks it.
        /// </summary>
        private string m_IPAddress1 = string.Empty;
        private string m_TCPPort = string.Empty;
        private string m_SerialPort = string.Empty;
        private string m_MerchantID = string.Empty;
        /// <summary>
        /// Timeout is text as well; no unit or default is applied here, so an empty string stays
        /// empty.
        /// </summary>
        private string m_Timeout = string.Empty;
        private string m_TerminalID = string.Empty;
        private string m_SignatureCapture = string.Empty;
        /// <summary>
        /// LOGSwitchMode and LOGLevelMode are separate strings, and nothing in this class reads
        /// either of them.
        /// </summary>
        private string m_LOGSwitchMode = string.Empty;
        private string m_LOGLevelMode = string.Empty;
        private string m_ProjectID = string.Empty;
        private string m_GroupID = string.Empty;
        /// <summary>
        /// DatawireID and DatawireURL, like APIURL below, are stored without any URL or format
        /// check.
        /// </summary>
        private string m_DatawireID = string.Empty;
        private string m_DatawireURL = string.Empty;
        private string m_VisaBID = string.Empty;
        private string m_VisaAUAR = string.Empty;
        /// <summary>
        /// HostName1 and HostName2 are independent values; the class does not pick one or fall back
        /// from one to the other.
        /// </summary>
        private string m_HostName1 = string.Empty;
        private string m_HostName2 = string.Empty;
        private string m_TerminalName = string.Empty;
        private string m_Device = string.Empty;
        private string m_PadType = string.Empty;
        private string m_ProductName = string.Empty;
        private string m_ProductVersion = string.Empty;
        private string m_OperatorID = string.Empty;
        private string m_LaneID = string.Empty;
        /// <summary>
        /// SequenceNo is held as text, and nothing here increments or formats it, so the number
        /// only changes when a caller sets it.
        /// </summary>
        private string m_SequenceNo = string.Empty;
        /// <summary>
        /// PromptGratuity, PromptCashback and Demo, like ForceDuplicate below, are text flags with
        /// no fixed set of accepted values in this class.
        /// </summary>
        private string m_PromptGratuity = string.Empty;
        private string m_PromptCashback = string.Empty;
        private string m_Demo = string.Empty;
        private string m_AccountID = string.Empty;
        private string m_MerchantName = string.Empty;
        private string m_IPSearchingWEB = string.Empty;
        /// <summary>
        /// MerchantKey, UserID and PIN are plain string fields like the rest, returned by their
        /// getters exactly as stored.
        /// </summary>
        private string m_MerchantKey = string.Empty;
        private string m_MerchantDBA = string.Empty;
        private string m_ForceDuplicate = string.Empty;
        private string m_UserID = string.Empty;
        private string m_PIN = string.Empty;
        private string m_APIURL = string.Empty;

        /// <summary>
        /// Each property below reads and writes its field directly, with no validation, trimming or
        /// change notification, so whatever is assigned, null included, is what the getter returns.
        /// </summary>
        public string StoreCode
        {
            get
            {
                return this.m_StoreCode;
            }
            set
            {
                this.m_StoreCode = value;
            }
        }

        public string PosID
        {
            get
            {
                return this.m_PosID;
            }
            set
            {
                this.m_PosID = value;
            }
        }

        /// <summary>
        /// A flag that was never set reads as an empty string, which any test for a specific flag
        /// value will treat as not matching.
        /// </summary>
        public string IsDefault
        {
            get
            {
                return this.m_IsDefault;
            }
            set
            {
                this.m_IsDefault = value;
            }
        }

        /// <summary>
        /// Assigning a new XmlData replaces the old text whole; there is no merge with earlier
        /// content.
        /// </summary>
        public string XmlData
        {
            get
            {
                return this.m_XmlData;
            }
            set
            {
                this.m_XmlData = value;
            }
        }

        public string ProcessorCode
        {
            get
            {
                return this.m_ProcessorCode;
            }
            set
            {
                this.m_ProcessorCode = value;
            }
        }

        public string ProcessorName
        {
            get
            {
                return this.m_ProcessorName;
            }
            set
            {
                this.m_ProcessorName = value;
            }
        }

        public string IsActive
        {
            get
            {
                return this.m_IsActive;
            }
            set
            {
                this.m_IsActive = value;
            }
        }

        public string ContactNO
        {
            get
            {
                return this.m_ContactNO;
            }
            set
            {
                this.m_ContactNO = value;
            }
        }

        public string ContactPerson
        {
            get
            {
                return this.m_ContactPerson;
            }
            set
            {
                this.m_ContactPerson = value;
            }
        }

        public string CommunicationType
        {
            get
            {
                return this.m_CommunicationType;
            }
            set
            {
                this.m_CommunicationType = value;
            }
        }

        public string IPAddress1
        {
            get
            {
                return this.m_IPAddress1;
            }
            set
            {
                this.m_IPAddress1 = value;
            }
        }

        /// <summary>
        /// Because TCPPort is a string, a value such as "9100 " with a trailing space is kept
        /// exactly as given and is not trimmed.
        /// </summary>
        public string TCPPort
        {
            get
            {
                return this.m_TCPPort;
            }
            set
            {
                this.m_TCPPort = value;
            }
        }

        public string SerialPort
        {
            get
            {
                return this.m_SerialPort;
            }
            set
            {
                this.m_SerialPort = value;
            }
        }

        public string MerchantID
        {
            get
            {
                return this.m_MerchantID;
            }
            set
            {
                this.m_MerchantID = value;
            }
        }

        /// <summary>
        /// Any numeric timeout has to be parsed from this text by its reader; an empty value
        /// carries no number here.
        /// </summary>
        public string Timeout
        {
            get
            {
                return this.m_Timeout;
            }
            set
            {
                this.m_Timeout = value;
            }
        }

        public string TerminalID
        {
            get
            {
                return this.m_TerminalID;
            }
            set
            {
                this.m_TerminalID = value;
            }
        }

        public string SignatureCapture
        {
            get
            {
                return this.m_SignatureCapture;
            }
            set
            {
                this.m_SignatureCapture = value;
            }
        }

        public string LOGSwitchMode
        {
            get
            {
                return this.m_LOGSwitchMode;
            }
            set
            {
                this.m_LOGSwitchMode = value;
            }
        }

        public string LOGLevelMode
        {
            get
            {
                return this.m_LOGLevelMode;
            }
            set
            {
                this.m_LOGLevelMode = value;
            }
        }

        public string ProjectID
        {
            get
            {
                return this.m_ProjectID;
            }
            set
            {
                this.m_ProjectID = value;
            }
        }

        public string GroupID
        {
            get
            {
                return this.m_GroupID;
            }
            set
            {
                this.m_GroupID = value;
            }
        }

        public string DatawireID
        {
            get
            {
                return this.m_DatawireID;
            }
            set
            {
                this.m_DatawireID = value;
            }
        }

        public string DatawireURL
        {
            get
            {
                return this.m_DatawireURL;
            }
            set
            {
                this.m_DatawireURL = value;
            }
        }

        public string VisaBID
        {
            get
            {
                return this.m_VisaBID;
            }
            set
            {
                this.m_VisaBID = value;
            }
        }

        public string VisaAUAR
        {
            get
            {
                return this.m_VisaAUAR;
            }
            set
            {
                this.m_VisaAUAR = value;
            }
        }

        public string HostName1
        {
            get
            {
                return this.m_HostName1;
            }
            set
            {
                this.m_HostName1 = value;
            }
        }

        public string HostName2
        {
            get
            {
                return this.m_HostName2;
            }
            set
            {
                this.m_HostName2 = value;
            }
        }

        public string TerminalName
        {
            get
            {
                return this.m_TerminalName;
            }
            set
            {
                this.m_TerminalName = value;
            }
        }

        public string Device
        {
            get
            {
                return this.m_Device;
            }
            set
            {
                this.m_Device = value;
            }
        }

        public string PadType
        {
            get
            {
                return this.m_PadType;
            }
            set
            {
                this.m_PadType = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this.m_ProductName;
            }
            set
            {
                this.m_ProductName = value;
            }
        }

        public string ProductVersion
        {
            get
            {
                return this.m_ProductVersion;
            }
            set
            {
                this.m_ProductVersion = value;
            }
        }

        public string OperatorID
        {
            get
            {
                return this.m_OperatorID;
            }
            set
            {
                this.m_OperatorID = value;
            }
        }

        public string LaneID
        {
            get
            {
                return this.m_LaneID;
            }
            set
            {
                this.m_LaneID = value;
            }
        }

        /// <summary>
        /// The getter has no side effect, so reading SequenceNo twice without a set in between
        /// returns the same text.
        /// </summary>
        public string SequenceNo
        {
            get
            {
                return this.m_SequenceNo;
            }
            set
            {
                this.m_SequenceNo = value;
            }
        }

        public string PromptGratuity
        {
            get
            {
                return this.m_PromptGratuity;
            }
            set
            {
                this.m_PromptGratuity = value;
            }
        }

        public string PromptCashback
        {
            get
            {
                return this.m_PromptCashback;
            }
            set
            {
                this.m_PromptCashback = value;
            }
        }

        public string Demo
        {
            get
            {
                return this.m_Demo;
            }
            set
            {
                this.m_Demo = value;
            }
        }

        public string AccountID
        {
            get
            {
                return this.m_AccountID;
            }
            set
            {
                this.m_AccountID = value;
            }
        }

        public string MerchantName
        {
            get
            {
                return this.m_MerchantName;
            }
            set
            {
                this.m_MerchantName = value;
            }
        }

        public string IPSearchingWEB
        {
            get
            {
                return this.m_IPSearchingWEB;
            }
            set
            {
                this.m_IPSearchingWEB = value;
            }
        }

        public string MerchantKey
        {
            get
            {
                return this.m_MerchantKey;
            }
            set
            {
                this.m_MerchantKey = value;
            }
        }

        public string MerchantDBA
        {
            get
            {
                return this.m_MerchantDBA;
            }
            set
            {
                this.m_MerchantDBA = value;
            }
        }

        public string ForceDuplicate
        {
            get
            {
                return this.m_ForceDuplicate;
            }
            set
            {
                this.m_ForceDuplicate = value;
            }
        }

        public string UserID
        {
            get
            {
                return this.m_UserID;
            }
            set
            {
                this.m_UserID = value;
            }
        }

        public string PIN
        {
            get
            {
                return this.m_PIN;
            }
            set
            {
                this.m_PIN = value;
            }
        }

        /// <summary>
        /// APIURL is not checked for form, and an empty string is a valid stored value.
        /// </summary>
        public string APIURL
        {
            get
            {
                return this.m_APIURL;
            }
            set
            {
                this.m_APIURL = value;
            }
        }
    }
}
