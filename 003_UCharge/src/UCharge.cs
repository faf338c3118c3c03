/*
 * Runs card payments from client code. UDebit and UCredit build a request from properties and
 * extension data, pick a web proxy, send the request through a gp gateway client, and turn the
 * reply or any failure into a UResponse. UDebit first drives a serial pin pad to show the total
 * and collect the key serial number and PIN block. The pad work uses a status field shared between
 * the calling thread and the port's DataReceived handler. UCardParse splits raw magnetic stripe
 * text into PAN, name, expiry and service code.
 */
using System;
using System.Text;
using UCharge.GlobalTransport;
using System.Text.RegularExpressions;
using System.Net;
using System.Threading;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace UCharge
{
    /// <summary>
    /// Debit transactions; ProcessDebit needs a reachable pin pad on the serial port named by
    /// SPort, because the PIN and key serial number come only from the pad's reply.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UDebit : UCharge
    {
        /// <summary>
        /// The chosen name, not its number, is sent to the gateway through pTransType.ToString().
        /// </summary>
        public enum TransTypeID
        {
            Sale,
            Return
        };

        /// <summary>
        /// Force and TrainingMode go into the extension data only when their numeric value is above
        /// zero.
        /// </summary>
        TransTypeID TransType;
        BoolID Force;
        BoolID TrainingMode;

        public TransTypeID pTransType { get { return TransType; } set { TransType = value; } }
        public string pPin { get { return Pin; } set { Pin = value; } }
        public string pRegisterNum { get { return RegisterNum; } set { RegisterNum = value; } }
        /// <summary>
        /// Null or empty input is ignored and keeps the previous value; an invalid value also keeps
        /// it but records Invaild_Amount.
        /// </summary>
        public string pCashBackAmt
        {
            get
            {
                return CashBackAmt;
            }
            set
            {
                if (value != null && value != "")
                {
                    // Accepts digits with at most one dot that is followed by a digit, so "5",
                    // ".5" and "10.50" pass while "5.", "-1" and "1,000" fail.
                    Match number = Regex.Match(value, @"^[0-9]*\.?[0-9]+$");

                    if (number.Success == true)
                    {
                        CashBackAmt = value;
                    }
                    else
                    {
                        // A recorded error makes the next ProcessDebit return at once, without
                        // using the pad or the gateway.
                        ErrCode = ErrCodeID.Invaild_Amount;
                    }
                }
            }
        }
        public string pKeySerialNumber { get { return KeySerialNumber; } set { KeySerialNumber = value; } }
        public BoolID pForce { get { return Force; } set { Force = value; } }
        public BoolID pTrainingMode { get { return TrainingMode; } set { TrainingMode = value; } }

        /// <summary>
        /// Pin and KeySerialNumber are overwritten by ProcessDebit from the pad reply, so values
        /// set through the properties do not reach the gateway.
        /// </summary>
        string Pin = "";
        string RegisterNum = "";
        string SureChargeAmt = "";
        string CashBackAmt = "";
        string KeySerialNumber = "";

        /// <summary>
        /// Static, so every UDebit shares it; each port is still built with whatever SPort holds
        /// when its own constructor runs.
        /// </summary>
        static string cPort;
        SerialPort port;
        /// <summary>
        /// Pad progress shared with port_DataReceived: 1 waits for the first reply, 2 waits for the
        /// PIN reply, 0 means the reply was handled, and -1 means canceled or timed out.
        /// </summary>
        int status;
        /// <summary>
        /// Last text read from the pad; after a full exchange it holds the PIN reply that
        /// ProcessDebit slices.
        /// </summary>
        string received;

        /// <summary>
        /// The port is made once here (1200 baud, even parity, 7 data bits, one stop bit) and is
        /// opened and closed again on each ProcessPinpad call.
        /// </summary>
        public UDebit()
        {
            cPort = SPort;
            port = new SerialPort(cPort, 1200, Parity.Even, 7, StopBits.One);
            status = 0;
            received = "";
        }

        /// <summary>
        /// The checks run in this order: card length, recorded error, proxy, pin pad, extension
        /// data, then the gateway call, and each failure returns its own UResponse.
        /// </summary>
        public UResponse ProcessDebit()
        {
            // Only the length is checked here, so any number of 8 or more characters passes.
            if (pCardNum.Length < 8)
            {
                ErrCode = ErrCodeID.Invaild_CardNum;
            }

            // ErrCode also holds errors recorded earlier by the amount setters, which stop the
            // transaction here.
            if (ErrCode.Equals(ErrCodeID.NoError))
            {
                GlobalPayments gp = new GlobalPayments();

                // A custom proxy is used only when both address and port are non-empty; otherwise
                // the system default is used.
                if (ProxyAddr != null && ProxyAddr != "" && ProxyPort != null && ProxyPort != "")
                {
                    int nProxyPort = 0;

                    try
                    {
                        nProxyPort = Convert.ToInt32(ProxyPort);
                    }
                    catch
                    {
                        // Message gets WebConnection_Failed and Message1 gets Invalid_Proxy_Port,
                        // and ErrCode is left as the second value.
                        ErrCode = ErrCodeID.WebConnection_Failed;
                        UResponse ret = new UResponse();
                        ret.Message = ErrCode.ToString();
                        ErrCode = ErrCodeID.Invalid_Proxy_Port;
                        ret.Message1 = ErrCode.ToString();
                        return ret;
                    }

                    WebProxy Proxy = new WebProxy(ProxyAddr, nProxyPort);
                    Proxy.Credentials = new NetworkCredential(ProxyID, ProxyPWD);
                    gp.Proxy = Proxy;
                }
                else
                {
                    // DefaultWebProxy is a process-wide object, so setting its credentials here
                    // also affects other web requests in the process.
                    gp.Proxy = WebRequest.DefaultWebProxy;
                    gp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                //pinpad processing
                ProcessPinpad();

                // Slicing needs 36 characters: positions 4 to 19 become KeySerialNumber and 20 to
                // 35 become Pin.
                if (received.Length >= 36)
                {
                    // A reply shorter than 36 characters is reported as a pad error below.
                    KeySerialNumber = received.Substring(4, 16);
                    Pin = received.Substring(20, 16);
                }
                else
                {
                    UResponse ret = new UResponse();
                    // A nonzero ErrCode here is the reason ProcessPinpad stopped, such as a port
                    // that would not open or a cancel, and it goes into Message1 while Message
                    // reports PinPad_Error.
                    if (ErrCode != 0)
                    {
                        ret.Message1 = ErrCode.ToString();
                    }
                    ErrCode = ErrCodeID.PinPad_Error;
                    ret.Message = ErrCode.ToString();
                    return ret;
                }

                // The extension values are appended in this order on top of whatever ExtData
                // already holds.
                if (KeySerialNumber != null && KeySerialNumber.Length > 0)
                {
                    AppendExtData(UConst.ExtSerial, KeySerialNumber);
                }
                if (Force > 0)
                {
                    AppendExtData(UConst.ExtForce, Force.ToString());
                }
                if (TimeOut != null && TimeOut.Length > 0)
                {
                    AppendExtData(UConst.ExtTime, TimeOut);
                }
                if (TrainingMode > 0)
                {
                    AppendExtData(UConst.ExtTrain, TrainingMode.ToString());
                }

                // Nulls are turned into empty strings so that each argument of the gateway call is
                // a string.
                if (pMagData == null) pMagData = "";
                if (pName == null) pName = "";
                if (pInvNum == null) pInvNum = "";
                if (pPNRef == null) pPNRef = "";
                if (Pin == null) Pin = "";
                if (RegisterNum == null) RegisterNum = "";

                //Process debit card
                try
                {
                    // pTransType goes as its enum name, for example "Sale" or "Return";
                    // GetResponse builds the result from the gateway reply.
                    Response resp = gp.ProcessDebitCard(UserName, Password, pTransType.ToString(), pCardNum, pExpDate, pMagData, pName,
                                                        pAmount, pInvNum, pPNRef, Pin, RegisterNum, SureChargeAmt, CashBackAmt, ExtData);
                    return GetResponse(resp);
                }
                catch (Exception e)
                {
                    // Any exception from the call, including a network failure, becomes
                    // WebConnection_Failed with the full exception text in Message1.
                    ErrCode = ErrCodeID.WebConnection_Failed;

                    UResponse ret = new UResponse();
                    ret.Message = ErrCode.ToString();
                    ret.Message1 = e.ToString();

                    return ret;
                }
            }
            else
            {
                UResponse ret = new UResponse();
                ret.Message = ErrCode.ToString();
                return ret;
            }
        }
        /// <summary>
        /// Talks to the pad in fixed steps: identify, send the total, show a prompt, wait for the
        /// card stage and then the PIN stage, and finally send the closing sequences and close the
        /// port. Results come back only through received and ErrCode.
        /// </summary>
        void ProcessPinpad()
        {
            // Removing the handler first keeps a single subscription when this method runs more
            // than once, and it keeps the handler quiet while the opening commands are read.
            port.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
            status = 0;
            received = "";
            try
            {
                // An exception from Open is ignored; the IsOpen check below turns any failure to
                // open into Invalid_PinPad_Port.
                port.Open();
            }
            catch { }
            if (!port.IsOpen)
            {
                ErrCode = ErrCodeID.Invalid_PinPad_Port;
                return;
            }

            //MT511 : Identification
            port.Write(new byte[1] { 0x02 }, 0, 1);
            port.Write(new byte[7] { 0x5A, 0x38, 0x52, 0x45, 0x41, 0x44, 0x59 }, 0, 7); //Z8READY
            port.Write(new byte[1] { 0x03 }, 0, 1);
            port.Write(new byte[1] { 0x2A }, 0, 1);
            // Each command waits 500 ms and then reads whatever has arrived; the pad is never
            // polled for a complete reply.
            Thread.Sleep(500);
            string Rslt = port.ReadExisting(); //reciept = data sent by MT511
            // No answer at all to the identification means no pad is connected, so the method
            // stops before sending any amount.
            if (Rslt == "")
            {
                ErrCode = ErrCodeID.Invaild_PinPad_Connection;
                return;
            }

            decimal Total = 0;
            // Empty amounts become "0" through the properties, so the caller sees them changed
            // afterwards.
            if( pAmount == "")    { pAmount = "0"; }
            if (pCashBackAmt == "") { pCashBackAmt = "0"; }
            // For example, pAmount "10.50" and pCashBackAmt "5" give 15.50, and its text "15.50"
            // is placed inside the command.
            Total = Convert.ToDecimal(pAmount) + Convert.ToDecimal(pCashBackAmt);

            //MT511 : Amount
            byte[] bStx = new byte[4] { 0x02, 0x5A, 0x32, 0x1A };
            byte[] bEtx = new byte[5] { 0x20, 0x41, 0x4D, 0x54, 0x03 };
            string cmd = Encoding.ASCII.GetString(bStx, 0, bStx.Length);
            cmd += Total.ToString();
            cmd += Encoding.ASCII.GetString(bEtx, 0, bEtx.Length);

            int chkSum = 0;
            // XOR of every character after the leading 0x02, including the closing byte; for the
            // framed text 0x02 'A' 'B' 0x03 this gives 0x41 ^ 0x42 ^ 0x03 = 0x00.
            for (int i = 1; i < cmd.Length; i++)
            {
                chkSum = ((char)cmd[i]) ^ chkSum;
            }

            port.Write(cmd);
            // The checksum byte follows the framed text; XOR of ASCII characters stays below 256,
            // so Convert.ToByte does not overflow.
            port.Write(new byte[1] { Convert.ToByte(chkSum) }, 0, 1);
            Thread.Sleep(500);
            port.ReadExisting(); //reciept = data sent by MT511

            //MT511 : Display
            port.Write(new byte[1] { 0x02 }, 0, 1);
            port.Write(new byte[6] { 0x5A, 0x34, 0x32, 0x32, 0x35, 0x35 }, 0, 6);
            port.Write(new byte[1] { 0x03 }, 0, 1);
            port.Write(new byte[1] { 0x6D }, 0, 1);
            Thread.Sleep(500);

            // Pending input is cleared before the handler is attached, so only the pad's next
            // reply triggers stage 1.
            port.ReadExisting();
            port.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
            status = 1;
            // Up to 100 checks 600 ms apart, about 60 seconds, for the handler to set status to 0
            // or -1; at the last check the wait counts as a cancel.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(600);
                if (status == 0 || status == -1)
                {
                    break;
                }
                if (i == 99)
                {
                    status = -1;
                }
            }
            // After a cancel or timeout in the first stage, the PIN stage is skipped and received
            // is normally empty, so ProcessDebit reports a pad error.
            if (status < 0)
            {
                ErrCode = ErrCodeID.PinPad_Canceled;
            }
            else
            {
                // Setting status to 2 lets the handler treat the next reply as the PIN data that
                // ProcessDebit slices.
                status = 2;
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(600);
                    if (status == 0 || status == -1)
                    {
                        break;
                    }
                    if (i == 99)
                    {
                        status = -1;
                    }
                }
                // Clearing received makes ProcessDebit fail its 36-character check even if some
                // text arrived.
                if (status < 0)
                {
                    ErrCode = ErrCodeID.PinPad_Canceled;
                    received = "";
                }
            }

            //AmtConfirm
            port.Write(new byte[1] { 0x04 }, 0, 1);
            // The closing sequences are sent whether the exchange succeeded, was canceled or timed
            // out.
            port.Write(new byte[5] { 0x0F, 0x31, 0x31, 0x0E, 0x0E }, 0, 5);
            Thread.Sleep(500);
            port.ReadExisting();
            port.Write(new byte[1] { 0x04 }, 0, 1);
            port.Write(new byte[1] { 0x02 }, 0, 1);
            port.Write(new byte[2] { 0x37, 0x32 }, 0, 2);
            port.Write(new byte[1] { 0x03 }, 0, 1);
            port.Write(new byte[1] { 0x06 }, 0, 1);
            Thread.Sleep(500);
            port.ReadExisting(); //reciept = data sent by MT511

            //MT511 : Identification
            port.Write(new byte[1] { 0x02 }, 0, 1);
            port.Write(new byte[7] { 0x5A, 0x38, 0x52, 0x45, 0x41, 0x44, 0x59 }, 0, 7);
            port.Write(new byte[1] { 0x03 }, 0, 1);
            port.Write(new byte[1] { 0x2A }, 0, 1);
            Thread.Sleep(500);
            port.ReadExisting(); //reciept = data sent by MT511
            port.Write(new byte[1] { 0x06 }, 0, 1);

            // The handler stays attached after Close; it does nothing while status is 0 or below,
            // and the next call removes it and attaches it again.
            port.Close();
        }

        /// <summary>
        /// Runs on the port's event thread while ProcessPinpad sleeps in its wait loops; the two
        /// talk only through status and received.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Data arriving when status is 0 or -1, such as late data after a timeout, is left
            // unread.
            if (status > 0)
            {
                switch (status)
                {
                    case 1:
                        Thread.Sleep(500);
                        // The 500 ms pause lets the rest of the reply arrive so that one read gets
                        // all of it.
                        received = port.ReadExisting();
                        // This exact reply from the pad is treated as a cancel in the card stage.
                        if (received == "\x02Z43*\x03t")
                        {
                            status = -1;
                            received = "";
                            return;
                        }
                        // Acknowledges the reply, then shows the PIN prompt on the pad.
                        port.Write(new byte[1] { 0x06 }, 0, 1);
                        port.Write(new byte[1] { 0x02 }, 0, 1);
                        port.Write(new byte[12] { 0x5A, 0x32, 0x1A, 0x45, 0x4E, 0x54, 0x45, 0x52, 0x20, 0x50, 0x49, 0x4E }, 0, 12); //Z2 ENTER PIN
                        port.Write(new byte[1] { 0x03 }, 0, 1);
                        port.Write(new byte[1] { 0x4E }, 0, 1);
                        Thread.Sleep(500);
                        port.ReadExisting();

                        //AcctConfirm
                        byte[] bStx = new byte[5] { 0x02, 0x5A, 0x36, 0x30, 0x2E };
                        byte[] bEtx = new byte[1] { 0x03 };
                        string cmd = Encoding.ASCII.GetString(bStx, 0, bStx.Length);
                        // The full card number is framed and sent with the same XOR checksum as
                        // the amount command.
                        cmd += pCardNum;
                        cmd += Encoding.ASCII.GetString(bEtx, 0, bEtx.Length);

                        int chkSum = 0;
                        for (int i = 1; i < cmd.Length; i++)
                        {
                            chkSum = ((char)cmd[i]) ^ chkSum;
                        }

                        port.Write(cmd);
                        port.Write(new byte[1] { Convert.ToByte(chkSum) }, 0, 1);
                        Thread.Sleep(500);
                        port.ReadExisting();
                        // Status 0 ends the first wait loop, and ProcessPinpad then moves to the
                        // PIN stage.
                        status = 0;
                        break;

                    case 2:
                        Thread.Sleep(500);
                        // This reply stays in received for ProcessDebit unless it is the single
                        // cancel byte below.
                        received = port.ReadExisting();
                        if (received == "\x04")
                        {
                            status = -1;
                            received = "";
                            return;
                        }
                        // Any other reply counts as success; its length is checked only in
                        // ProcessDebit.
                        status = 0;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Parsed values stay on the instance between calls until they are overwritten, and PAN is
    /// replaced only by a longer value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UCardParse
    {
        //http://en.wikipedia.org/wiki/Magnetic_stripe_card#Track_1

        // Track1: %B1234123412341234^CARDUSER/JOHN^030510100000019301000000877000000?
        string _Track1;
        public string Track1 { get { return _Track1; } set { _Track1 = value; } }
        // Track2: %;1234123412341234=0305101193010877?
        string _Track2;
        public string Track2 { get { return _Track2; } set { _Track2 = value; } }

        // Track1 and Track2
        // PAN (Primary account number )
        string _PAN = "";
        public string PAN { get { return _PAN; } set { _PAN = value; } }
        // AccountHolderName
        string _AccountHolderName = "";
        public string AccountHolderName { get { return _AccountHolderName; } set { _AccountHolderName = value; } }
        // Expdate
        string _ExpDate = "";
        public string ExpDate { get { return _ExpDate; } set { _ExpDate = value; } }
        // Service Code
        string _ServiceCode = "";
        public string ServiceCode { get { return _ServiceCode; } set { _ServiceCode = value; } }

        // Track2 only
        // DiscretionaryData
        string _DiscretionaryData;
        public string DiscretionaryData { get { return _DiscretionaryData; } set { _DiscretionaryData = value; } }

        // Track1 only
        // Additional Information
        string _AdditionalInformation;
        public string AdditionalInformation { get { return _AdditionalInformation; } set { _AdditionalInformation = value; } }
        // Format code
        string _FormatCode;
        public string FormatCode { get { return _FormatCode; } set { _FormatCode = value; } }

        /// <summary>
        /// Finds the first span from '%' to the next '?' and splits it on '^' into format code and
        /// PAN, holder name, and expiry, service code and extra data; returns 1 when a span is
        /// found, even if it is too short to split, and 0 otherwise.
        /// </summary>
        public int ParseTrack1(string input)
        {
            // Needs '%', any one character, then at least one character that is not '?', then '?';
            // text before or after the span is ignored.
            Match number = Regex.Match(input, @"%.[^\?]+\?");

            if (number.Success == true)
            {
                _Track1 = number.Value;

                if (_Track1.Length > 3)
                {

                    // Drops the leading '%' and trailing '?' before splitting.
                    string strBuffer = _Track1.Substring(1, _Track1.Length - 2);
                    string[] temp = strBuffer.Split('^');

                    if (temp.Length > 0 && temp[0].Length > 1)
                    {
                        // The first character of the first field is the format code and the rest
                        // is the PAN, for example "B1234123412341234" gives "B" and
                        // "1234123412341234".
                        _FormatCode = temp[0].Substring(0, 1);

                        if (_PAN.Length < temp[0].Substring(1).Length)
                        {
                            _PAN = temp[0].Substring(1);
                        }
                    }

                    // The second field becomes the holder name whenever it exists, even when it is
                    // empty.
                    if (temp.Length > 1 && temp[1].Length >= 0)
                    {
                        _AccountHolderName = temp[1];
                    }

                    if (temp.Length > 2 && temp[2].Length > 3)
                    {
                        // Expiry is read as the first four characters, and its halves are swapped
                        // for storage, so "0305" is stored as "0503".
                        if (_ExpDate != temp[2].Substring(0, 4))
                        {
                            _ExpDate = temp[2].Substring(0, 4);
                            _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                        }

                        // Service code is characters 4 to 6, so "030510100000..." gives "101", and
                        // everything after it becomes AdditionalInformation.
                        if (temp[2].Length >= 7)
                        {
                            _ServiceCode = temp[2].Substring(4, 3);
                        }

                        if (temp[2].Length > 7)
                        {
                            _AdditionalInformation = temp[2].Substring(7);
                        }
                    }
                }
                return 1;
            }
            return 0;
        } // end of ParseTrack1

        /// <summary>
        /// Same steps as ParseTrack1 for the span from ';' to '?', split on '=' into PAN and
        /// expiry, service code and discretionary data; returns 2 when a span is found and 0
        /// otherwise.
        /// </summary>
        public int ParseTrack2(string input)
        {
            Match number = Regex.Match(input, @"\;.[^\?]+\?");

            if (number.Success == true)
            {
                _Track2 = number.Value;

                if (_Track2.Length > 3)
                {

                    string strBuffer = _Track2.Substring(1, _Track2.Length - 2);
                    string[] temp = strBuffer.Split('=');

                    if (temp.Length > 0)
                    {
                        // The whole first field is the PAN, with no format code, and it replaces
                        // the stored PAN only when it is longer.
                        if (temp[0].Length > 1 && _PAN.Length < temp[0].Length)
                        {
                            _PAN = temp[0].Substring(0);
                        }
                    }

                    if (temp.Length > 1)
                    {
                        if (temp[1].Length > 3)
                        {
                            // Same expiry swap as Track 1; "0305101193010877" gives ExpDate
                            // "0503", ServiceCode "101" and DiscretionaryData "193010877".
                            if (_ExpDate != temp[1].Substring(0, 4))
                            {
                                _ExpDate = temp[1].Substring(0, 4);
                                _ExpDate = _ExpDate.Substring(2, 2) + _ExpDate.Substring(0, 2);
                            }

                            if (temp[1].Length >= 7)
                            {
                                _ServiceCode = temp[1].Substring(4, 3);
                            }

                            if (temp[1].Length > 7)
                            {
                                _DiscretionaryData = temp[1].Substring(7);
                            }
                        }
                    }
                }
                return 2;
            }
            return 0;
        } // end of ParseTrack2

        /// <summary>
        /// Track 1 is parsed first and Track 2 second, so when both are present the Track 2 expiry
        /// and service code win and its PAN is taken only if it is longer.
        /// </summary>
        public int ParseAllTracks(string input)
        {
            int nRet = 0;

            // The sum tells which tracks matched: 0 none, 1 Track 1, 2 Track 2, 3 both.
            nRet += ParseTrack1(input);
            nRet += ParseTrack2(input);

            if (nRet > 3)
                return nRet *= -1;
            else
                return nRet;
        } // end of ParseAllTracks
    }   // end of class UCardParse

    /// <summary>
    /// Credit transactions; unlike UDebit it needs no pin pad and sends many optional fields as
    /// extension data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class UCredit : UCharge
    {
        // pTransType Code
        public enum TransTypeID
        {
            /// <summary>
            /// As with UDebit, the gateway gets the member name through ToString.
            /// </summary>
            Sale,
            Auth,
            Force,
            Void,
            Return,
            Adjustment,
            RepeatSale,
            CaptureAll
        };

        // pCVPresence Code
        public enum CVPresenceID
        {
            SUBMITTED,
            NOTSUBMITTED,
            ILLEGIBLE,
            NOTPRESENT
        };

        // pEntryMode Code
        public enum EntryModeID
        {
            UNKNOWN,
            MANUAL,
            MAGNETICSTRIPE,
            ICC,
            PROXIMITY,
            KIOSK
        };

        // pCardPresent Code
        public enum CardPresentID
        {
            True,
            False,
            Unknown
        };

        // pPINCapability Code
        public enum PINCapabilityID
        {
            Capable
        };

        TransTypeID TransType;

        BoolID Force;

        CVPresenceID CVPresence;
        EntryModeID EntryMode;
        BoolID TrainingMode;

        CardPresentID CardPresent;
        PINCapabilityID PINCapability;

        public TransTypeID pTransType { get { return TransType; } set { TransType = value; } }
        public string pZip { get { return Zip; } set { Zip = value; } }
        public string pStreet { get { return Street; } set { Street = value; } }
        public string pCVNum { get { return CVNum; } set { CVNum = value; } }
        public string pAuthCode { get { return AuthCode; } set { AuthCode = value; } }
        public BoolID pForce { get { return Force; } set { Force = value; } }
        public string pServerID { get { return ServerID; } set { ServerID = value; } }
        /// <summary>
        /// Uses the same amount rule as pCashBackAmt: empty input is ignored, and invalid input
        /// keeps the old value and records Invaild_Amount.
        /// </summary>
        public string pTipAmt
        {
            get
            {
                return TipAmt;
            }
            set
            {
                if (value != null && value != "")
                {
                    Match number = Regex.Match(value, @"^[0-9]*\.?[0-9]+$");

                    if (number.Success == true)
                    {
                        TipAmt = value;
                    }
                    else
                    {
                        ErrCode = ErrCodeID.Invaild_Amount;
                    }
                }
            }
        }
        public string pCustCode { get { return CustCode; } set { CustCode = value; } }
        /// <summary>
        /// Uses the same validation as pTipAmt.
        /// </summary>
        public string pTaxAmt
        {
            get
            {
                return TaxAmt;
            }
            set
            {
                if (value != null && value != "")
                {
                    Match number = Regex.Match(value, @"^[0-9]*\.?[0-9]+$");

                    if (number.Success == true)
                    {
                        TaxAmt = value;
                    }
                    else
                    {
                        ErrCode = ErrCodeID.Invaild_Amount;
                    }
                }
            }
        }
        public string pRegisterNum { get { return RegisterNum; } set { RegisterNum = value; } }
        public string pCity { get { return City; } set { City = value; } }
        public string pBillToState { get { return BillToState; } set { BillToState = value; } }
        public string pCustomerID { get { return CustomerID; } set { CustomerID = value; } }
        public CVPresenceID pCVPresence { get { return CVPresence; } set { CVPresence = value; } }
        public EntryModeID pEntryMode { get { return EntryMode; } set { EntryMode = value; } }
        public string pCardType { get { return CardType; } set { CardType = value; } }
        public BoolID pTrainingMode { get { return TrainingMode; } set { TrainingMode = value; } }

        public CardPresentID pCardPresent { get { return CardPresent; } set { CardPresent = value; } }
        public PINCapabilityID pPINCapability { get { return PINCapability; } set { PINCapability = value; } }

        string Zip = "";
        string Street = "";
        string CVNum = "";
        string AuthCode = "";
        string ServerID = "";
        string TipAmt = "";
        string CustCode = "";
        string TaxAmt = "";
        string RegisterNum = "";
        string City = "";
        string BillToState = "";
        string CustomerID = "";
        string CardType = "";

        public UCredit()
        {
        }

        /// <summary>
        /// Checks the card number, chooses the proxy, builds the extension data from the non-empty
        /// optional fields, then calls the gateway; each failure becomes a UResponse with the error
        /// name in Message.
        /// </summary>
        public UResponse ProcessCredit()
        {
            // An empty card number skips the format check and goes on to the gateway as it is.
            if (pCardNum != "")
            {
                // Accepts only these digit patterns: 13 or 16 digits starting with 4, 16 digits
                // starting with 51 to 55, 16 digits starting with 6011 or 65, 15 digits starting
                // with 34 or 37, 14 digits starting with 300 to 305, 36 or 38, and 15 digits
                // starting with 2131 or 1800 or 16 digits starting with 35.
                Match number = Regex.Match(pCardNum, @"^(?:4[0-9]{12}(?:[0-9]{3})?|5[1-5][0-9]{14}|6(?:011|5[0-9][0-9])[0-9]{12}|3[47][0-9]{13}|3(?:0[0-5]|[68][0-9])[0-9]{11}|(?:2131|1800|35\d{3})\d{11})$");

                if (number.Success == false)
                {
                    ErrCode = ErrCodeID.Invaild_CardNum;
                }
            }

            // As in UDebit, an error recorded earlier, such as a bad tip or tax amount, stops the
            // transaction here.
            if (ErrCode.Equals(ErrCodeID.NoError))
            {
                GlobalPayments gp = new GlobalPayments();

                if (ProxyAddr != null && ProxyAddr != "" && ProxyPort != null && ProxyPort != "")
                {
                    int nProxyPort = 0;

                    try
                    {
                        nProxyPort = Convert.ToInt32(ProxyPort);
                    }
                    catch
                    {
                        ErrCode = ErrCodeID.WebConnection_Failed;
                        UResponse ret = new UResponse();
                        ret.Message = ErrCode.ToString();
                        ErrCode = ErrCodeID.Invalid_Proxy_Port;
                        ret.Message1 = ErrCode.ToString();
                        return ret;
                    }

                    WebProxy Proxy = new WebProxy(ProxyAddr, nProxyPort);
                    Proxy.Credentials = new NetworkCredential(ProxyID, ProxyPWD);
                    gp.Proxy = Proxy;
                }
                else
                {
                    gp.Proxy = WebRequest.DefaultWebProxy;
                    gp.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }

                // Each optional value is appended only when it is non-empty, or for enums when its
                // value is above zero, in the order shown.
                if (AuthCode != null && AuthCode.Length > 0)
                {
                    AppendExtData(UConst.ExtAuth, AuthCode);
                }
                if (Force != 0)
                {
                    AppendExtData(UConst.ExtForce, Force.ToString());
                }
                if (TimeOut != null && TimeOut.Length > 0)
                {
                    AppendExtData(UConst.ExtTime, TimeOut);
                }
                if (ServerID != null && ServerID.Length > 0)
                {
                    AppendExtData(UConst.ExtSID, ServerID);
                }
                if (TipAmt != null && TipAmt.Length > 0)
                {
                    AppendExtData(UConst.ExtTip, TipAmt);
                }
                if (CustCode != null && CustCode.Length > 0)
                {
                    AppendExtData(UConst.ExtCust, CustCode);
                }
                if (TaxAmt != null && TaxAmt.Length > 0)
                {
                    AppendExtData(UConst.ExtTax, TaxAmt);
                }
                if (RegisterNum != null && RegisterNum.Length > 0)
                {
                    AppendExtData(UConst.ExtReg, RegisterNum);
                }
                if (City != null && City.Length > 0)
                {
                    AppendExtData(UConst.ExtCity, City);
                }
                if (BillToState != null && BillToState.Length > 0)
                {
                    AppendExtData(UConst.ExtState, BillToState);
                }
                if (CustomerID != null && CustomerID.Length > 0)
                {
                    AppendExtData(UConst.ExtCID, CustomerID);
                }
                // SUBMITTED and UNKNOWN are the zero members, so choosing them sends no CVPresence
                // or EntryMode entry.
                if (CVPresence > 0)
                {
                    AppendExtData(UConst.ExtCVP, CVPresence.ToString());
                }
                if (EntryMode > 0)
                {
                    AppendExtData(UConst.ExtEntry, EntryMode.ToString());
                }
                if (CardType != null && CardType.Length > 0)
                {
                    AppendExtData(UConst.ExtCtype, CardType);
                }
                if (TrainingMode > 0)
                {
                    AppendExtData(UConst.ExtTrain, TrainingMode.ToString());
                }
                // The card-present entry is wrapped in its own start and end markers; True is
                // value 0, so only False and Unknown add the block.
                if (CardPresent > 0)
                {
                    ExtData += UConst.ExtSPre;
                    AppendExtData(UConst.ExtCPre, CardPresent.ToString());
                    ExtData += UConst.ExtEPre;
                }
                if (PINCapability > 0)
                {
                    ExtData += UConst.ExtSAuth;
                    AppendExtData(UConst.ExtPin, PINCapability.ToString());
                    ExtData += UConst.ExtEAuth;
                }

                // Nulls become empty strings before the gateway call, as in ProcessDebit.
                if (pMagData == null) pMagData = "";
                if (pName == null) pName = "";
                if (pInvNum == null) pInvNum = "";
                if (pPNRef == null) pPNRef = "";
                if (Zip == null) Zip = "";
                if (Street == null) Street = "";
                if (CVNum == null) CVNum = "";

                //Process credit card
                try
                {
                    // Zip, Street and CVNum are passed as separate arguments, and the other
                    // optional data goes only through ExtData.
                    Response resp = gp.ProcessCreditCard(UserName, Password, pTransType.ToString(), pCardNum, pExpDate, pMagData, pName,
                                                        pAmount, pInvNum, pPNRef, Zip, Street, CVNum, ExtData);
                    return GetResponse(resp);
                }
                catch (Exception e)
                {
                    // Any exception from the call is reported as WebConnection_Failed, with the
                    // exception text in Message1.
                    ErrCode = ErrCodeID.WebConnection_Failed;

                    UResponse ret = new UResponse();
                    ret.Message = ErrCode.ToString();
                    ret.Message1 = e.ToString();

                    return ret;
                }
            }
            else
            {
                // Reached when the card number failed the pattern or an error was recorded
                // earlier; the response carries only that error's name.
                UResponse ret = new UResponse();
                ret.Message = ErrCode.ToString();
                return ret;
            }

        } // end of ProcessCredit
    } // end of UCredit
} // end of namespace UCharge
