/*
 * Drives a card terminal through the ECRCommX.BPOS1Lib COM object to take a card purchase and turn
 * the result into a POSAC payment record. Payment does the whole exchange on the calling thread:
 * it creates a fresh COM instance, closes and reopens the serial port, sends Purchase, and polls
 * checkResponse until LastResult stops being 2. It then reads PAN and AuthCode, calls Confirm and
 * ReqCurrReceipt, and closes the port. Open and ConnectAsync open the port on their own. The bPOS
 * field is shared: Open and Payment replace it, and Payment clears it when it ends. Device error
 * codes become exceptions through the switch blocks and HandleResultCode.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using Retail.Object;
using Retail.Util;
using Retail.Util.Extensions;

namespace Retail.BusinessLayer.BL.POS.Payment.Card.RenravelVan
{
    /// <summary>
    /// Card terminal adapter on VANBase; Payment and the connection methods talk to the COM device,
    /// while Cancel and Approval return fixed values.
    /// </summary>
    public class BLIngenico : Retail.Object.VANBase
    {
        /// <summary>
        /// COM handle to the terminal. The constructor, Open and Payment each create a new one, so
        /// ConnectAsync works on whichever instance was set last, and a finished Payment sets it to
        /// null.
        /// </summary>
        ECRCommXLib.IBPOS1Lib bPOS;
        /// <summary>
        /// Last purchase amount sent to the device; Purchase takes it as uint.
        /// </summary>
        uint amt;
        
        /// <summary>
        /// Merchant index passed to Purchase; nothing in this class assigns it, so it stays at the
        /// byte default 0.
        /// </summary>
        byte MerchIndex;
        public BLIngenico(Retail.Object.POSDevice posdevice) : base(posdevice)
        {
            try
            {
                // If the ProgID isn't registered, GetTypeFromProgID returns null and
                // CreateInstance throws, which lands in the catch.
                Type t = Type.GetTypeFromProgID("ECRCommX.BPOS1Lib");
                bPOS = (ECRCommXLib.IBPOS1Lib)Activator.CreateInstance(t);
            }
            catch (Exception ex)
            {
                
                // Rethrows as a plain Exception carrying only the message, so the object can't be
                // constructed without the COM class.
                throw new Exception(ex.Message);
            }
            
        }
        #region - Properties -

        /// <summary>
        /// Set to true only by Open, after both port steps and their delays finish.
        /// </summary>
        public override bool State { get; protected set; }
        #endregion

        #region - Connection -

        /// <summary>
        /// async void, so the caller cannot await it, and State is still false until both delays
        /// have passed. A failure leaves State false instead of throwing.
        /// </summary>
        public override async void Open()
        {
            try
            {
                // Open builds a new COM instance instead of reusing the one from the constructor,
                // and closes any port that instance holds before opening.
                Type t = Type.GetTypeFromProgID("ECRCommX.BPOS1Lib");
                bPOS = (ECRCommXLib.IBPOS1Lib)Activator.CreateInstance(t);
                bPOS.CommClose();
                await Task.Delay(2000);
                // PortInt is narrowed to a byte port number and the line runs at 115200 baud;
                // Payment and ConnectAsync use the same settings.
                bPOS.CommOpen(ConvertUtil.Instance.ToByte(POSDevice.PortInt), 115200);
                await Task.Delay(2000);

                State = true;

            }
            catch
            {
                State = false;
            }
            

        }
        /// <summary>
        /// Async poll used by ConnectAsync. It waits in 2 s steps while LastResult is 2, then
        /// returns normally unless LastResult is 1, in which case every branch throws. The
        /// parameter shadows the field, so it checks the instance it is given.
        /// </summary>
        private async Task AwaitResponse(ECRCommXLib.IBPOS1Lib bPOS)
        {

            while (bPOS.LastResult == 2)
            {
                await Task.Delay(2000);
            }
            // Callback Process based the LastResult Status 
            if (bPOS.LastResult == 1)
            switch (bPOS.LastErrorCode)
            {

                // Error codes 1 to 3 become exceptions with fixed text.
                case 1:
                    throw new Exception("error opening COM port");
                // Retrieve the Error   
                case 2:
                    throw new Exception("need to open COM port");                        
                                                                        
                // Retrieve the Error   
                case 3:
                    throw new Exception("error connecting with terminal");
                                            
                // Retrieve the Error   
                case 4:
                    // For code 4, ResponseCode goes through HandleResultCode. A nonzero code
                    // throws its named error there; 0 returns, so the next line throws an
                    // Exception with no message. Example: ResponseCode 1001 gives
                    // BPOS_ERROR_CANCEL.
                    HandleResultCode(bPOS.ResponseCode.ToString());
                    
                    throw new Exception();
                    
                // Retrieve the Response Code   
                default:
                    // Any other error code throws an Exception with no message.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Blocking counterpart of AwaitResponse, used by Payment. When LastResult is 2 it sleeps 2
        /// s once and returns 2, so the caller polls again. When LastResult is 1 it throws through
        /// the same code mapping. Any other value returns 0.
        /// </summary>
        private int checkResponse()
        {
            while (bPOS.LastResult == 2)
            {
                System.Threading.Thread.Sleep(2000);
                return 2;
            }
            // Callback Process based the LastResult Status 
            if (bPOS.LastResult == 1)
                switch (bPOS.LastErrorCode)
                {

                    case 1:
                        throw new Exception("error opening COM port");
                    // Retrieve the Error   
                    case 2:
                        throw new Exception("need to open COM port");

                    // Retrieve the Error   
                    case 3:
                        throw new Exception("error connecting with terminal");

                    // Retrieve the Error   
                    case 4:
                        // As in AwaitResponse, case 4 ends in an exception even when
                        // HandleResultCode returns for ResponseCode 0.
                        HandleResultCode(bPOS.ResponseCode.ToString());

                        throw new Exception();

                    // Retrieve the Response Code   
                    default:
                        throw new Exception();
                }
            return 0;
        }

        public override void Close()
        {
            try
            {
                // Any exception from the base close or from the reset is swallowed, so Close never
                // throws.
                base.Close();
                VANObject = null;
            }
            catch
            { }
        }

        public override void Dispose()
        {
            try
            {
                // Dispose only delegates to Close and ignores anything Close throws.
                Close();
            }
            catch
            { }
        }
        #endregion

        #region - Membership -

        #region Payment

        /// <summary>
        /// Blocks the calling thread for at least 10 s of fixed 2 s sleeps (two around the port
        /// reopen, one after polling, one after Confirm, one after the receipt request), plus 2 s
        /// for every poll while the device reports 2.
        /// </summary>
        public override Retail.Object.POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // Creates a new COM instance for each payment, so it doesn't depend on bPOS being
                // non-null from an earlier call.
                Type t = Type.GetTypeFromProgID("ECRCommX.BPOS1Lib");
                bPOS = (ECRCommXLib.IBPOS1Lib)Activator.CreateInstance(t);
                // Closing before opening resets a port left open by Open or by an earlier call.
                bPOS.CommClose();
                System.Threading.Thread.Sleep(2000);
                bPOS.CommOpen(ConvertUtil.Instance.ToByte(POSDevice.PortInt), 115200);
                System.Threading.Thread.Sleep(2000);

                
                // inputamount is parsed to int and then to uint; for example "1250" sends 1250. A
                // negative value makes Convert.ToUInt32 throw OverflowException, which the catch
                // handles by closing the port and rethrowing.
                amt = System.Convert.ToUInt32(ConvertUtil.Instance.ToInt32(inputamount));

                // The second argument is the additional amount, always 0 here.
                bPOS.Purchase(amt, 0, MerchIndex);

                MessageBox.Show("purchase method");
                // Polls until checkResponse returns 0 or throws; a device error leaves through the
                // catch, which closes the port.
                while (checkResponse() == 2)
                {

                    checkResponse();
                }
                

                System.Threading.Thread.Sleep(2000);


                // PAN and AuthCode are read before Confirm and CommClose, then trimmed and
                // stripped of NUL characters; the ?. keeps a null value null.
                string PAN = bPOS.PAN?.Trim().Replace("\0", string.Empty);
                string authcode = bPOS.AuthCode?.Trim().Replace("\0", string.Empty);


                // Confirm and then the receipt request are sent only after the card data has been
                // read, each followed by a 2 s pause.
                bPOS.Confirm();
                System.Threading.Thread.Sleep(2000);

                bPOS.ReqCurrReceipt();
                System.Threading.Thread.Sleep(2000);

                bPOS.CommClose();
                // Drops the handle, so any later use of bPOS needs Open or another Payment to
                // create one first.
                bPOS = null;

                // Builds the payment record: the amount string as given, the auth code as the
                // approval number, PAN.Right(4) as the card number, and the terminal ID and model
                // name and code from POSDevice.
                return new Retail.Object.POSAC()
                {
                    PayAmount = inputamount,
                    AppType = "1",
                    Appno = authcode,
                    CardCompanyNo = PAN.Right(4),
                    CardSwipeMethod = "Swiped",                
                    TerminalID = POSDevice.TermID,
                    CardName = POSDevice.ModelName,
                    CardCompanyName = POSDevice.ModelName,
                    CardCompanyCode = POSDevice.ModelCode,
                };
            }
            catch
            {
                // On any failure the port is closed if possible, errors from CommClose are
                // ignored, and the original exception is rethrown with its stack.
                try
                {
                    bPOS?.CommClose();
                }
                catch
                { }
                throw;
            }

        }

        /// <summary>
        /// Reopens the port on the existing bPOS without creating a new instance, awaiting
        /// AwaitResponse after the close and after the open. It returns true on success and false
        /// on any exception. Unlike Open, it does not set State.
        /// </summary>
        public async Task<bool> ConnectAsync()
        {
            try
            {

                bPOS.CommClose();
                await AwaitResponse(bPOS);


                bPOS.CommOpen(ConvertUtil.Instance.ToByte(POSDevice.PortInt),115200);
                await this.AwaitResponse(bPOS);

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region cancel       

        /// <summary>
        /// Always returns false; no device call is made.
        /// </summary>
        public override bool Cancel(Object.POSAC posac)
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

        #endregion

        /// <summary>
        /// Runs the VAN object check, which may show an error message, and returns null whatever
        /// the check returns.
        /// </summary>
        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                CheckVANObject();
                return null;
            }
            catch
            {
                throw;
            }
        }



        #endregion

        #region Private Method

        protected override bool CheckVANObject()
        {
            try
            {
                // base.CheckVANObject runs first, and the null test runs only if it passed. Either
                // failure shows the error message and returns false.
                if (!base.CheckVANObject() || VANObject == null)
                {
                    ShowErrorMessage();
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region ithink

        /// <summary>
        /// Only written by Close, which sets it to null.
        /// </summary>
        object VANObject { get; set; }

       

        /// <summary>
        /// Maps a connection result string: "-1" to "-4" give false, and any other value, null
        /// included, gives true.
        /// </summary>
        bool HandleConnectionCode(string result)
        {
            switch (result)
            {
                case "-1":
                    return false;
                case "-2":
                    return false;
                case "-3":
                    return false;
                case "-4":
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Converts the code to int. Codes 1001 to 1040 throw a named BPOS_ERROR_* exception, and 0
        /// returns normally. Code 1000 and any unlisted code fall to the default and throw
        /// BPOS_ERROR_GENERAL. A value above int.MaxValue makes Convert.ToInt32 throw
        /// OverflowException.
        /// </summary>
        private void HandleResultCode(string responseCode)
        {

            switch (Convert.ToInt32(responseCode))
            {
                case 0: return; 
                    //Success  
                case 1000:
                    //Other Error
                default: throw new Exception("BPOS_ERROR_GENERAL");
                case 1001: //Cancel  
                    throw new Exception("BPOS_ERROR_CANCEL");
                case 1002: //Card Decline     
                    throw new Exception("BPOS_ERROR_CARD_DECLINE");                
                case 1003: //Journal Log Full
                    throw new Exception("BPOS_ERROR_JOURNAL_FULL");
                case 1004: //Communications Issue
                    throw new Exception("BPOS_ERROR_COMMUNICATION");
                case 1005: //No printer paper/Bad Printer
                    throw new Exception("BPOS_ERROR_NO_PAPER");
                case 1006: //Timeout or other key presses
                    throw new Exception("BPOS_ERROR_KEYS");
                case 1007: //Approved but not authorized
                    throw new Exception("BPOS_ERROR_NOT_AUTH");
                case 1008: //Transaction was completed earlier
                    throw new Exception("BPOS_ERROR_TRN_COMPLETED_BEFORE");
                case 1009: //The card cannot be used for a discount
                    throw new Exception("BPOS_ERROR_CARD_NOT_DISCOUNT");  
                case 1010: //Unknown Scenario ID
                    throw new Exception("BPOS_ERROR_SCENARIO_ID");  
                case 1011: //XML Parsing error
                    throw new Exception("BPOS_ERROR_PARSE_XML");                
                case 1012: //Wrong Merchant
                    throw new Exception("BPOS_ERROR_WRONG_MERCHANT");                
                case 1013: //Card Read Error
                    throw new Exception("BPOS_ERROR_CARD_READING");
                case 1014: //Card not for this service
                    throw new Exception("BPOS_ERROR_CARD_NOT_SERVICE");
                case 1015: //Card blocked or not active
                    throw new Exception("BPOS_ERROR_CARD_BLOCKED");
                case 1016: //card expired
                    throw new Exception("BPOS_ERROR_CARD_EXPIRED");
                case 1017: //Wrong data
                    throw new Exception("BPOS_ERROR_WRONG_DATA"); 
                case 1018: //Bad amount
                    throw new Exception("BPOS_ERROR_AMT_INVALID"); 
                case 1019: //Overlimit amount
                    throw new Exception("BPOS_ERROR_AMT_OVER_LIM");                
                case 1020: //Overlimit deal
                    throw new Exception("BPOS_ERROR_DEAL_OVER_LIM");                
                case 1021: // Difference of requested amount and a received schipt amount is too big.
                    throw new Exception("BPOS_ERROR_AMT_DIFF_TOO_BIG");                
                case 1022: //EMV Settings or totals record not found.
                    throw new Exception("BPOS_ERROR_WRONG_SETTINGS");
                case 1023: //Terminal reports needed
                    throw new Exception("BPOS_ERROR_ZEAL_REQUIRED");
                case 1024: //Journal Log Empty
                    throw new Exception("BPOS_ERROR_JOURNAL_EMPTY");
                case 1025: //Journal Log is Broken
                    throw new Exception("BPOS_ERROR_JOURNAL_BROKEN");
                case 1026: //Record not found in journal
                    throw new Exception("BPOS_ERROR_REC_NOT_FOUND");
                case 1027: //Encoding/decoding error
                    throw new Exception("BPOS_ERROR_CRYPTO");
                case 1028: //Prococol data format error
                    throw new Exception("BPOS_ERROR_PROTO");
                case 1029: //Receipt number was not entered
                    throw new Exception("BPOS_ERROR_SLIP_NUM");
                case 1030: //Application is not licensed
                    throw new Exception("BPOS_ERROR_LICENSE");
                case 1031: //Application was not selected
                    throw new Exception("BPOS_ERROR_SELECT_AID");
                case 1032: //Application configuration error
                    throw new Exception("BPOS_ERROR_WRONG_AID");
                case 1033: //Stored Value Error. Faulty EMV card
                    throw new Exception("BPOS_ERROR_APDU_CMD");
                case 1034: //Program Error
                    throw new Exception("BPOS_ERROR_SCENARIO_PROTOCOL");
                case 1035: //Purchase Paid - Cash Declined
                    throw new Exception("BPOS_ERROR_PURCH_OK_CASH_DECL");                
                case 1036: //PayPal PayWithCashBack required.
                    throw new Exception("BPOS_ERROR_CARD_SUPPORTS_PWCB");  
                case 1037: //Operation is forbidden.
                    throw new Exception("BPOS_ERROR_OPER_FORBIDDEN");                
                case 1038: //Operation is not but supported by the bank service.
                    throw new Exception("BPOS_ERROR_NOT_SUPPORTED");                
                case 1039: //Plugin invocation error.
                    throw new Exception("BPOS_ERROR_SCENARIO_CALL_PLUGIN");                
                case 1040: //Transaction is aborted by ECR command.
                    throw new Exception("BPOS_ERROR_ABORT_BY_ECR");                
            }

        }

        /// <summary>
        /// Maps a host response code string to a JalvaNiaException whose text LoginLanguage looks
        /// up by key. Unlisted codes starting with "9" share key 7721 with the 888 and 9xx group,
        /// and any other unlisted code returns without throwing. Example: "950" throws the 7721
        /// text, while "300" returns.
        /// </summary>
        private void HandleResponseCode(string code)
        {
            switch (code)
            {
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
                    // This large group of codes shares a single message key.
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7715"));
                case "101":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7716"));
                case "104":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7717"));
                case "106":
                case "206":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7718"));
                case "115":
                case "204":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7719"));
                case "117":
                case "127":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7720"));
                case "119":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7719"));
                case "121":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7710"));
                case "123":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7710"));
                case "201":
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7716"));
                case "501":
                    // The only code here that throws a plain Exception with fixed English text
                    // instead of a localised JalvaNiaException.
                    throw (new System.Exception("RECONCILIATION UNSUCCESSFUL"));                    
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
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7721"));
                // A null code reaches StartsWith here and raises NullReferenceException.
                default:                    
                    if (code.StartsWith("9"))
                    {
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("7721"));
                    }
                    break;
            }
        }
        #endregion
    }
}
