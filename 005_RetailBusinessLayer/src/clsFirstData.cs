/*
 * Builds a card-transaction request as XML from order, card-track and merchant data, sends it, and
 * keeps re-sending a reversal on a timer when the send looks like a timeout. PrepareRequestData
 * must run first. It fills the shared requestData object and xmlSerializedTransReq, and
 * ProcessCard then posts that XML through HttpPostHandler. If ProcessCard sees one of a set of
 * return codes, a null reply or response code 911, it turns the same request into a timeout
 * reversal and starts a one-shot 35-second timer. ProcessTimeoutReversal_Elapsed resends that
 * reversal with a fresh STAN on each tick, for at most three tries, until a 000 reply arrives;
 * StopTimer then clears the state.
 */
using PrinoLix.FirstData;
using PrinoLix.App_Code;
using System;
using System.Timers;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Keep one instance per transaction, because requestData, both XML properties and the timer
    /// state are instance fields shared by the public calls and the timer handler.
    /// </summary>
    public class clsFirstData
    {
        #region Fields

        /// <summary>
        /// Request built by the last PrepareRequestData call. ProcessCard sends it and, on a
        /// timeout, reuses the same object as the reversal.
        /// </summary>
        private RequestData requestData;
        /// <summary>
        /// Reversal request resent by the timer handler. ProcessCard sets it to requestData itself,
        /// and StopTimer sets it to null.
        /// </summary>
        private RequestData cardInfoTimeout = new RequestData();
        /// <summary>
        /// Fires 35000 ms (35 seconds) after each Start, which is the wait before every reversal
        /// try.
        /// </summary>
        private Timer _timer = new Timer(35000);
        /// <summary>
        /// Number of the next reversal try, starting at 1. The handler gives up once this passes 3.
        /// </summary>
        private int TimeoutCount = 1;

        #endregion

        /// <summary>
        /// Request XML from PrepareRequestData, read by ProcessCard. The timer handler overwrites
        /// it with each reversal request.
        /// </summary>
        public string xmlSerializedTransReq { get; set; }
        /// <summary>
        /// Only the timer handler writes this property. Inside ProcessCard, the out parameter of
        /// the same name hides it.
        /// </summary>
        public string xmlSerializedTransResp { get; set; }

        /// <summary>
        /// Picks the fields by TranType, compared in lower case, fills a new requestData and
        /// returns its XML, which is also stored in xmlSerializedTransReq. For a TranType outside
        /// the listed cases no branch runs, so the method returns whatever xmlSerializedTransReq
        /// already held, which is null on a new instance.
        /// </summary>
        public string PrepareRequestData(CardInfo _CardInfo, PrinoLix.App_Code.CardTrack cardTrackData, CardCompanyInfo _CardCompanyInfo)
        {
            requestData = new RequestData();
            // Merchant, terminal and routing identifiers are copied unchanged from
            // _CardCompanyInfo before the switch, so every transaction type carries them.
            requestData.ProjectID = _CardCompanyInfo.ProjectID;
            requestData.MerchantID = _CardCompanyInfo.MerchantID;
            requestData.TerminalID = _CardCompanyInfo.TerminalID;
            requestData.GroupID = _CardCompanyInfo.GroupID;
            requestData.DatawireID = _CardCompanyInfo.DatawireID;
            requestData.DatawireURL = _CardCompanyInfo.DatawireURL;

            requestData.VisaBID = _CardCompanyInfo.VisaBID;
            requestData.VisaAUAR = _CardCompanyInfo.VisaAUAR;

            // Product name and version of the running Windows Forms application. Every case also
            // passes them to GetClientRef.
            requestData.AppName = System.Windows.Forms.Application.ProductName;
            requestData.AppVersionNum = System.Windows.Forms.Application.ProductVersion;

            requestData.MerchCatCode = "5812";

            switch (_CardInfo.TranType.ToLower())
            {
                // Authorization, refund and balance inquiry share one path that reads card and
                // track data from the current swipe or key entry. Only the order number and the
                // amount differ between them.
                case "authorization":
                case "refund":
                case "balanceinquiry":      
                    requestData.TenderType = _CardInfo.TenderType;
                    requestData.TranType = _CardInfo.TranType;

                    if (_CardInfo.TranType.ToLower() == "authorization")
                    {
                        requestData.OrderNum = _CardInfo.OrderNo;
                    }
                    else if ((_CardInfo.TranType.ToLower() == "refund") || (_CardInfo.TranType.ToLower() == "balanceinquiry"))
                    {
                        // Refunds and balance inquiries get a time-based order number of eight
                        // digits: month, day, hour and minute from the local clock.
                        string TranCode = "";
                        DateTime currentTime = DateTime.Now;
                        TranCode = String.Format("{0:MMddHHmm}", currentTime);
                        requestData.OrderNum = TranCode;
                    }

                    // LocalDateTime uses local time and TrnmsnDateTime uses UTC, both as 14 digits
                    // in yyyyMMddHHmmss form.
                    requestData.LocalDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                    requestData.TrnmsnDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.UtcNow);

                    // Reads the last stored STAN, takes the next one and writes it back before
                    // anything is sent. This way the following request, including any timeout
                    // reversal, draws a new number.
                    STANManager stanManager = new STANManager();
                    STANData d = stanManager.DeserializeSTAN();
                    string stanStr = stanManager.GetNextSTAN(d.STAN);
                    requestData.STAN = stanStr;
       
                    stanManager.SerializeSTAN(stanStr);

                    string pos_entry_mode = "";


                    // POS entry mode is two digits from the entry method plus one from the tender.
                    // Swiped debit gives "901" and keyed credit gives "010". The test ignores
                    // case, and any EntryMethod other than swiped counts as keyed.
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        pos_entry_mode = "90";
                    }
                    else
                    {
                        pos_entry_mode = "01";
                    }

                    if (requestData.TenderType.ToLower() == "debit")
                        pos_entry_mode = pos_entry_mode + "1";
                    else
                        pos_entry_mode = pos_entry_mode + "0";

                    requestData.POSEntryMode = pos_entry_mode;

                    // The condition code follows the same swiped-or-not test: "00" when swiped,
                    // "71" otherwise.
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        requestData.POSCondCode = "00";
                    }
                    else
                    {
                        requestData.POSCondCode = "71";
                    }

                    // Terminal category and capability codes get the same fixed values in every
                    // case of the switch.
                    requestData.TermCatCode = "01";
                    requestData.TermEntryCapablt = "03";

                    requestData.Amount = _CardInfo.PurchaseAmt;
                    string actualAmount = Convert.ToString(Convert.ToDouble(requestData.Amount) * 100);
                    requestData.Amount = actualAmount;


                    // Balance inquiries replace the computed amount with "000". PurchaseAmt must
                    // still parse, because the conversion above runs first.
                    if (_CardInfo.TranType.ToLower() == "balanceinquiry")
                        requestData.Amount = "000";

   

                    requestData.TxnCrncy = "840";
                    requestData.TermLocInd = "0";
                    requestData.CardCaptCap = "1";
                    requestData.PartAuthrztnApprvlCapablt = "1";
                    // For swiped cards the first and last characters of each track are dropped, so
                    // a 40-character Track1Data becomes 38 characters. Each track needs at least
                    // two characters or Substring throws. Keyed entries send no track data.
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        requestData.Track1Data = cardTrackData.Track1Data.Substring(1, cardTrackData.Track1Data.Length - 2);
                        requestData.Track2Data = cardTrackData.Track2Data.Substring(1, cardTrackData.Track2Data.Length - 2);
                    }

                    requestData.CardNumber = _CardInfo.CardNo;

                    // An empty or null ExpirationDate leaves ExpDate unset. A three-digit value
                    // gets a leading zero. Then the last two digits go before the first two,
                    // behind "20": "2512" becomes "201225" and "512" becomes "201205".
                    string ExpDate = "";
                    ExpDate = _CardInfo.ExpirationDate;
                    if (!String.IsNullOrEmpty(ExpDate))
                    {
                        if (ExpDate.Length == 3)
                        {
                            ExpDate = "0" + ExpDate;
                        }

                        string Month = ExpDate.Substring(2);
                        string Year = ExpDate.Substring(0, 2);
                        requestData.ExpDate = "20" + Month + Year;
                    }

                    // Card type comes from the track PAN here, while CardNumber above comes from
                    // _CardInfo.CardNo.
                    requestData.CardType = CardType.GetCardType(cardTrackData.PAN);

                    //****To Set ACI For VISA Card****
                    if (requestData.CardType.ToUpper() == "VISA" && requestData.TranType == "Authorization")
                    {
                        // Only Visa authorizations set ACI. Unlike the lower-cased switch,
                        // TranType is compared with exact case here, so it must read
                        // "Authorization".
                        requestData.ACI = "Y";
                    }

                    requestData.EntryMethod = cardTrackData.EntryMethod;

                    // ClientRef is built from the local time as HHmmss plus the application name
                    // and version. It is assigned before CreditSaleRequest is created from
                    // requestData.
                    requestData.ClientRef = CreditSaleRequest.GetClientRef(String.Format("{0:HHmmss}", DateTime.Now), requestData.AppName, requestData.AppVersionNum);
                    CreditSaleRequest creditSaleRequest = new CreditSaleRequest(requestData);

                    xmlSerializedTransReq = creditSaleRequest.GetXMLData();

                    break;
                // A completion finishes an earlier authorization. Most fields come from the stored
                // _CardInfo of that authorization rather than from track data, the tender is fixed
                // at Credit, and EntryMethod is fixed at Keyed.
                case "completion":
                    requestData.TranType = _CardInfo.TranType;
                    requestData.TenderType = "Credit";
                    requestData.CardLevelResult = _CardInfo.CARD_LEVEL_RESULT.Trim();

                    requestData.LocalDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                    requestData.TrnmsnDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.UtcNow);

                    STANManager stanManager1 = new STANManager();
                    STANData stanData1 = stanManager1.DeserializeSTAN();
                     stanStr = stanManager1.GetNextSTAN(stanData1.STAN);
                    requestData.STAN = stanStr;

                    stanManager1.SerializeSTAN(stanStr);

                    requestData.OrderNum = _CardInfo.OrderNo.Trim();
                     
                    requestData.MerchCatCode = "5812";
                    // The POS entry mode is the value stored from the original authorization, not
                    // recomputed from the swipe.
                    requestData.POSEntryMode = _CardInfo.POS_ENTRY_MODE.Trim();
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        requestData.POSCondCode = "00";
                    }
                    else
                    {
                        requestData.POSCondCode = "71";
                    }
                    requestData.TermCatCode = "01";
                    requestData.TermEntryCapablt = "03";

                    // Amount is the approved amount plus gratuity in cents, and AddAmt is the
                    // approved amount alone. Approved "20.00" with gratuity "3.00" gives Amount
                    // "2300" and AddAmt "2000". Both strings must parse, so an empty Gratuity
                    // throws.
                    string completionAmount = Convert.ToString((Convert.ToDouble(_CardInfo.ApprovedAmt.Trim()) + Convert.ToDouble(_CardInfo.Gratuity.Trim())) * 100);
                    requestData.Amount = completionAmount;
                    requestData.AddAmt = (Convert.ToDouble(_CardInfo.ApprovedAmt.Trim()) * 100).ToString();
                    requestData.TxnCrncy = "840";
                    requestData.TermLocInd = "0";
                    requestData.CardCaptCap = "1";
                    requestData.PartAuthrztnApprvlCapablt = "1";
                    string cardTrackDataL1L2 = string.Empty;

                    requestData.CardNumber = _CardInfo.CardNo;
                    
                    string ExpDate1 = "";
                    ExpDate1 = _CardInfo.ExpirationDate;
                    if (!String.IsNullOrEmpty(ExpDate1))
                    {
                        if (ExpDate1.Length == 3)
                        {
                            ExpDate1 = "0" + ExpDate1;
                        }

                        string Month = ExpDate1.Substring(2);
                        string Year = ExpDate1.Substring(0, 2);
                        requestData.ExpDate = "20" + Month + Year;
                    }

                    // Card type is the stored issuer name. The brand checks below compare it with
                    // exact case, except the Visa check, which upper-cases it.
                    requestData.CardType = _CardInfo.CardIssuer;

                    //****To Set ACI For VISA Card****
                    if (requestData.CardType.ToUpper() == "VISA")
                    {
                        // Visa completions resend the ACI stored from the authorization.
                        requestData.ACI = _CardInfo.ACI.Trim();
                    }

                    requestData.EntryMethod = "Keyed";
                    requestData.AddAmtType = "FirstAuthAmt";
                    requestData.AddAmtType2 = "TotalAuthAmt";

                    // The Orig fields echo the original authorization's code, times, STAN,
                    // response code, reference and transaction id. Each is read from _CardInfo and
                    // trimmed, so none of them may be null.
                    requestData.OrigAuthID = _CardInfo.AuthCode.Trim();
                    requestData.OrigLocalDateTime = _CardInfo.LOCAL_DATETIME.Trim();
                    requestData.OrigTranDateTime = _CardInfo.TRNMSN_DATETIME.Trim();

                    requestData.OrigSTAN = _CardInfo.STAN.Trim();
                    requestData.OrigRespCode = _CardInfo.RESP_CODE.Trim();
                    requestData.OrigRefNum = _CardInfo.RefNO.Trim();
                    requestData.OrigTransID = _CardInfo.TRANS_ID.Trim();

                    //****Added 4 New Parameters For Discover Card****
                    //------START------
                    if ((requestData.CardType == "Discover") || (requestData.CardType == "Diners") || (requestData.CardType == "JCB"))
                    {
                        // Discover, Diners and JCB map stored columns into the Disc fields.
                        // RecordNO feeds DiscProcCode and TRANS_ID feeds DiscPOSEntry, the same
                        // two columns that feed the Amex and MasterCard fields below.
                        requestData.DiscProcCode = _CardInfo.RecordNO.Trim();
                        requestData.DiscPOSEntry = _CardInfo.TRANS_ID.Trim();
                        requestData.DiscRespCode = _CardInfo.DISC_RESPCODE.Trim();
                        requestData.DiscPOSData = _CardInfo.DISC_POSDATA.Trim();
                        requestData.DiscTransQualifier = _CardInfo.DISC_TRANS_QUALIFIER.Trim();
                        requestData.DiscNRID = _CardInfo.DISC_NRID.Trim();

                    }
                    //--------END--------

                    //****Added 2 New Parameters For Amex Card****
                    //------START------
                    if (requestData.CardType == "Amex")
                    {
                        requestData.AmExPOSData = _CardInfo.RecordNO.Trim();
                        requestData.AmExTranID = _CardInfo.TRANS_ID.Trim();
                    }
                    //--------END--------

                    //****Added 1 New Parameters For MasterCard Card****
                    //------START------
                    if (requestData.CardType == "MasterCard")
                    {
                        requestData.BanknetData = _CardInfo.RecordNO.Trim();
                    }
                    //--------END--------

                    CreditSaleRequest creditSaleRequestC = new CreditSaleRequest(requestData);
                    // Completions are serialized with CreditSaleRequest, the same builder used for
                    // authorizations.
                    xmlSerializedTransReq = creditSaleRequestC.GetXMLData();

                    requestData.ClientRef = CreditSaleRequest.GetClientRef(String.Format("{0:HHmmss}", DateTime.Now), requestData.AppName, requestData.AppVersionNum);
                   
                    break;
                // Voiding an authorization is sent as an Authorization with ReversalInd set to
                // Void and is serialized with CreditReversalRequest. The card, times and Orig
                // fields come from the stored record, as in a completion.
                case "authorizationvoid":
                    requestData.TenderType = "Credit";
                    requestData.TranType = "Authorization";
                    requestData.ReversalInd = "Void";
                    requestData.CardLevelResult = _CardInfo.CARD_LEVEL_RESULT.Trim();

                    requestData.LocalDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                    requestData.TrnmsnDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.UtcNow);

                    STANManager stanManager2 = new STANManager();
                    STANData d2 = stanManager2.DeserializeSTAN();
                    stanStr = stanManager2.GetNextSTAN(d2.STAN);
                    requestData.STAN = stanStr;

                    stanManager2.SerializeSTAN(stanStr);

                    requestData.MerchCatCode = "5812";
                    requestData.POSEntryMode = _CardInfo.POS_ENTRY_MODE.Trim();
                    if (requestData.POSEntryMode.ToLower() == "swiped")
                    {
                        requestData.POSCondCode = "00";
                    }
                    else
                    {
                        requestData.POSCondCode = "71";
                    }
                    requestData.TermCatCode = "01";
                    requestData.TermEntryCapablt = "03";

                    // ApprovedAmt is scaled to cents as in the other cases, so "15.00" is sent as
                    // "1500".
                    string authVoidAmount = Convert.ToString(Convert.ToDouble(_CardInfo.ApprovedAmt.Trim()) * 100);
                    requestData.Amount = authVoidAmount;
                    requestData.TxnCrncy = "840";
                    requestData.TermLocInd = "0";
                    requestData.CardCaptCap = "1";
                    string cardTrackDataL1L2AuthVoid = string.Empty;

                    requestData.CardNumber = _CardInfo.CardNo;
                   
                    string ExpDate2 = "";
                    ExpDate2 = _CardInfo.ExpirationDate;
                    if (!String.IsNullOrEmpty(ExpDate2))
                    {
                        if (ExpDate2.Length == 3)
                        {
                            ExpDate2 = "0" + ExpDate2;
                        }

                        string Month = ExpDate2.Substring(2);
                        string Year = ExpDate2.Substring(0, 2);
                        requestData.ExpDate = "20" + Month + Year;
                    }

                    requestData.PartAuthrztnApprvlCapablt = "1";
                    requestData.CardType = _CardInfo.CardIssuer.Trim();
                    //****To Set ACI For VISA Card****
                    if (requestData.CardType.ToUpper() == "VISA")
                    {
                        requestData.ACI = _CardInfo.ACI.Trim();
                    }

                    requestData.AddAmtType = "TotalAuthAmt";

                    requestData.OrigAuthID = _CardInfo.AuthCode.Trim();
                    requestData.OrigLocalDateTime = _CardInfo.LOCAL_DATETIME.Trim();
                    requestData.OrigTranDateTime = _CardInfo.TRNMSN_DATETIME.Trim();
                    requestData.OrigSTAN = _CardInfo.STAN.Trim();
                    requestData.OrigRespCode = _CardInfo.RESP_CODE.Trim();
                    requestData.OrigRefNum = _CardInfo.RefNO.Trim();
                    requestData.OrigTransID = _CardInfo.TRANS_ID.Trim();

                    //****Added 4 New Parameters For Discover Card****
                    //------START------
                    if ((requestData.CardType == "Discover") || (requestData.CardType == "Diners") || (requestData.CardType == "JCB"))
                    {
                        requestData.DiscProcCode = _CardInfo.RecordNO.Trim();
                        requestData.DiscPOSEntry = _CardInfo.TRANS_ID.Trim();
                        requestData.DiscRespCode = _CardInfo.DISC_RESPCODE.Trim();
                        requestData.DiscPOSData = _CardInfo.DISC_POSDATA.Trim();
                        requestData.DiscTransQualifier = _CardInfo.DISC_TRANS_QUALIFIER.Trim();
                        requestData.DiscNRID = _CardInfo.DISC_NRID.Trim();

                    }
                    //--------END--------

                    //****Added 2 New Parameters For Amex Card****
                    //------START------
                    if (requestData.CardType == "Amex")
                    {
                        requestData.AmExPOSData = _CardInfo.RecordNO.Trim();
                        requestData.AmExTranID = _CardInfo.TRANS_ID.Trim();
                    }
                    //--------END--------

                    //****Added 1 New Parameters For MasterCard Card****
                    //------START------
                    if (requestData.CardType == "MasterCard")
                    {
                        requestData.BanknetData = _CardInfo.RecordNO.Trim();
                    }
                    //--------END--------
                    CreditReversalRequest creditRevReqAV = new CreditReversalRequest(requestData);
                    xmlSerializedTransReq = creditRevReqAV.GetXMLData();

                    requestData.ClientRef = CreditSaleRequest.GetClientRef(String.Format("{0:HHmmss}", DateTime.Now), requestData.AppName, requestData.AppVersionNum);
                    
                    break;
                // This second balance-inquiry path matches balanceinquiry in the shared case, with
                // three differences. CardNumber and card type both come from the track PAN. The
                // amount is fixed at "000" without parsing PurchaseAmt. ExpDate is never set.
                case "balanceinquiry2":
                    requestData.TenderType = _CardInfo.TenderType;
                    requestData.TranType = _CardInfo.TranType;

                    string TranCode1 = "";
                    DateTime currentTime1 = DateTime.Now;
                    TranCode1 = String.Format("{0:MMddHHmm}", currentTime1);
                    requestData.OrderNum = TranCode1;

                    requestData.LocalDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
                    requestData.TrnmsnDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.UtcNow);

                    STANManager stanManager3 = new STANManager();
                    STANData d3 = stanManager3.DeserializeSTAN();
                    stanStr = stanManager3.GetNextSTAN(d3.STAN);
                    requestData.STAN = stanStr;

                    stanManager3.SerializeSTAN(stanStr);

                    // pos_entry_mode and stanStr are the variables declared in the first case. C#
                    // scopes them to the whole switch block, and each is assigned here before use.
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        pos_entry_mode = "90";
                    }
                    else
                    {
                        pos_entry_mode = "01";
                    }

                    if (requestData.TenderType.ToLower() == "debit")
                        pos_entry_mode = pos_entry_mode + "1";
                    else
                        pos_entry_mode = pos_entry_mode + "0";

                    requestData.POSEntryMode = pos_entry_mode;

                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        requestData.POSCondCode = "00";
                    }
                    else
                    {
                        requestData.POSCondCode = "71";
                    }

                    requestData.TermCatCode = "01";
                    requestData.TermEntryCapablt = "03";
                    requestData.Amount = "000";
                    requestData.TxnCrncy = "840";
                    requestData.TermLocInd = "0";
                    requestData.CardCaptCap = "1";
                    requestData.PartAuthrztnApprvlCapablt = "1";
                    if (cardTrackData.EntryMethod.ToLower() == "swiped")
                    {
                        requestData.Track1Data = cardTrackData.Track1Data.Substring(1, cardTrackData.Track1Data.Length - 2);
                        requestData.Track2Data = cardTrackData.Track2Data.Substring(1, cardTrackData.Track2Data.Length - 2);
                    }

                    requestData.CardNumber = cardTrackData.PAN;
                    requestData.CardType = CardType.GetCardType(cardTrackData.PAN);

                    //****To Set ACI For VISA Card****
                    if (requestData.CardType.ToUpper() == "VISA" && requestData.TranType == "Authorization")
                    {
                        requestData.ACI = "Y";
                    }

                    requestData.EntryMethod = cardTrackData.EntryMethod;

                    requestData.ClientRef = CreditSaleRequest.GetClientRef(String.Format("{0:HHmmss}", DateTime.Now), requestData.AppName, requestData.AppVersionNum);
                    CreditSaleRequest creditSaleRequestBALinq = new CreditSaleRequest(requestData);
                    xmlSerializedTransReq = creditSaleRequestBALinq.GetXMLData();

                    break;
            }
        
            return xmlSerializedTransReq;
            
        }

        /// <summary>
        /// Posts the XML from PrepareRequestData, so that call must come first, and returns the
        /// parsed reply. The out parameter receives the raw response text. Any exception is caught,
        /// and the ResponseData built so far is returned, possibly without ReturnCode and
        /// StatusCode.
        /// </summary>
        public ResponseData ProcessCard(out string xmlSerializedTransResp)
        {
            ResponseData responseData = new ResponseData();
            xmlSerializedTransResp = String.Empty;
 
            try
            {               
                string validConnetion = "";
                string returnCode = "";
                HttpPostHandler httpPostHandler = new HttpPostHandler();
                // SendMessage reports the connection status and a return code through out
                // parameters, and both are checked below.
                xmlSerializedTransResp = httpPostHandler.SendMessage(xmlSerializedTransReq, requestData, out validConnetion, out returnCode);
                         
                // Any of these return codes, or a null reply, is treated as a timeout. The request
                // becomes a reversal, the timer starts, and the reply is not parsed.
                if (returnCode == "203" || returnCode == "204" || returnCode == "205" || returnCode == "206" || returnCode == "405" || returnCode == "505" || returnCode == "008" || xmlSerializedTransResp == null)
                {
                    TimeoutCount = 1;
                    // cardInfoTimeout and requestData become the same object, so the reversal
                    // fields below are written onto requestData too. The Orig values are copied
                    // from the current times and STAN here, before the timer handler replaces
                    // LocalDateTime, TrnmsnDateTime and STAN with new ones.
                    cardInfoTimeout = requestData;
                    cardInfoTimeout.ReversalInd = "Timeout";
                    cardInfoTimeout.AddAmtType = "TotalAuthAmt";
                    cardInfoTimeout.OrigLocalDateTime = requestData.LocalDateTime;
                    cardInfoTimeout.OrigTranDateTime = requestData.TrnmsnDateTime;
                    cardInfoTimeout.OrigRespCode = "000";
                    cardInfoTimeout.OrigRefNum = requestData.OrderNum;
                    cardInfoTimeout.PartAuthrztnApprvlCapablt = "1";
                    cardInfoTimeout.AppName = requestData.AppName;
                    cardInfoTimeout.AppVersionNum = requestData.AppVersionNum;
                    cardInfoTimeout.OrigSTAN = requestData.STAN;
                    // Removes the handler before adding it, so each tick calls it only once.
                    _timer.Elapsed -= new ElapsedEventHandler(ProcessTimeoutReversal_Elapsed);
                    _timer.Elapsed += new ElapsedEventHandler(ProcessTimeoutReversal_Elapsed);
                    _timer.Enabled = true;
                    // With AutoReset false the timer fires once per Start. The handler starts it
                    // again after a failed try.
                    _timer.AutoReset = false;
                    _timer.Start();
                }
                else if (validConnetion.ToUpper() == "OK")
                {
                    System.Data.DataSet dsRequest = new System.Data.DataSet();
                    System.IO.TextReader tXMLReader = new System.IO.StringReader(xmlSerializedTransResp);
                    System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(tXMLReader);
                    // With XmlResolver set to null, the reader resolves no external references
                    // while DataSet.ReadXml loads the reply.
                    xmlReader.XmlResolver = null;
                    dsRequest.ReadXml(xmlReader);

                    // Response code 911 in the first RespGrp row starts the same reversal as a
                    // timeout code. A reply with no RespGrp table throws here and ends in the
                    // catch.
                    if (dsRequest.Tables["RespGrp"].Rows[0]["RespCode"].ToString() == "911")
                    {
                        TimeoutCount = 1;
                        cardInfoTimeout = requestData;
                        cardInfoTimeout.ReversalInd = "Timeout";
                        cardInfoTimeout.AddAmtType = "TotalAuthAmt";
                        cardInfoTimeout.OrigLocalDateTime = requestData.LocalDateTime;
                        cardInfoTimeout.OrigTranDateTime = requestData.TrnmsnDateTime;
                        cardInfoTimeout.OrigRespCode = "000";
                        cardInfoTimeout.OrigRefNum = requestData.OrderNum;
                        cardInfoTimeout.PartAuthrztnApprvlCapablt = "1";
                        cardInfoTimeout.AppName = requestData.AppName;
                        cardInfoTimeout.AppVersionNum = requestData.AppVersionNum;
                        cardInfoTimeout.OrigSTAN = requestData.STAN;
                        _timer.Elapsed -= new ElapsedEventHandler(ProcessTimeoutReversal_Elapsed);
                        _timer.Elapsed += new ElapsedEventHandler(ProcessTimeoutReversal_Elapsed);
                        _timer.Enabled = true;
                        _timer.AutoReset = false;
                        _timer.Start();
                    }
                    else
                    {
                        // Any other code is handed to ParsingXML together with the request, which
                        // builds the returned fields.
                        responseData = ParsingXML.ParseXMLResponseData(requestData, xmlSerializedTransResp);
                    }
                    tXMLReader.Close();
                    xmlReader.Close();
                    dsRequest.Clear();
                }

                // The codes are copied onto the result on every path that reaches this line,
                // including both reversal paths.
                responseData.ReturnCode = returnCode;
                responseData.StatusCode = validConnetion;
                
            }
            catch (Exception)
            {
            }

            return responseData;
        }

        /// <summary>
        /// Runs on each timer tick on a thread-pool thread, since the timer has no synchronizing
        /// object. Tries 1 to 3 each send one reversal of cardInfoTimeout. The tick that finds
        /// TimeoutCount at 4 stops the timer without sending, so at most three reversals go out,
        /// about 35 seconds apart.
        /// </summary>
        private void ProcessTimeoutReversal_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (TimeoutCount > 3)
            {
                StopTimer();
                return;
            }
            string timeoutStatusCode = "";
            string timeOutReturnCode = "";
            // Each reversal try takes a new STAN and new times, while the Orig fields keep the
            // values of the first request.
            STANManager stanManager = new STANManager();
            STANData stanData = stanManager.DeserializeSTAN();
            string stanStr = stanManager.GetNextSTAN(stanData.STAN);
            cardInfoTimeout.STAN = stanStr;
            stanManager.SerializeSTAN(stanStr);

            cardInfoTimeout.LocalDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
            cardInfoTimeout.TrnmsnDateTime = String.Format("{0:yyyyMMddHHmmss}", DateTime.UtcNow);

            CreditReversalRequest creditVoidRequest = new CreditReversalRequest(cardInfoTimeout);
            // Replaces the shared xmlSerializedTransReq property, and below the response property,
            // with the reversal's XML.
            xmlSerializedTransReq = creditVoidRequest.GetXMLData();
            cardInfoTimeout.ClientRef = CreditSaleRequest.GetClientRef(String.Format("{0:HHmmss}", DateTime.Now), cardInfoTimeout.AppName, cardInfoTimeout.AppVersionNum);
            HttpPostHandler httpPostHandler = new HttpPostHandler();

            xmlSerializedTransResp = httpPostHandler.SendMessage(xmlSerializedTransReq, cardInfoTimeout, out timeoutStatusCode, out timeOutReturnCode);

            // A try counts as done only when none of the timeout codes came back, the reply is not
            // null, the status is OK in any letter case, and the first RespGrp row has RespCode
            // "000". Everything else falls through to another try.
            if (timeOutReturnCode != "203" && timeOutReturnCode != "204" && timeOutReturnCode != "205" && timeOutReturnCode != "206" && timeOutReturnCode != "405" && timeOutReturnCode != "505" && timeOutReturnCode != "008" && xmlSerializedTransResp != null && timeoutStatusCode.ToUpper() == "OK")
            {
                System.Data.DataSet dsRequest = new System.Data.DataSet();
                System.IO.TextReader tXMLReader = new System.IO.StringReader(xmlSerializedTransResp);
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(tXMLReader);
                xmlReader.XmlResolver = null;
                dsRequest.ReadXml(xmlReader);

                if (dsRequest.Tables["RespGrp"].Rows[0]["RespCode"].ToString() == "000")
                {
                    StopTimer();
                    return;
                }
            }
            // Raises the count and starts the timer again after a failed try.
            TimeoutCount++;
            _timer.Start();
        }

        /// <summary>
        /// Stops the time which was called earlier.
        /// </summary>
        private void StopTimer()
        {
            _timer.Stop();
            TimeoutCount = 1;
            // Resetting the count to 1 and clearing cardInfoTimeout undo what ProcessCard set when
            // it started the timer.
            cardInfoTimeout = null;
        }
    }
}
