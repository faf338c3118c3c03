/*
 * Drives a card terminal over a serial port through native library calls. It turns a sale into a
 * short ASCII command and turns the terminal's numeric replies into either a payment record or an
 * exception. Open sends a fixed test command and sets State from the returned code. Payment sends
 * the amount command and reads back fixed-size byte buffers that the native call fills. It checks
 * the call's own return code before the host response code, so a link failure is reported before
 * any approval result. Both terminal calls use the same line settings: 38400 baud, parity 0, 8
 * data bits, stop-bit value 0. Cancel and Approval never contact the terminal.
 */
using System;
using System.Text;
using Retail.Util;
using Retail.Util.Extensions;
using System.Runtime.InteropServices;
using Retail.Object;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 게이디아 
    /// </summary>
    public class BLGeidea : VANBase
    {
        #region Values
        #endregion

        #region External Functions
        /// <summary>
        /// Native transaction call. The caller allocates every byte[] and the StringBuilder, and
        /// Payment reads its results back out of them after the call returns. inOutBuff carries the
        /// ASCII command and intval[0] carries its length, so the length can only express 0 to 255.
        /// The IntPtr result is turned into decimal text with ToString and matched by
        /// HandleResultCode.
        /// </summary>
        [DllImport("madaapi_v1_8.dll")]
        public static extern IntPtr api_RequestCOMTrxn(  // return 값
            int port,       // int Port
            int Rate,       // int baudRate
            int parity,     // int Parity
            int dataBits,   // int DataBits
            int stopBits,   // int StopBits
            byte[] inOutBuff,   // byte[] in out Buffer - MAX 1024
            byte[] intval,  // byte[] in out Buffer Length
            int trnxType,   // int transaction type
            byte[] panNo,   // byte[] pan No
            byte[] purAmount, // byte[] Purchase Amount
            byte[] stanNo,  // byte[] STAN Number
            byte[] dataTime,// byte[] Date Time
            byte[] expDate, // byte[] Expire Date
            byte[] trxRrn,  // byte[] RRN Number
            byte[] authCode,// byte[] Approval Code
            byte[] rspCode, // byte[] Reepon Code
            byte[] terminalId,  // byte[] terminal ID
            byte[] schemeId,    // byte[] scheme ID
            byte[] merchantId,  // byte[] merchant ID
            byte[] addtlAmount, // byte[] addtlAmount
            byte[] ecrrefno,    // byte[] ecrrefno
            byte[] version,     // byte[] version
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder outResp,    // Out 카드,단말기 data
            byte[] outRespLen   // out Response Length
            );

        /// <summary>
        /// Link test called by Open. It takes the same serial settings and command/length pair as
        /// api_RequestCOMTrxn, and its IntPtr result is matched by HandleConnectionCode.
        /// </summary>
        [DllImport("madaapi_v1_8.dll")]
        public static extern IntPtr api_CommTest(
            int bPort,      // int Port
            int dwBaudRate, // int Baud Rate
            int bParity,    // int Parity
            int bDataBits,  // int Data bit
            int bStopBits,  // int Stop bit
            byte[] inOutBuff,   // byte[] in out buffer
            byte[] intval       // byte[] in out buffer Length
            );

        /// <summary>
        /// Status query with the same serial and buffer parameters as api_CommTest.
        /// </summary>
        [DllImport("madaapi_v1_8.dll")]
        public static extern IntPtr api_CheckStatus(
            int bPort,      // int Port
            int dwBaudRate, // int BaudRate
            int bParity,    // int Parity
            int bDataBits,  // int Data Bits
            int bStopBits,  // int Stop Bits
            byte[] inOutBuff,   // byte[] in out buffer
            byte[] intval       // byte[] in out buffer Length
            );
        #endregion

        #region Constructors
        /// <summary>
        /// Only passes the device settings to VANBase. This class talks to the terminal only inside
        /// Open and Payment.
        /// </summary>
        public BLGeidea(POSDevice posdevice)
            : base(posdevice)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set by Open from HandleConnectionCode. It is false for the four negative link codes and
        /// true for any other return value.
        /// </summary>
        public override bool State { get; protected set; }
        #endregion

        #region Methods
        /// <summary>
        /// Runs a link test and stores the outcome in State instead of throwing on a bad code. Only
        /// exceptions raised by the call itself, such as a native library that cannot be loaded,
        /// reach the caller.
        /// </summary>
        public override void Open()
        {
            try
            {
                // One-byte length buffer; the native side receives the command length in
                // dataLength[0].
                byte[] dataLength = new byte[1];

                // 표준 카드 결제시
                string Data = "04!";

                // ASCII gives one byte per character, so the length byte equals the character
                // count.
                byte[] param = Encoding.ASCII.GetBytes(Data);
                // For "04!" this stores 3.
                dataLength[0] = (byte)param.Length;

                // The port goes through ConvertUtil.ToInt32 here, while Payment passes PortInt as
                // it is.
                IntPtr resultCode = api_CommTest(ConvertUtil.Instance.ToInt32(base.POSDevice.PortInt),
                                                                38400,  // 통신속도(Default : 38400bps)
                                                                0,      // 패리티(0-none, 1-Odd, 2-Even)
                                                                8,      // 데이터비트(7-Seven Bit, 8-Eight Bit)
                                                                0,      // 스탑비트(0-none, 1-one)
                                                                param,
                                                                dataLength);

                // resultCode.ToString() yields the pointer value as signed decimal text, for
                // example "-2", which is the form HandleConnectionCode compares.
                this.State = HandleConnectionCode(resultCode.ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Releases base resources and clears VANObject. Every exception is swallowed, so Close
        /// never throws to its caller.
        /// </summary>
        public override void Close()
        {
            try
            {
                base.Close();
                this.VANObject = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delegates to Close; the extra catch keeps Dispose from throwing as well.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends one sale for inputamount and returns a POSAC built from the terminal's reply;
        /// totalamount and tenderamount are not read. A failing return code or a rejecting response
        /// code throws, so a returned POSAC means both checks passed.
        /// </summary>
        public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            POSAC rtnPOSAC = null;

            try
            {
                // Removes dots and commas to get a digits-only amount, e.g. "1,234.50" becomes
                // "123450". An input with no decimal part, such as "12", stays "12", so the number
                // of decimals typed in inputamount changes the value sent.
                string _Amt = inputamount.Replace(".", "").Replace(",", "");
                string _Data;

                // Output buffers. Their position in the call below, not their names, decides which
                // native field each one receives.
                byte[] _CDType = new byte[1]; ; byte[] _IntVAl = new byte[23]; byte[] _PanNo = new byte[13]; byte[] _TrDate = new byte[7]; byte[] _StanNo = new byte[13];
                byte[] _DatTime = new byte[5]; byte[] _ExpDate = new byte[13]; byte[] _TrRrn = new byte[7]; byte[] _TrAppNo = new byte[4]; byte[] _RspCode = new byte[17];
                byte[] _Tid = new byte[3]; byte[] _Mid = new byte[16]; byte[] _schemeID = new byte[13]; byte[] _addtAmt = new byte[17]; byte[] _ecrref = new byte[10];
                byte[] _Version = new byte[1];
                // _TrMode (0) is sent in the trnxType position. _Resp gets 15000 characters of
                // capacity for the wide-string reply.
                StringBuilder _Resp = new StringBuilder(15000); int _TrMode = 0;

                // Command layout is amount;1;1! — for input "12.50" this gives "1250;1;1!", which
                // is 9 bytes.
                _Data = _Amt + ";" + "1" + ";" + "1" + "!";//Credit Amt

                byte[] param = Encoding.ASCII.GetBytes(_Data);
                // Length byte, 9 for the example above. The cast keeps only the low 8 bits, so a
                // 256-byte command would report a length of 0.
                _CDType[0] = (byte)param.Length;

                // Arguments bind by position. _IntVAl fills panNo, _TrRrn fills authCode, _TrAppNo
                // fills rspCode and _RspCode fills terminalId, while _Resp and _Version fill
                // outResp and outRespLen. Read each buffer below by the parameter it sits in.
                IntPtr resultCode = api_RequestCOMTrxn(base.POSDevice.PortInt,
                                                                38400,  // 통신속도(Default : 38400bps)
                                                                0,      // 패리티(0-none, 1-Odd, 2-Even)
                                                                8,      // 데이터비트(7-Seven Bit, 8-Eight Bit)
                                                                0,      // 스탑비트(0-none, 1-one)
                                                                param,
                                                                _CDType,
                                                                _TrMode,
                                                                _IntVAl,
                                                                _PanNo,
                                                                _TrDate,
                                                                _StanNo,
                                                                _DatTime,
                                                                _ExpDate,
                                                                _TrRrn,
                                                                _TrAppNo,
                                                                _RspCode,
                                                                _Tid,
                                                                _Mid,
                                                                _schemeID,
                                                                _addtAmt,
                                                                _ecrref,
                                                                _Resp,
                                                                _Version);

                // Text of the rspCode slot (_TrAppNo). Trim removes whitespace, and the Replace
                // drops the zero bytes left in unused buffer space.
                string m_ResponseCode = Encoding.ASCII.GetString(_TrAppNo).Trim().Replace("\0", string.Empty);
                // Text of the panNo slot (_IntVAl); only its Right(4) value is stored in the
                // POSAC.
                string m_CardCompanyNo = Encoding.ASCII.GetString(_IntVAl).Trim().Replace("\0", string.Empty);
                // Text of the authCode slot (_TrRrn), stored as Appno.
                string m_AppNo = Encoding.ASCII.GetString(_TrRrn).Trim().Replace("\0", string.Empty);
                // Text of the terminalId slot (_RspCode). If it is blank, the POSAC falls back to
                // the device's configured TermID.
                string m_TerminalID = Encoding.ASCII.GetString(_RspCode).Trim().Replace("\0", string.Empty);

                // Call status comes first. For example "-2" throws the 7704 message and the
                // response code is never examined, while "0" or any unlisted value passes through.
                HandleResultCode(resultCode.ToString());
                // Host response code comes second. An unlisted code that does not start with 9,
                // such as "000", lets the POSAC be built.
                HandleResponseCode(m_ResponseCode);

                // Only reached when both checks passed. CardSwipeMethod is always "Swiped", and
                // the three card name and code fields come from the device model, not from the
                // terminal reply.
                rtnPOSAC = new POSAC()
                {
                    PayAmount = inputamount,
                    AppType = "1",
                    Appno = m_AppNo,
                    CardCompanyNo = m_CardCompanyNo.Right(4),
                    CardSwipeMethod = "Swiped",
                    TerminalID = (string.IsNullOrWhiteSpace(m_TerminalID) ? this.POSDevice.TermID : m_TerminalID),


                    CardName = this.POSDevice.ModelName,
                    CardCompanyName = this.POSDevice.ModelName,
                    CardCompanyCode = this.POSDevice.ModelCode,
                };

            }
            catch
            {
                throw;
            }
            return rtnPOSAC;
        }

        /// <summary>
        /// Always reports failure without contacting the terminal.
        /// </summary>
        public override bool Cancel(POSAC posac)
        {
            try
            {
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null on every path. CheckVANObject only adds its error message when its check
        /// fails.
        /// </summary>
        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                if (this.CheckVANObject() == false)
                    return null;
                

                return null;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Methods-Inner
        /// <summary>
        /// Shows the error message and returns false when the base check fails or VANObject is
        /// null. In this class VANObject is assigned only in Close, where it is cleared.
        /// </summary>
        protected override bool CheckVANObject()
        {
            try
            {
                if (base.CheckVANObject() == false || this.VANObject == null)
                {
                    this.ShowErrorMessage();
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Untyped handle, cleared by Close and tested by CheckVANObject.
        /// </summary>
        private object VANObject { get; set; }
        #endregion

        #region 결제 결과 처리
        /// <summary>
        /// 초기화 결과
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool HandleConnectionCode(string result)
        {
            // Matches the decimal text of the IntPtr return. Only "-1" to "-4" mean the link
            // failed, so "0" and every positive value count as connected.
            switch (result)
            {
                case "-1":
                    return false; // 간헐적 응답 오류 (상세 메시지 취득은 GF01 참조)
                case "-2":
                    return false; // 전문송수신 timeout
                case "-3":
                    return false; // 단말기 미설정
                case "-4":
                    return false; // 단말기 무응답
                default:
                    return true;
            }
        }

        /// <summary>
        /// 결제 결과 코드 체크
        /// </summary>
        /// <param name="result"></param>
        private void HandleResultCode(string result)
        {
            // Each listed code throws a JalvaNiaException. Messages come from LoginLanguage keys,
            // except codes 1, 3 and 7, which use fixed English text. "0", "10" and any unlisted
            // value return normally, and that is how a successful call gets through.
            switch (result)
            {
                case "-1":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7703")); // 정상 수신 처리되지 못한 간헐적 오류 (상세 메시지 취득은 GF01 참조)
                case "-2":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7704")); // 전문 송수신 TIMEOUT
                case "-3":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7705")); // 단말기의 통신설정이 일치하지 않거나 포트가 다른 프로그램에서 사용중
                case "-4":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7706")); // 단말기가 연결되지 않았거나 정상 동작하지 않음
                case "1":
                    throw new JalvaNiaException("Terminal TMS not Loaded");
                case "2":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7707")); // Transaction Not Permitted – Card
                case "3":
                    throw new JalvaNiaException("No Active Application Found");
                case "4":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7708")); // Card Read Failed – Manually Key In and Contact
                case "5":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7709")); // Card Read Failed – Manually Key In and Contact
                case "6":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("8022")); // 사인을 해주세요
                case "7":
                    throw new JalvaNiaException("PIN Quit");
                case "8":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7710")); // Transaction Cancelled
                case "9":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7711")); // Timed Out Waiting for Card
                case "11":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7712")); // empty message
                case "12":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7713")); // parameter error
                case "13":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7714")); // unknown transaction type
                default:
                    break;
            }
        }

        /// <summary>
        /// 결제 내역 응답 코드 체크
        /// </summary>
        /// <param name="code"></param>
        private void HandleResponseCode(string code)
        {
            // Cases are matched before the default, so a listed 9xx code such as "902" gets the
            // 7715 message. An unlisted one such as "950" falls to the StartsWith check and gets
            // 7721.
            switch (code)
            {
                // These 52 codes all share the 7715 message.
                case "100":
                case "102":
                case "103":
                case "105":
                case "107":
                case "108":
                case "109":
                case "110":
                case "111":
                case "112":
                case "114":
                case "116":
                case "118":
                case "120":
                case "122":
                case "125":
                case "126":
                case "128":
                case "129":
                case "182":
                case "183":
                case "184":
                case "185":
                case "188":
                case "199":
                case "195":
                case "196":
                case "190":
                case "200":
                case "202":
                case "203":
                case "205":
                case "207":
                case "208":
                case "209":
                case "210":
                case "480":
                case "481":
                case "902":
                case "903":
                case "904":
                case "906":
                case "907":
                case "908":
                case "910":
                case "911":
                case "912":
                case "913":
                case "914":
                case "922":
                case "923":
                case "942":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7715")); // 서버접속 에러
                case "101":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7716")); // 전화휴대폰승인많은승인요청건수로인한한도초과
                case "104":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7717")); // 가맹점DB처리실패
                case "106":
                case "206":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7718")); // 승인거절
                case "115":
                case "204":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7719")); // 승인후처리불가
                case "117":
                case "127":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7720")); // 가맹점원거래건수의한도초과로인한취소거절
                case "119":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7719")); // 승인후처리불가
                case "121":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7710")); // Transaction Cancelled
                case "123":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7710")); // Transaction Cancelled
                case "201":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7716")); // 전화휴대폰승인많은승인요청건수로인한한도초과
                case "501":
                    // This one throws a plain Exception, not JalvaNiaException, so handlers that
                    // catch only JalvaNiaException will not catch it.
                    throw new Exception("RECONCILIATION UNSUCCESSFUL");
                case "888":
                case "909":
                case "915":
                case "916":
                case "917":
                case "918":
                case "919":
                case "920":
                case "921":
                case "940":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7721")); // 계열사문제로인한일시적불가
                default:
                    // Catches every remaining code that begins with 9.
                    if (code.StartsWith("9"))
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7721")); // 계열사문제로인한일시적불가

                    // Any other code, including an empty string, counts as success and returns
                    // without throwing.
                    break;
            }
        }
        #endregion
    }
}
