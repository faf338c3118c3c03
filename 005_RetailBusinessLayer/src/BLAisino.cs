/*
 * Runs a card payment through a native terminal library and turns the library's fixed-width byte
 * reply into a POS approval record. Payment builds ASCII request fields in StartTransCSharp and
 * passes them, with the device port as text, to the library. It hands the returned buffer to
 * AisinoResponseData, whose constructor slices the buffer at fixed offsets and maps the response
 * code to a status and a message. A POSAC is produced only for an approved status with a positive
 * amount, and every other outcome is raised as JalvaNiaException. Open checks the device on a
 * separate STA thread with a five-second limit and stores the result in State.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Card-terminal adapter over VANBase in which Payment does the real work, while Cancel reports
    /// false and Approval returns null after the VANObject check.
    /// </summary>
    public class BLAisino : VANBase
    {

        /// <summary>
        /// Native entry point using stdcall and ANSI marshaling. StartAUCECRTran passes its
        /// 20000-byte response buffer as arr and returns that same buffer after the call.
        /// </summary>
        [DllImport("CUSTOMDLL.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern int Start_Send(byte[] Txn, byte[] Msg, byte[] Rcpt, byte[] S1, byte[] A1, byte[] A2, byte[] A3,
            byte[] A4, byte[] A5, int COMMportno1, int log, byte[] arr, int ecrConst, byte[] CustomData, int CustomDataLn);
        /// <summary>
        /// Converts the target text into one int, calls Start_Send and returns the response buffer
        /// whether or not the call succeeds. Dotted text is read as an IPv4 address, with the first
        /// octet packed into the lowest byte. Any other text is parsed as a plain number.
        /// </summary>
        private byte[] StartAUCECRTran(byte[] MSGID, byte[] ECRNO, byte[] ECR_RCPT, byte[] AMOUNT, byte[] A1, byte[] A2, byte[] A3,
            byte[] A4, byte[] A5, string ipaddressOrPort, int log)
        {
            // The buffer is allocated before the try so that the catch can return it. If parsing
            // throws, the caller gets 20000 zero bytes, which AisinoResponseData reads as length 0
            // and marks NotValidResponse.
            byte[] responseBuffer = new byte[20000];
            try
            {

                int empty = 0;

                if (ipaddressOrPort.Contains("."))
                {
                    string[] ipoct = ipaddressOrPort.Split('.');
                    // The & 0xFF keeps only the low eight bits of each octet, so a value such as
                    // 300 contributes 44 instead of spilling into the next byte.
                    empty = (Int32.Parse(ipoct[3]) & 0xFF);
                    empty = empty << 8;
                    empty = empty | (Int32.Parse(ipoct[2]) & 0xFF);
                    empty = empty << 8;
                    empty = empty | (Int32.Parse(ipoct[1]) & 0xFF);
                    empty = empty << 8;
                    empty = empty | (Int32.Parse(ipoct[0]) & 0xFF);
                }
                else
                {
                    // Text without a dot is taken as a number. Non-numeric text throws
                    // FormatException, and the catch returns the untouched buffer.
                    empty = Int32.Parse(ipaddressOrPort);
                }
                // The int result of Start_Send is discarded, so the reply is judged only from what
                // was written into responseBuffer.
                Start_Send(MSGID, ECRNO, ECR_RCPT, AMOUNT, A1, A2, A3, A4, A5, empty, log, responseBuffer, 0x8011, null, 0);
                return responseBuffer;
            }
            catch (Exception)
            {
                // Any exception is swallowed here, and the caller sees only the buffer contents at
                // that point.
                return responseBuffer;
            }
        }
        /// <summary>
        /// Only forwards the device settings to VANBase. Nothing is contacted until Open.
        /// </summary>
        public BLAisino(POSDevice posdevice)
            : base(posdevice)
        {

        }


        /// <summary>
        /// Stays false until Open finishes a device check that returns true.
        /// </summary>
        public override bool State { get; protected set; }

        /// <summary>
        /// Because Open is async void, the caller regains control once the timeout wait starts, so
        /// State can still be false right after Open returns. If checkDevice does not finish within
        /// 5000 ms, State receives default(bool), which is false. Exceptions are swallowed instead
        /// of reaching the caller.
        /// </summary>
        public override async void Open()
        {
            try
            {
                this.State = await this.RunIntoTimeoutHandlerAsync(() =>
                {
                    // Runs on the helper thread created by RunIntoTimeoutHandlerAsync, with the
                    // configured port number passed as text.
                    return ECRTestCSharp.CUSTOMDLLNET.checkDevice(this.POSDevice.PortInt.ToString());
                }, 5000);
            }
            catch { }
        }

        /// <summary>
        /// Releases base resources and then drops VANObject. Exceptions are swallowed, so callers
        /// such as Dispose see no failure from it.
        /// </summary>
        public override void Close()
        {
            try
            {
                base.Close();
                this.VANObject = null;
            }
            catch { }
        }

        /// <summary>
        /// Delegates to Close inside its own empty catch.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                //Start Send
                string amount = inputamount.Replace(".", "").Replace(",", "");
                // amount is inputamount with '.' and ',' removed, so "12.50" becomes "1250" and
                // "1,250.00" becomes "125000". Register number "123" and receipt number "123456"
                // are sent unchanged with every purchase.
                var aisinoResponse = StartTransCSharp(this.POSDevice.PortInt.ToString(), amount, "123", "123456");
                // A null reply is reported with the localized text for key 1075. A non-null buffer
                // goes on to be parsed.
                if (aisinoResponse == null)
                {
                    throw new JalvaNiaException($"{LoginLanguage.Instance.GetValue("1075")}");
                }
                // Parsing throws if the buffer is shorter than the fixed layout, and that
                // exception leaves Payment unchanged.
                AisinoResponseData resposeData = new AisinoResponseData(aisinoResponse);
                // Any status other than Approve (Decline, NotListedCode or NotValidResponse)
                // aborts the payment, using the mapped response text as the exception message.
                if (resposeData.ResposeStatus != E_ResponseStatus.Approve)
                    throw new JalvaNiaException($"{resposeData.responseCodeMessage}");
                // TxnAmount is the 12-character amount field. A value that converts to less than
                // 1, such as "000000000000", is refused even when the code was an approval.
                var Paidamt = ConvertUtil.Instance.ToInt64(resposeData.TxnAmount);
                if (Paidamt < 1)
                    throw new JalvaNiaException("Response Did not return a valid amount");
                // Inserts a decimal point before the last two digits, so "000000001250" becomes
                // "0000000012.50", then rounds to the configured number of decimal places.
                // TxnAmount is always 12 characters here, so the point goes in at position 10.
                var totalamt = resposeData.TxnAmount.Insert(resposeData.TxnAmount.Length - 2, ".");
                totalamt = Retail.Util.ConvertUtil.Instance.RoundAmount(totalamt, LoginSystem.Instance.AmountPointCount, 0);
                // The record carries the amount the cashier entered, not the terminal's TxnAmount.
                // The card number is the 20-character PAN field as received, the swipe method is
                // fixed to "Swiped", and the card name and company fields come from the device
                // model. TerminalID uses the reply's TID unless that is blank or whitespace, in
                // which case it falls back to the configured terminal ID.
                return new POSAC()
                {
                    PayAmount = inputamount,
                    AppType = "1",
                    Appno = resposeData.ApprovalNo,
                    CardCompanyNo = resposeData.Cardnumber,
                    CardSwipeMethod = "Swiped",
                    TerminalID = string.IsNullOrWhiteSpace(resposeData.TID) ? this.POSDevice.TermID : resposeData.TID,
                    CardName = this.POSDevice.ModelName,
                    CardCompanyName = this.POSDevice.ModelName,
                    CardCompanyCode = this.POSDevice.ModelCode,
                };
            }
            catch
            {
                // Rethrows so that JalvaNiaException and parsing errors reach the caller with
                // their original stack.
                throw;
            }
        }

        /// <summary>
        /// Reports false for every POSAC without contacting the device.
        /// </summary>
        public override bool Cancel(POSAC posac)
        {
            try
            {
                return false;
            }
            catch { throw; }
        }

        /// <summary>
        /// Runs the VANObject check, which shows an error message when it fails, then returns null
        /// whatever the approval type or parameters.
        /// </summary>
        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                this.CheckVANObject();

                return null;
            }
            catch { throw; }
        }


        /// <summary>
        /// Fails when the base check fails or no VANObject is set. The error message is shown here
        /// before false is returned, so callers need not show one.
        /// </summary>
        protected override bool CheckVANObject()
        {
            try
            {
                if (!base.CheckVANObject() || this.VANObject == null)
                {
                    this.ShowErrorMessage();
                    return false;
                }
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// Connection object slot, which Close resets to null.
        /// </summary>
        private object VANObject { get; set; }

        /// <summary>
        /// Runs code on a new background STA thread and waits at most timeoutInMilliSeconds for it.
        /// The thread writes result through the closure. On timeout the thread is interrupted and
        /// aborted, and whatever result holds at that moment, normally default(T), is returned.
        /// </summary>
        private async Task<T> RunIntoTimeoutHandlerAsync<T>(Func<T> code, int timeoutInMilliSeconds)
        {
            T result = default(T);
            // Signalled from the thread's finally block, so completion is reported whether code
            // returns or throws.
            var codeCompleted = new TaskCompletionSource<bool>();
            var thread = new Thread(() =>
            {
                try
                {
                    // If code is still running when the timeout fires, this assignment may not
                    // have happened yet, and the caller receives default(T).
                    result = code();
                }
                catch (ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    // A failure is shown to the user from the helper thread and not rethrown, so
                    // the awaiting caller sees only default(T).
                    MessageBox.Show(ex.ToString());

                }
                finally
                {
                    // TrySetResult does not throw if the source is already completed, and the
                    // surrounding catch also ignores errors from it.
                    try { codeCompleted.TrySetResult(true); }
                    catch { }
                }
            });

            // The apartment state must be set before Start. STA allows code to use components that
            // need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);

            // Being a background thread, it does not keep the process alive if it hangs past the
            // timeout.
            thread.IsBackground = true;

            thread.Start();

            var timeoutTask = Task.Delay(timeoutInMilliSeconds);
            // Whichever task finishes first decides the outcome. If the delay wins, the thread is
            // stopped. If the code wins, the delay is left to expire on its own.
            if (await Task.WhenAny(codeCompleted.Task, timeoutTask) == timeoutTask)
            {
                thread.Interrupt();
                thread.Abort();
            }

            return result;
        }

        /// <summary>
        /// Encodes each request field as ASCII and calls the library's transaction start with the
        /// port text and log set to 0. Any encoding or call failure is rethrown to Payment.
        /// </summary>
        private byte[] StartTransCSharp(string port, string amount, string registerNo, string receiptNo)
        {
            try
            {
                // A1 is "E" and A2 to A5 are single spaces, so every argument is a non-empty byte
                // array.
                byte[] MSGID = Encoding.ASCII.GetBytes("PUR");  //Transaction Code (message identifier)
                byte[] A1 = Encoding.ASCII.GetBytes("E");
                byte[] A2 = Encoding.ASCII.GetBytes(" ");
                byte[] A3 = Encoding.ASCII.GetBytes(" ");
                byte[] A4 = Encoding.ASCII.GetBytes(" ");
                byte[] A5 = Encoding.ASCII.GetBytes(" ");
                byte[] TXN = Encoding.ASCII.GetBytes("PUR");
                // registerNo and receiptNo are sent as given, and Payment supplies "123" and
                // "123456".
                byte[] ECRNO = Encoding.ASCII.GetBytes(registerNo);
                byte[] ECR_RCPT = Encoding.ASCII.GetBytes(receiptNo);
                // The amount is already stripped of separators by Payment, e.g. "1250" for 12.50.
                byte[] AMOUNT = Encoding.ASCII.GetBytes(amount);
                return ECRTestCSharp.CUSTOMDLLNET.StartAUCECRTran(MSGID, ECRNO, ECR_RCPT, AMOUNT, A1, A2, A3, A4, A5, port, 0);
            }
            catch { throw; }
        }
    }

    /// <summary>
    /// Ecr Response Aisino Data
    /// </summary>
    class AisinoResponseData
    {
        /// <summary>
        /// Set by the constructor. It is NotValidResponse when the length prefix is 2 or less, and
        /// otherwise the mapping of RspCode.
        /// </summary>
        public E_ResponseStatus ResposeStatus { get; set; }
        /// <summary>
        /// Length prefix decoded from the reply. Parsing does not stop at this length.
        /// </summary>
        public int BufferLength { get; set; }
        /// <summary>
        /// Total Length Of ResposeMessage E.g:   136
        /// </summary>
        public string TotalLengthOfResponseMessage { get; set; }
        /// <summary>
        /// Ecr Receipt No from Req Mesg.E.g:    561234
        /// </summary>
        public string ECRReceiptNo { get; set; }
        /// <summary>
        /// Txn Amount.E.g:100
        /// </summary>
        public string TxnAmount { get; set; }
        /// <summary>
        /// RespCode.E.g:  000
        /// </summary>
        public string RspCode { get; set; }
        /// <summary>
        /// ResposeMessage corresponding to ResponseCode
        /// </summary>
        public string responseCodeMessage { get; set; }
        /// <summary>
        /// Card Number of the Acct. E.g: 1234######2345
        /// </summary>
        public string Cardnumber { get; set; }
        /// <summary>
        /// Expriry Date of the Acct . E.g: 1122
        /// </summary>
        public string ExpiryDate { get; set; }
        /// <summary>
        /// Indentifies the card type (Card type specified in the ISD translation)
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// Authorization number . E.g:123456
        /// </summary>
        public string ApprovalNo { get; set; }
        /// <summary>
        /// For Reconcilation,Ref original Transaction Date. E.g:2909
        /// </summary>
        public string RefOrigDate { get; set; }
        /// <summary>
        /// Transaction time. E.g:121212
        /// </summary>
        public string TrnsTime { get; set; }
        /// <summary>
        /// Retrieval Reference Number. E.g:444533851236
        /// </summary>
        public string RRN { get; set; }
        /// <summary>
        /// Terminal Identification. E.g:12344321
        /// </summary>
        public string TID { get; set; }
        /// <summary>
        /// Byte widths of the fixed-width reply fields. The constructor reads S_ECR_No through
        /// S_RRN in declaration order and then S_TID, advancing its offset by each width. The
        /// fields therefore start at offsets 2, 5, 15, 27, 30, 50, 54, 64, 70, 74, 80 and 92, and
        /// parsing ends at 108. Changing any of these widths shifts every later field.
        /// </summary>
        readonly int S_ECR_No = 3;
        readonly int S_ECR_Recpt_No = 10;
        readonly int S_Trans_Amt = 12;
        readonly int S_Respcode = 3;
        readonly int S_PAN = 20;
        readonly int S_EXPDATE = 4;
        readonly int S_ISNAME = 10;
        readonly int S_AUTH = 6;
        readonly int S_DATE = 4;
        readonly int S_TIME = 6;
        readonly int S_RRN = 12;
        readonly int S_TCNAME = 32;
        readonly int S_TRDTTM = 12;
        readonly int S_CARDTYPE = 26;
        readonly int S_TID = 16;
        readonly int S_IDData = 80;
        readonly int S_TID_MID_MCC_RRN_STAN_BANK_SWID = 63;
        readonly int S_EMVData = 120;
        readonly int S_ISID = 2;
        /// <summary>
        /// Parse AisinoResponse
        /// </summary>
        public AisinoResponseData(byte[] ret)
        {
            // Codes in the first group count as approvals and every code in the second group as a
            // decline. Anything else, including spaces or zero bytes in the field, yields
            // NotListedCode, which Payment also rejects.
            E_ResponseStatus ResposnseStatus(string code)
            {
                switch (code)
                {
                    case "000": //Approved
                    case "001":
                    case "003":
                    case "007":
                    case "060":
                    case "061":
                    case "087":
                    case "089":
                    case "300":
                    case "400":
                    case "500":
                    case "800":
                        return E_ResponseStatus.Approve;

                    case //Not Approved
                        "CAN":
                    case "NA":
                    case "UN":
                    case "LC":
                    case "CE":
                    case "TO":
                    case "XC":
                    case "UC":
                    case "NL":
                    case "LB":
                    case "REJ":
                    case "NNA":
                    case "100": //Do not honour
                    case "101": //Expired Card
                    case "102": //Suspected fraud (To be used when ARQC validation fails)
                    case "103": //Card acceptor contact acquirer
                    case "104": //Restricted card
                    case "105": //Card acceptor call acquirer's security department
                    case "106": //Allowable PIN tries exceeded
                    case "107": //Refer to card issuer
                    case "108": //Refer to card issuer’s special conditions
                    case "109": //Invalid merchant
                    case "110": //Invalid amount
                    case "111": //Invalid card number
                    case "112": //PIN data required
                    case "114": //No account of type requested
                    case "115": //Requested function not supported
                    case "116": //Not sufficient funds
                    case "117": //Incorrect PIN
                    case "118": //No card record
                    case "119": //Transaction not permitted to cardholder
                    case "120": //Transaction not permitted to terminal
                    case "121": //Exceeds withdrawal amount limit
                    case "122": //Security violation
                    case "123": //Exceeds withdrawal frequency limit
                    case "125": //Card not effective
                    case "126": //Invalid PIN block
                    case "127": //PIN length error
                    case "128": //PIN key synch error
                    case "129": //Suspected counterfeit card
                    case "164": //Transaction not permitted for this Merchant Category Code(MCC)
                    case "165": //Excessive capture not allowed
                    case "166": //More than one pre-authorization extension is not allowed
                    case "167": //Issuer not certified for this transaction or service or Issuer does not support this service
                    case "182": //Invalid date (Visa 80)
                    case "183": //Cryptographic error found in PIN or CVV (Visa 81)
                    case "184": //Incorrect CVV (Visa 82)
                    case "185": //Unable to verify PIN (Visa 83)
                    case "187": //Original transaction not found based on original transaction data.
                    case "188": //Offline declined
                    case "190": //Unable to go online Offline declined
                    case "195": //Individual transaction amount exceeds limit
                    case "196": //Cumulative contactless limit exceeded
                    case "197": //The bank account used in the original transaction does not match the bank account being used
                    case "198": //The refund, preauthorization void amount or cumulative amount exceeds the original transaction amount
                    case "199": //The transaction period exceeds the maximum time limit allowed by the mada business rules
                    case "200": //Do not honour
                    case "201": //Expired card
                    case "202": //Suspected fraud (To be used when ARQC validation fails)
                    case "203": //Card acceptor contact acquirer
                    case "204": //Restricted card
                    case "205": //Card acceptor call acquirer’s security department
                    case "206": //Allowable PIN tries exceeded
                    case "207": //Special conditions
                    case "208": //Lost card
                    case "209": //Stolen card
                    case "210": //Suspected counterfeit card
                    case "301": //Not supported by receiver
                    case "302": //Unable to locate record on file
                    case "306": //Not successful
                    case "307": //Format error
                    case "480": //Original transaction not found
                    case "481": //Original transaction was found but declined
                    case "501": //Reconciled, out of balance
                    case "690": //Unable to parse message
                    case "888": //Unknown error
                    case "893": //Signature Error
                    case "902": //Invalid transaction
                    case "903": //Re-enter transactio
                    case "904": //Format error
                    case "906": //Cutover in process
                    case "907": //Card issuer or switch inoperative
                    case "908": //Transaction destination cannot be found for routing
                    case "909": //System malfunction
                    case "910": //Card issuer signed off
                    case "911": //Card issuer timed out
                    case "912": //Card issuer unavailable
                    case "913": //Duplicate transmission
                    case "914": //Not able to trace back to original transaction
                    case "915": //Reconciliation cutover or checkpoint error
                    case "916": //MAC incorrect (permissible in 1644)
                    case "917": //MAC key sync
                    case "918": //No communication keys available for use
                    case "919": //Encryption key sync error
                    case "920": //Security software/hardware error try again
                    case "921": //Security software/hardware error no action
                    case "922": //Message number out of sequence
                    case "923": //Request in progress
                    case "940": //Unknown terminal
                    case "942": //Invalid Reconciliation Date
                        return E_ResponseStatus.Decline;

                    // An unlisted code gets its own status instead of Decline, and its message
                    // comes from the default branch of RespornseMessage.
                    default: return E_ResponseStatus.NotListedCode;
                }
            }
            // Maps the response code to the display text stored in responseCodeMessage, which
            // Payment puts into its exception on refusal. Unmatched codes give "Not Listed Code".
            string RespornseMessage(string code)
            {
                switch (code)
                {
                    case //Not Approved
                        "CAN":
                        return "Timeout / Cancelled by User";
                    case "NA":
                        return "No Answer";
                    case "UN":
                        return "Unknown Message";
                    case "LC":
                        return "Lost Communication";
                    case "CE":
                        return "Comms Error";
                    case "TO":
                        return "Timeout";
                    case "XC":
                        return "Transaction Void";
                    case "UC":
                        return "User Cancelled";
                    case "NL":
                        return "No Line";
                    case "LB":
                        return "Line Busy";
                    case "REJ":
                        return "Rejected";
                    case "NNA":
                        return "Not Available";
                    case "000":
                        return "Approved";
                    case "001":
                        return "Honour with identification";
                    case "003":
                        return "Approved (VIP)";
                    case "007":
                        return "Approved, update ICC";
                    case "060":
                        return "Approved in Stand - In Processing (STIP) mode by mada switch";
                    case "061":
                        return "Approved in Stand - In Processing(STIP) mode by mada POS ";
                    case "087":
                        return "Offline Approved (Chip only)";
                    case "089":
                        return "Unable to go On-line. Off-line approved (Chip only)";
                    case "300":
                        return "Successful";
                    case "400":
                        return "Accepted";
                    case "500":
                        return "Reconciled, in balance";
                    case "800":
                        return "Accepted";
                    case "100":
                        return "Do not honour ";
                    case "101":
                        return "Expired card ";
                    case "102":
                        return "Suspected fraud (To be used when ARQC validation fails)";
                    case "103":
                        return "Card acceptor contact acquire";
                    case "104":
                        return "Restricted card";
                    case "105":
                        return "Card acceptor call acquirer's security department";
                    case "106":
                        return "Allowable PIN tries exceeded ";
                    case "107":
                        return "Refer to card issuer";
                    case "108":
                        return "Refer to card issuer’s special conditions ";
                    case "109":
                        return "Invalid merchant";
                    case "110":
                        return "Invalid amount";
                    case "111":
                        return "Invalid card number";
                    case "112":
                        return "PIN data required ";
                    case "114":
                        return "No account of type requested ";
                    case "115":
                        return "Requested function not supported ";
                    case "116":
                        return "Not sufficient funds";
                    case "117":
                        return "Incorrect PIN ";
                    case "118":
                        return "No card record ";
                    case "119":
                        return "Transaction not permitted to cardholder";
                    case "120":
                        return "Transaction not permitted to terminal";
                    case "121":
                        return "Exceeds withdrawal amount limit ";
                    case "122":
                        return "Security violation ";
                    case "123":
                        return "Exceeds withdrawal frequency limit";
                    case "125":
                        return "Card not effective ";
                    case "126":
                        return "Invalid PIN block";
                    case "127":
                        return "PIN length error";
                    case "128":
                        return "PIN key synch error";
                    case "129":
                        return "Suspected counterfeit card ";
                    case "164":
                        return "Transaction not permitted for this Merchant Category Code(MCC)";
                    case "165":
                        return "Excessive capture not allowed";
                    case "166":
                        return "More than one pre-authorization extension is not allowed ";
                    case "167":
                        return "Issuer not certified for this transaction or service or Issuer does not support this service";
                    case "182":
                        return "Invalid date (Visa 80)";
                    case "183":
                        return "Cryptographic error found in PIN or CVV (Visa 81) ";
                    case "184":
                        return "Incorrect CVV (Visa 82)";
                    case "185":
                        return "Unable to verify PIN (Visa 83)";
                    case "187":
                        return "Original transaction not found based on original transaction data. ";
                    case "188":
                        return "Offline declined";
                    case "190":
                        return "Unable to go online Offline declined ";
                    case "195":
                        return "Individual transaction amount exceeds limit";
                    case "196":
                        return "Cumulative contactless limit exceeded";
                    case "197":
                        return "The bank account used in the original transaction does not match the bank account being used ";
                    case "198":
                        return "The refund, preauthorization void amount or cumulative amount exceeds the original transaction amount";
                    case "199":
                        return "The transaction period exceeds the maximum time limit allowed by the mada business rules";
                    case "200":
                        return "Do not honour ";
                    case "201":
                        return "Expired card ";
                    case "202":
                        return "Suspected fraud (To be used when ARQC validation fails)";
                    case "203":
                        return "Card acceptor contact acquirer";
                    case "204":
                        return "Restricted card";
                    case "205":
                        return "Card acceptor call acquirer’s security department";
                    case "206":
                        return "Allowable PIN tries exceeded ";
                    case "207":
                        return "Special conditions";
                    case "208":
                        return "Lost card";
                    case "209":
                        return "Stolen card";
                    case "210":
                        return "Suspected counterfeit card";
                    case "301":
                        return "Not supported by receiver";
                    case "302":
                        return "Unable to locate record on file ";
                    case "306":
                        return "Not successful";
                    case "307":
                        return "Format error";
                    case "480":
                        return "Original transaction not found ";
                    case "481":
                        return "Original transaction was found but declined ";
                    case "501":
                        return "Reconciled, out of balance ";
                    case "690":
                        return "Unable to parse message";
                    case "888":
                        return "Unknown error";
                    case "893":
                        return "Signature Error";
                    case "902":
                        return "Invalid transaction";
                    case "903":
                        return "Re-enter transactio";
                    case "904":
                        return "Format error";
                    case "906":
                        return "Cutover in process";
                    case "907":
                        return "Card issuer or switch inoperative";
                    case "908":
                        return "Transaction destination cannot be found for routing";
                    case "909":
                        return "System malfunction ";
                    case "910":
                        return "Card issuer signed off";
                    case "911":
                        return "Card issuer timed out";
                    case "912":
                        return "Card issuer unavailable";
                    case "913":
                        return "Duplicate transmission";
                    case "914":
                        return "Not able to trace back to original transaction ";
                    case "915":
                        return "Reconciliation cutover or checkpoint error";
                    case "916":
                        return "MAC incorrect (permissible in 1644) ";
                    case "917":
                        return "MAC key sync ";
                    case "918":
                        return "No communication keys available for use";
                    case "919":
                        return "Encryption key sync error";
                    case "920":
                        return "Security software/hardware error try again";
                    case "921":
                        return "Security software/hardware error no action";
                    case "922":
                        return "Message number out of sequence";
                    case "923":
                        return "Request in progress";
                    case "940":
                        return "Unknown terminal";
                    case "942":
                        return "Invalid Reconciliation Date";

                    default: return "Not Listed Code";
                }
            }
            try
            {
                // The first two bytes hold a big-endian length: the high byte is read, shifted
                // left 8, then OR'd with the low byte, so 0x00 0x88 gives 136.
                var length = 0;
                var index = 0;
                length = ret[index++];
                length <<= 8;
                length |= ret[index++];
                BufferLength = length;
                // Only a declared length of 0, 1 or 2 is rejected, e.g. a buffer of zero bytes.
                // Any larger value lets parsing read every field up to byte 108 whatever length
                // was declared.
                if (index >= length)
                {
                    ResposeStatus = E_ResponseStatus.NotValidResponse;
                    responseCodeMessage = "Not Valid Response";
                    return;
                }
                // The 3-byte field at offset 2 is kept as text in TotalLengthOfResponseMessage.
                // Each GetString call throws ArgumentOutOfRangeException if the buffer ends before
                // the field, and the catch passes that on.
                TotalLengthOfResponseMessage = System.Text.Encoding.ASCII.GetString(ret, index, S_ECR_No);
                index += S_ECR_No;
                ECRReceiptNo = System.Text.Encoding.ASCII.GetString(ret, index, S_ECR_Recpt_No);
                index += S_ECR_Recpt_No;
                TxnAmount = System.Text.Encoding.ASCII.GetString(ret, index, S_Trans_Amt);
                index += S_Trans_Amt;
                // RspCode is matched as read, without trimming, and status and message are derived
                // from it right away.
                RspCode = System.Text.Encoding.ASCII.GetString(ret, index, S_Respcode);
                responseCodeMessage = RespornseMessage(RspCode);
                ResposeStatus = ResposnseStatus(RspCode);
                index += S_Respcode;
                // Each field is decoded byte for byte, so padding bytes stay in the string.
                Cardnumber = System.Text.Encoding.ASCII.GetString(ret, index, S_PAN);
                index += S_PAN;
                ExpiryDate = System.Text.Encoding.ASCII.GetString(ret, index, S_EXPDATE);
                index += S_EXPDATE;
                CardType = System.Text.Encoding.ASCII.GetString(ret, index, S_ISNAME);
                index += S_ISNAME;
                ApprovalNo = System.Text.Encoding.ASCII.GetString(ret, index, S_AUTH);
                index += S_AUTH;
                RefOrigDate = System.Text.Encoding.ASCII.GetString(ret, index, S_DATE);
                index += S_DATE;
                // Swaps the two halves of the four characters and appends the current year from
                // the local clock, so "2909" becomes "0929" followed by the year's digits.
                RefOrigDate = RefOrigDate.Substring(2, 2) + RefOrigDate.Substring(0, 2) + DateTime.Now.Year;
                TrnsTime = System.Text.Encoding.ASCII.GetString(ret, index, S_TIME);
                index += S_TIME;
                // RRN occupies bytes 80 to 91.
                RRN = System.Text.Encoding.ASCII.GetString(ret, index, S_RRN);
                index += S_RRN;
                // TID is the last field read. index then points at byte 108, and later bytes of
                // the reply are not examined.
                TID = System.Text.Encoding.ASCII.GetString(ret, index, S_TID);
                index += S_TID;
            }
            catch { throw; }
        }
    }
}
