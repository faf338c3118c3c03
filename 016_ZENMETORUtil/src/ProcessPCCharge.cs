/*
 * Wraps the PSCharge ChargeClass and BatchClass so the program can run one card transaction or one
 * batch settlement. The constructor copies a VANINFO into both objects and picks which one will be
 * used, based on the transaction type. ProcessCardTran then sends the prepared request, maps the
 * text result to 0 or -1 with ResultParse, and stores the auth code, reference number and error
 * text for the three getters. ProcessCharge and ProcessBatch send the same prepared objects but
 * also write the full response to the console. SettleResponse and PCChargeAuthInfo are plain
 * property holders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PSCharge;
namespace ZENMETOR.Util{
	/// <summary>
	/// Build one instance per transaction: the constructor fixes the action, and the Process
	/// methods read back the results of that action.
	/// </summary>
	public class ProcessPCCharge{
		/// <summary>
		/// Request object for every non-settlement action; its getters also hold the response after
		/// Send.
		/// </summary>
		private ChargeClass cre = new ChargeClass();
		private BatchClass bat = new BatchClass();
		/// <summary>
		/// Error text from the last Process call; it is empty after a success.
		/// </summary>
		private string m_lasterror="";
		/// <summary>
		/// Reference number returned by the last successful transaction (GetTroutD); voids,
		/// post-auths and tip adjustments pass it back in as refNum.
		/// </summary>
		private string m_refno="";
		private string m_refappno="";
		/// <summary>
		/// Set only for Settlement, so that ProcessCardTran sends the batch object instead of the
		/// charge object.
		/// </summary>
		private bool isSettle = false;
        /// <summary>
        /// Connection settings go to both objects whatever the type, so either one can be sent
        /// later. Any exception is rethrown to the caller.
        /// </summary>
        public ProcessPCCharge( VANINFO vi ){


            try
            {
                cre.Path = vi.Path;
                cre.User = vi.User;
                cre.Processor = vi.Processor;
                cre.MerchantNumber = vi.MerchantNumber;
                cre.LastValidDate = vi.LastValidDate;
                cre.TimeOut = vi.TimeOut;

                bat.Path = vi.Path;
                bat.User = vi.User;
                bat.Processor = vi.Processor;
                bat.MerchantNumber = vi.MerchantNumber;
                bat.TimeOut = vi.TimeOut;

                switch (vi.Ttype)
                {
                    case TRANTYPE.Sale:
                    case TRANTYPE.PreAuth:
                        // The inner switch only picks the action code. The card, amount and
                        // customer fields after it are the same for Sale and PreAuth.
                        switch (vi.Ttype)
                        {
                            case TRANTYPE.Sale:
                                this.actionCode = PCCCreditCardActionCode.Sale;
                                cre.Action = (int)actionCode;
                                break;
                            case TRANTYPE.PreAuth:
                                this.actionCode = PCCCreditCardActionCode.PreAuth;
                                cre.Action = (int)actionCode;
                                break;
                        }
                        // Manual entry sends card number and expiry with Manual = 0, and a swipe
                        // sends track 2 data with Manual = 1. Any other CardUse sends no card data
                        // at all.
                        if (vi.CardUse == CardType.Manual)
                        { //input via manual
                            cre.Manual = 0;
                            cre.Card = vi.Cardno;
                            cre.ExpDate = vi.Expdate;
                        }
                        else if (vi.CardUse == CardType.Swipe)
                        { //input via swipe
                            cre.Manual = 1;
                            cre.Track = vi.Track2info;
                        }
                        // Two fixed decimals without grouping, so 12.5 becomes "12.50" and 1234
                        // becomes "1234.00".
                        cre.Amount = String.Format("{0:0.00}", vi.Amount);
                        cre.Member = vi.Name;
                        cre.CVV2 = vi.cvc;
                        cre.Zip = vi.Zipcode;
                        cre.Street = vi.street;
                        cre.Ticket = vi.InvNum;



                        break;
                    case TRANTYPE.Void:
                    case TRANTYPE.VoidPostAuth:
                        switch (vi.Ttype)
                        {
                            case TRANTYPE.Void:
                                this.actionCode = PCCCreditCardActionCode.VoidSale;
                                cre.Action = (int)actionCode;
                                break;
                            case TRANTYPE.VoidPostAuth:
                                this.actionCode = PCCCreditCardActionCode.VoidPostAuth;
                                cre.Action = (int)actionCode;
                                break;
                        }
                        // A void only identifies the earlier transaction by its reference number;
                        // it sends no card or amount.
                        cre.TroutD = vi.refNum;
                        break;

                    case TRANTYPE.Return:
                        this.actionCode = PCCCreditCardActionCode.Credit;
                        cre.Action = (int)actionCode;
                        if (vi.CardUse == CardType.Manual)
                        { //input via manual
                            cre.Manual = 0;
                            cre.Card = vi.Cardno;
                            cre.ExpDate = vi.Expdate;
                        }
                        else if (vi.CardUse == CardType.Swipe)
                        { //input via swipe
                            cre.Manual = 1;
                            cre.Track = vi.Track2info;
                        }
                        cre.Amount = String.Format("{0:0.00}", vi.Amount);
                        cre.Member = vi.Name;
                        cre.CVV2 = vi.cvc;
                        cre.Zip = vi.Zipcode;
                        cre.Street = vi.street;
                        cre.Ticket = vi.InvNum;
                        break;
                    case TRANTYPE.TipAdjustment:
                        this.actionCode = PCCCreditCardActionCode.Gratuity;
                        cre.Action = (int)actionCode;
                        cre.TroutD = vi.refNum;
                        // "N2" uses the current culture's group separator, so 1234.5 becomes
                        // "1,234.50" under a US culture. The sale amounts above have no separator.
                        cre.GratuityAmount = vi.Amount.ToString("N2");
                        break;

                    case TRANTYPE.PostAuth:
                        // A voice-authorized post-auth has no earlier electronic transaction, so
                        // it sends full card data plus the phone-obtained AuthCode.
                        if (vi.VoiceAuth)
                        {
                            if (vi.CardUse == CardType.Manual)
                            { //input via manual
                                cre.Manual = 0;
                                cre.Card = vi.Cardno;
                                cre.ExpDate = vi.Expdate;
                            }
                            else if (vi.CardUse == CardType.Swipe)
                            { //input via swipe
                                cre.Manual = 1;
                                cre.Track = vi.Track2info;
                            }

                            cre.Amount = String.Format("{0:0.00}", vi.Amount);
                            cre.Member = vi.Name;
                            cre.CVV2 = vi.cvc;
                            cre.Zip = vi.Zipcode;
                            cre.Street = vi.street;
                            cre.Ticket = vi.InvNum;
                            cre.Authcode = vi.AuthCode;


                        }
                        else
                        {
                            cre.TroutD = vi.refNum;
                            // Without voice auth, the post-auth refers to the pre-auth by refNum.
                            // The amount is sent only when it is positive, so 0 keeps the amount
                            // from the pre-auth.
                            if (vi.Amount > 0)
                            {
                                cre.Amount = String.Format("{0:0.00}", vi.Amount); //card has wrong amount
                            }
                        }
                        this.actionCode = PCCCreditCardActionCode.PostAuth;
                        cre.Action = (int)this.actionCode; ;
                        break;

                    case TRANTYPE.Settlement:
                        this.actionCode = PCCCreditCardActionCode.Settlement;
                        // Settlement sets its action on the batch object, as a float, and leaves
                        // the charge object without an action.
                        bat.Action = (float)this.actionCode;
                        isSettle = true;
                        break;
                }

                // For the two force modes the card number is set again from VANINFO, after any
                // branch above, including the ones that send only a reference number.
                if (vi.ForceTransaction == ForceType.ForceDuplicate || vi.ForceTransaction == ForceType.EnhancedForce)
                {
                    cre.Card = vi.Cardno;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

		}

        /// <summary>
        /// Set in the constructor. ProcessCardTran uses it to apply the extra ticket check to sales
        /// only.
        /// </summary>
        PCCCreditCardActionCode actionCode;

        /// <summary>
        /// Returns 0 on success, -1 on a declined or failed result, or -10 if an exception occurs
        /// before a result is parsed. Read GetLastError, GetRefno and GetRefAppno afterwards.
        /// </summary>
        public int ProcessCardTran()
        {
            int res = -10; //reserve -10 for our use
            FileType ft = FileType.PCC320;
            try
            {
                if (isSettle)
                {
                    // If PccSysExists returns true, nothing is sent and -1 comes back with a fixed
                    // error text. The finally block below still runs.
                    if (bat.PccSysExists() == true)
                    {
                        m_lasterror = "PC Charge Not Running";
                        return -1;
                    }
                    bat.CommMethod = CommMethod.PC320MOD;
                    bat.XMLTrans = true;
                    bat.Send(ref ft);
                    // Settlement success stores no auth or reference number; failure clears both
                    // and records the result text with the error description.
                    res = ResultParse(bat.GetResult());
                    if (res == 0)
                    {
                        m_lasterror = "";
                    }
                    else
                    {
                        m_lasterror = bat.GetResult() + " - " + bat.GetErrorDesc();
                        m_refno = "";
                        m_refappno = "";
                    }

                    return res;
                }
                else
                {
                    if (cre.PccSysExists() == true)
                    {
                        m_lasterror = "PC Charge Not Running";
                        return -1;
                    }

                    cre.XMLTrans = true;
                    cre.Send(ref ft);
                    // The raw result string is parsed before the per-action checks, so the ticket
                    // check below can still turn an approved sale into -1.
                    res = ResultParse(cre.GetResult());

                    switch (actionCode)
                    {
                        case PCCCreditCardActionCode.Sale:

                            if (res == 0)
                            {
                                // Compares the ticket sent with the ticket in the response. A
                                // mismatch on an approved sale is treated as failure and shows a
                                // modal message box, which is disposed even if ShowDialog throws.
                                if (cre.Ticket != null && cre.Ticket != cre.GetTicket())
                                {
                                    res = -1;

                                    F_BAS_MESSAGE msg = new F_BAS_MESSAGE("Critical Error",
                                        "Please check all pos settings and PCCharge settting. \nIf they are not set propertly, you will lose the creditcard transactions. \nDalvaVik is not responsible for such consequence."
                                        );
                                    try
                                    {
                                        msg.ShowDialog();
                                    }
                                    finally
                                    {
                                        if (msg != null)
                                            ((IDisposable)msg).Dispose();
                                    }
                                }
                            }
                            break;
                    }

                    // Only on success are the auth code and reference number kept for the caller.
                    // On failure the error is the result text plus the auth field.
                    if (res == 0)
                    {
                        m_refappno = cre.GetAuth();
                        m_refno = cre.GetTroutD();
                        m_lasterror = "";
                    }
                    else
                    {
                        m_lasterror = cre.GetResult() + " - " + cre.GetAuth();

                        // The response reference number is appended in parentheses only when it is
                        // non-empty.
                        if (cre.GetRefNumber() != string.Empty)
                            m_lasterror += " (" + cre.GetRefNumber() + ")";

                        m_refappno = "";
                    }

                    return res;
                }
            }
            catch
            {
                return res;
            }
            finally
            {
                // Runs on every exit, including the early -1 returns and exceptions, and clears
                // the user files of both objects whether or not each was sent.
                bat.DeleteUserFiles();
                cre.DeleteUserFiles();
            }
 
        }

        /// <summary>
        /// Sends the charge object without the running check or settlement branch of
        /// ProcessCardTran, and writes every response field to the console before parsing. It
        /// clears the three stored strings first, so a failure leaves them empty apart from the
        /// error.
        /// </summary>
        public int ProcessCharge(){
			m_lasterror="";
			m_refno = "";
			m_refappno="";
			int res = -10; //reserve -10 for our use
			string tlog;
			FileType ft = FileType.PCC320;


			cre.XMLTrans = true;
			cre.Send(ref ft);				
			// GetResult may be null; the ?? keeps the log line from starting with nothing.
			// ResultParse still receives the raw value.
			tlog = cre.GetResult() ?? "";
			tlog = tlog +"\n Error Code: "+cre.GetErrorCode();
			tlog = tlog + "\n Error Desc: "+cre.GetErrorDesc();
			tlog = tlog + "\n TroutD Code: "+cre.GetTroutD();
			tlog = tlog + "\n Auth Code: "+cre.GetAuth();
			tlog = tlog + "\n Response Code: "+cre.GetRespCode();
			tlog = tlog + "\n AVS Code: "+cre.GetAVS();
			tlog = tlog + "\n CVV2 Code: "+cre.GetCVV2();
			tlog = tlog + "\n Captured :"+cre.GetCaptured();
			tlog = tlog + "\n\n";
			Console.Write(tlog);
			

			res = ResultParse(cre.GetResult());
			if (res == 0){
				m_refappno = cre.GetAuth();
				m_refno = cre.GetTroutD();
				m_lasterror = "";
			}
			else{
				m_lasterror = cre.GetResult() + " - "  + cre.GetAuth();
				m_refno = "";
				m_refappno = "";
			}

			return res;
		}
		/// <summary>
		/// Sends the batch object the way ProcessCharge sends the charge object, logging status,
		/// batch number, item count and balance. No auth or reference number is stored, even on
		/// success.
		/// </summary>
		public int ProcessBatch(){
			m_lasterror="";
			m_refno = "";
			m_refappno="";
			int res = -10; //reserve -10 for our use
			string tlog;
			FileType ft = FileType.PCC320;

			bat.XMLTrans = true;
			bat.Send(ref ft);				
			tlog = bat.GetResult() ?? "";
			tlog = tlog +"\n Status: "+bat.GetStatus();
			tlog = tlog +"\n Error Code: "+bat.GetErrorCode();
			tlog = tlog + "\n Error Desc: "+bat.GetErrorDesc();
			tlog = tlog + "\n Batch Number: "+bat.GetBatchNumber();
			tlog = tlog + "\n Item Count: "+bat.GetItemCount();
			tlog = tlog + "\n Balance: "+bat.GetBalance();
			Console.Write(tlog);

			res = ResultParse(bat.GetResult());

			if (res == 0){
				m_lasterror = "";
			}
			else{
				m_lasterror = bat.GetResult() + " - " + bat.GetErrorDesc();
				m_refno = "";
				m_refappno = "";
			}
			return res;
		}


		/// <summary>
		/// Exact, case-sensitive match against the success words; anything else, including null or
		/// an empty string, maps to -1. For example "APPROVED" gives 0, but "Approved" gives -1.
		/// </summary>
		private  int ResultParse(string _inmsg){
			switch(_inmsg){

				case "CAPTURED":
				case "APPROVED":
				case "PROCESSED":
				case "SALE RECOVERED":
				case "RETURN RECOVERED":
				// These two entries are mixed case, unlike the rest, so they match only in that
				// exact casing.
				case "Closed":
				case "Accepted":
				case "VOIDED":
                case "OPEN TO BUY":
                case "GRATUITY ADDED":
					return 0;
				default:
					return -1;
			}
		}
		/// <summary>
		/// Empty until a successful transaction through ProcessCardTran or ProcessCharge.
		/// </summary>
		public string GetRefno(){
			return m_refno;
		}
		public string GetRefAppno(){
			return m_refappno;
		}
		public string GetLastError(){
			return m_lasterror;
		}

    }

    /// <summary>
    /// Holds a numeric result and its error message as two independent read/write properties, with
    /// no checks.
    /// </summary>
    public class SettleResponse
    {
        private int _result;
        private string _errMsg;

        public int Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string ErrorMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }
    }

    /// <summary>
    /// Groups the details of one authorized transaction, such as reference number, auth code,
    /// masked card and amount. Every value is set through the constructor and can be changed
    /// afterwards.
    /// </summary>
    public class PCChargeAuthInfo {
        private string _troutD;
        private string _authCode;
        private string _maskedCardNumber;

        private string _cardIssuer;
        private PCCCreditCardActionCode _transType;
        private decimal _amount;
        private string _cardMember;
        private bool _swiped = true;
  

        #region Public Properties


        public bool Swiped {
            get { return _swiped; }
            set { _swiped = value; }
        }

        public string TroutD {
            get { return _troutD; }
            set { _troutD = value; }
        }

        public string AuthCode {
            get { return _authCode; }
            set { _authCode = value; }
        }

        public string MaskedCardNumber {
            get { return _maskedCardNumber; }
            set { _maskedCardNumber = value; }
        }

        public string CardIssuer {
            get { return _cardIssuer; }
            set { _cardIssuer = value; }
        }

        public PCCCreditCardActionCode TransType {
            get { return _transType; }
            set { _transType = value; }
        }

        public decimal Amount {
            get { return _amount; }
            set { _amount = value; }
        }

        public string CardMember {
            get { return _cardMember; }
            set { _cardMember = value; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Stores each argument unchanged in its field, with no validation; the swiped argument
        /// replaces the field's default of true.
        /// </summary>
        public PCChargeAuthInfo( string troutD, string authcode, 
            string maskedCardNumber, decimal amount, PCCCreditCardActionCode transType, string cardIssuer, string cardMember, bool swiped) {
                _troutD = troutD;
                _authCode = authcode;
                _maskedCardNumber = maskedCardNumber;
                _amount = amount;
                _transType = transType;
                _cardIssuer = cardIssuer;
                _cardMember = cardMember;
                _swiped = swiped;
        }
        #endregion
    }
}
