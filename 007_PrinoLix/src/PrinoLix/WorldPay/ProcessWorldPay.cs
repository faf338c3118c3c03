/*
 * Wraps a card processor's SOAP service behind one entry point that runs sales, tip adjustments,
 * voids and returns, and records both sides of each exchange as small XML strings.
 * ProcessTransaction first checks activation, then whether the host app is running with the
 * expected assembly GUID, and only then maps RequestData onto the service's request objects by
 * transaction type. Each processor reply goes through ParseResponseData, which flattens it into
 * ResponseData and a response XML string. Every XML string is built in one StringBuilder field, so
 * each one must be turned into a string before the next is started.
 */
using System;
using System.Text;

using PrinoLix.App_Code;
using PrinoLix.us.worldpay.trans;

namespace PrinoLix.WorldPay
{
    /// <summary>
    /// One instance holds one service binding and one shared builder, and its running-state values
    /// are read once, in the constructor.
    /// </summary>
    public class ProcessWorldPay
    {
        /// <summary>
        /// Generated SOAP proxy; all four transaction types send their requests through this one
        /// object.
        /// </summary>
        private TransactionSOAPBindingImplService bindings;
        /// <summary>
        /// Holds the result of the latest processor call that gets parsed; each handled case
        /// replaces it before calling ParseResponseData. The void inside a tip adjustment uses its
        /// own local result instead.
        /// </summary>
        private ProcessResult processResult;

        /// <summary>
        /// Shared by ProcessTransaction and ParseResponseData. ParseResponseData clears and fills
        /// it, so a case must take the response string it returns before building its own request
        /// XML in the same builder.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Set once by the constructor; ProcessTransaction reads it on every call, so changing it
        /// afterwards changes whether calls go through.
        /// </summary>
        public bool IsAppRunning { get; set; }
        /// <summary>
        /// Left null when the app is not running, which makes the GUID comparison in
        /// ProcessTransaction fail.
        /// </summary>
        public string strGUID { get; set; }

        /// <summary>
        /// The binding and the running-state check are both done here, so creating the object
        /// already contacts the running-app check even if no transaction is ever sent.
        /// </summary>
        public ProcessWorldPay()
        {
            bindings = new TransactionSOAPBindingImplService();
            processResult = new ProcessResult();

            IsAppRunning = ProcessRunning.CheckAppRunning();
            if (IsAppRunning)
            {
                // Only read when the running check passed.
                strGUID = ProcessRunning.GetAssemblyGUID();
            }
        }

        /// <summary>
        /// Returns the parsed processor reply, or a locally built error response, and hands back
        /// request and response XML through the out parameters. Both out strings start empty. They
        /// stay empty, and an empty ResponseData comes back, when TranType matches none of the
        /// cases, since the switch has no default. A null TranType throws in ToUpper, and a bad
        /// Amount, OrigAmount, ExpMon or ExpYear throws from parsing. Neither is caught here.
        /// </summary>
        public ResponseData ProcessTransaction(RequestData requestData, out string strRequestXML, out string strResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strMessage = string.Empty;
            strRequestXML = string.Empty;
            strResponseXML = string.Empty;

            // Activation is checked before the running state, so an unactivated install reports
            // POS998 even when the app is not running.
            if (Activation.CheckActivation())
            {
                // Both conditions are needed. A running app whose GUID is different, or null, gets
                // the same POS999 reply as an app that is not running.
                if (IsAppRunning && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00")
                {
                    // Matching ignores case, so "sale", "Sale" and "SALE" all take the same
                    // branch.
                    switch (requestData.TranType.ToUpper())
                    {
                        /* SALE */
                        case "SALE":
                            // Copies the caller's card data onto the service's auth request. Only
                            // this case fills card, track and CVV fields.
                            CreditCardInfo ccInfo = new CreditCardInfo();

                            ccInfo.acctid = requestData.AcctID;
                            ccInfo.merchantpin = requestData.MerchantPIN;
                            ccInfo.subid = requestData.SubID;
                            ccInfo.ipaddress = requestData.IPAddress;
                            ccInfo.ccname = requestData.NameOnCard;
                            ccInfo.ccnum = requestData.CardNumber;
                            ccInfo.track1 = requestData.Track1;
                            ccInfo.track2 = requestData.Track2;
                            ccInfo.swipedata = requestData.SwipeData;
                            // float.Parse uses the current culture and throws on null or
                            // non-numeric text; "12.50" becomes 12.5.
                            ccInfo.amount = float.Parse(requestData.Amount);
                            // Convert.ToInt32 turns a null ExpMon or ExpYear into 0 rather than
                            // throwing, but throws on non-numeric text.
                            ccInfo.expmon = Convert.ToInt32(requestData.ExpMon);
                            ccInfo.expyear = Convert.ToInt32(requestData.ExpYear);
                            ccInfo.merchantordernumber = requestData.MerchantOrderNumber;
                            ccInfo.cvv2_cid = requestData.CVV2;

                            processResult = (ProcessResult)bindings.processCCAuth(ccInfo);

                            // The response is parsed before the request XML is written because
                            // ParseResponseData reuses the builder; the result has already been
                            // copied into strResponseXML by then.
                            responseData = ParseResponseData(processResult, out strMessage);
                            strResponseXML = strMessage;

                            // Length must be cleared before Capacity is set to 0, since a capacity
                            // below the current length throws.
                            sb.Length = 0;
                            sb.Capacity = 0;
                            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                            sb.AppendLine("<txn>");
                            sb.AppendLine("<acctid>" + requestData.AcctID + "</acctid>");
                            // Secret values in the SALE log pass through MaskValue, so any
                            // non-empty PIN, track, swipe data or CVV shows as "****".
                            sb.AppendLine("<merchantpin>" + MaskValue(requestData.MerchantPIN) + "</merchantpin>");
                            sb.AppendLine("<subid>" + requestData.SubID + "</subid>");
                            sb.AppendLine("<ipaddress>" + requestData.IPAddress + "</ipaddress>");
                            sb.AppendLine("<ccname>" + requestData.NameOnCard + "</ccname>");
                            // Keeps only the last four digits visible; see MaskCardNumber for the
                            // worked cases.
                            sb.AppendLine("<ccnum>" + MaskCardNumber(requestData.CardNumber) + "</ccnum>");
                            sb.AppendLine("<track1>" + MaskValue(requestData.Track1) + "</track1>");
                            sb.AppendLine("<track2>" + MaskValue(requestData.Track2) + "</track2>");
                            sb.AppendLine("<swipedata>" + MaskValue(requestData.SwipeData) + "</swipedata>");
                            sb.AppendLine("<amount>" + requestData.Amount + "</amount>");
                            sb.AppendLine("<expmon>" + requestData.ExpMon + "</expmon>");
                            sb.AppendLine("<expyear>" + requestData.ExpYear + "</expyear>");
                            sb.AppendLine("<merchantordernumber>" + requestData.MerchantOrderNumber + "</merchantordernumber>");
                            sb.AppendLine("<cvv2_cid>" + MaskValue(requestData.CVV2) + "</cvv2_cid>");
                            sb.AppendLine("</txn>");
                            strRequestXML = sb.ToString();

                            break;

                        /* TIP ADJUSTMENT */
                        case "TIPADJUST":
                            // One request object serves both the optional void and the later post;
                            // its historyid and amount are overwritten between the two calls.
                            VoidCreditPost voidCredPostCCT_TA = new VoidCreditPost();

                            voidCredPostCCT_TA.acctid = requestData.AcctID;
                            voidCredPostCCT_TA.subid = requestData.SubID;
                            voidCredPostCCT_TA.merchantpin = requestData.MerchantPIN;
                            voidCredPostCCT_TA.merchantordernumber = requestData.MerchantOrderNumber;
                            voidCredPostCCT_TA.ipaddress = requestData.IPAddress;
                            voidCredPostCCT_TA.orderid = requestData.OrderID;

                            // Decides whether the post may run: true when no void is needed, or
                            // when the void came back approved.
                            bool blnPost = false;

                            // Ordinary string comparison on the two history IDs. Example: Pre
                            // "100" and Post "100" skip the void and post the new amount against
                            // "100". Pre "100" and Post "205" first void "205" for OrigAmount, and
                            // post against "100" only if that void is approved.
                            if (requestData.PostHistoryID != requestData.PreHistoryID)
                            {
                                voidCredPostCCT_TA.amount = float.Parse(requestData.OrigAmount);
                                voidCredPostCCT_TA.historyid = requestData.PostHistoryID;

                                // Uses a local result, so the void's own reply is never parsed
                                // into ResponseData or the response XML.
                                ProcessResult processResultVoid = bindings.processVoid(voidCredPostCCT_TA);

                                // Exact, case-sensitive match on "Approved"; any other status,
                                // including null, blocks the post.
                                if (processResultVoid.status == "Approved")
                                {
                                    blnPost = true;
                                }
                            }
                            else
                            {
                                blnPost = true;
                            }

                            if (blnPost)
                            {
                                // The post always targets PreHistoryID with the new Amount,
                                // whether or not a void ran first.
                                voidCredPostCCT_TA.historyid = requestData.PreHistoryID;
                                voidCredPostCCT_TA.amount = float.Parse(requestData.Amount);
                                processResult = (ProcessResult)bindings.processCCPost(voidCredPostCCT_TA);

                                responseData = ParseResponseData(processResult, out strMessage);
                                strResponseXML = strMessage;
                            }
                            else
                            {
                                // Local failure reply. No processor response is parsed on this
                                // path, so only Status, ResultName and Result are set.
                                responseData.Status = "Failed";
                                responseData.ResultName = "VOID FAILURE";
                                responseData.Result = "Cannot proceed with Tip Adjustment due to VOID failure";

                                sb.Length = 0;
                                sb.Capacity = 0;
                                sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                                sb.AppendLine("<txn>");
                                sb.AppendLine("<status>" + responseData.Status + "</status>");
                                sb.AppendLine("<resultname>" + responseData.ResultName + "</resultname>");
                                sb.AppendLine("<result>" + responseData.Result + "</result>");
                                sb.AppendLine("</txn>");
                                strResponseXML = sb.ToString();
                            }

                            // Runs on both the success and failure paths, after strResponseXML has
                            // already been taken from the builder.
                            sb.Length = 0;
                            sb.Capacity = 0;
                            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                            sb.AppendLine("<txn>");
                            sb.AppendLine("<acctid>" + requestData.AcctID + "</acctid>");
                            sb.AppendLine("<merchantpin>" + requestData.MerchantPIN + "</merchantpin>");
                            sb.AppendLine("<subid>" + requestData.SubID + "</subid>");
                            sb.AppendLine("<ipaddress>" + requestData.IPAddress + "</ipaddress>");
                            sb.AppendLine("<merchantordernumber>" + requestData.MerchantOrderNumber + "</merchantordernumber>");
                            sb.AppendLine("<orderid>" + requestData.OrderID + "</orderid>");
                            sb.AppendLine("<prehistoryid>" + requestData.PreHistoryID + "</prehistoryid>");
                            sb.AppendLine("<posthistoryid>" + requestData.PostHistoryID + "</posthistoryid>");
                            sb.AppendLine("<origamount>" + requestData.OrigAmount + "</origamount>");
                            sb.AppendLine("<amount>" + requestData.Amount + "</amount>");
                            sb.AppendLine("</txn>");
                            strRequestXML = sb.ToString();

                            break;

                        /* VOID */
                        case "VOID":
                            VoidCreditPost voidCredPostCCT_V = new VoidCreditPost();

                            voidCredPostCCT_V.acctid = requestData.AcctID;
                            voidCredPostCCT_V.subid = requestData.SubID;
                            voidCredPostCCT_V.amount = float.Parse(requestData.Amount);
                            voidCredPostCCT_V.orderid = requestData.OrderID;
                            // VOID and RETURN both send PostHistoryID as the history ID;
                            // PreHistoryID is read only by the tip adjustment.
                            voidCredPostCCT_V.historyid = requestData.PostHistoryID;
                            voidCredPostCCT_V.merchantpin = requestData.MerchantPIN;
                            voidCredPostCCT_V.merchantordernumber = requestData.MerchantOrderNumber;
                            voidCredPostCCT_V.ipaddress = requestData.IPAddress;

                            // Takes the same request shape as a return; only the service method
                            // differs.
                            processResult = (ProcessResult)bindings.processVoid(voidCredPostCCT_V);

                            responseData = ParseResponseData(processResult, out strMessage);
                            strResponseXML = strMessage;

                            sb.Length = 0;
                            sb.Capacity = 0;
                            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                            sb.AppendLine("<txn>");
                            sb.AppendLine("<acctid>" + requestData.AcctID + "</acctid>");
                            sb.AppendLine("<merchantpin>" + requestData.MerchantPIN + "</merchantpin>");
                            sb.AppendLine("<subid>" + requestData.SubID + "</subid>");
                            sb.AppendLine("<ipaddress>" + requestData.IPAddress + "</ipaddress>");
                            sb.AppendLine("<merchantordernumber>" + requestData.MerchantOrderNumber + "</merchantordernumber>");
                            sb.AppendLine("<orderid>" + requestData.OrderID + "</orderid>");
                            sb.AppendLine("<historyid>" + requestData.PostHistoryID + "</historyid>");
                            sb.AppendLine("<amount>" + requestData.Amount + "</amount>");
                            sb.AppendLine("</txn>");
                            strRequestXML = sb.ToString();

                            break;

                        /* RETURN */
                        case "RETURN":
                            VoidCreditPost voidCredPostCCT_R = new VoidCreditPost();

                            voidCredPostCCT_R.acctid = requestData.AcctID;
                            voidCredPostCCT_R.subid = requestData.SubID;
                            voidCredPostCCT_R.amount = float.Parse(requestData.Amount);
                            voidCredPostCCT_R.orderid = requestData.OrderID;
                            voidCredPostCCT_R.historyid = requestData.PostHistoryID;
                            voidCredPostCCT_R.merchantpin = requestData.MerchantPIN;
                            voidCredPostCCT_R.merchantordernumber = requestData.MerchantOrderNumber;
                            voidCredPostCCT_R.ipaddress = requestData.IPAddress;

                            // Same fields as the void, sent to the credit method instead.
                            processResult = (ProcessResult)bindings.processCredit(voidCredPostCCT_R);

                            responseData = ParseResponseData(processResult, out strMessage);
                            strResponseXML = strMessage;

                            sb.Length = 0;
                            sb.Capacity = 0;
                            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                            sb.AppendLine("<txn>");
                            sb.AppendLine("<acctid>" + requestData.AcctID + "</acctid>");
                            sb.AppendLine("<merchantpin>" + requestData.MerchantPIN + "</merchantpin>");
                            sb.AppendLine("<subid>" + requestData.SubID + "</subid>");
                            sb.AppendLine("<ipaddress>" + requestData.IPAddress + "</ipaddress>");
                            sb.AppendLine("<merchantordernumber>" + requestData.MerchantOrderNumber + "</merchantordernumber>");
                            sb.AppendLine("<orderid>" + requestData.OrderID + "</orderid>");
                            sb.AppendLine("<historyid>" + requestData.PostHistoryID + "</historyid>");
                            sb.AppendLine("<amount>" + requestData.Amount + "</amount>");
                            sb.AppendLine("</txn>");
                            strRequestXML = sb.ToString();

                            break;
                    }
                }
                else
                {
                    // Local status codes such as POS999 and POS998 stand apart from processor
                    // statuses, so callers can tell these refusals from declines.
                    responseData.Status = "POS999";
                    responseData.ResultName = "APP NOT RUNNING";
                    responseData.Result = "PrinoLix Solutions is not running.";

                    sb.Length = 0;
                    sb.Capacity = 0;
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<txn>");
                    sb.AppendLine("<status>" + responseData.Status + "</status>");
                    sb.AppendLine("<resultname>" + responseData.ResultName + "</resultname>");
                    sb.AppendLine("<result>" + responseData.Result + "</result>");
                    sb.AppendLine("</txn>");

                    strResponseXML = sb.ToString();
                }
            }
            else
            {
                // No processor call is made on this path and strRequestXML stays empty.
                responseData.Status = "POS998";
                responseData.ResultName = "ACTIVATION ERROR";
                responseData.Result = "PrinoLix Solutions is not properly activated.";

                sb.Length = 0;
                sb.Capacity = 0;
                sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                sb.AppendLine("<txn>");
                sb.AppendLine("<status>" + responseData.Status + "</status>");
                sb.AppendLine("<resultname>" + responseData.ResultName + "</resultname>");
                sb.AppendLine("<result>" + responseData.Result + "</result>");
                sb.AppendLine("</txn>");

                strResponseXML = sb.ToString();
            }

            // Every branch reaches this point with a non-null ResponseData, even the
            // unmatched-type case.
            return responseData;
        }

        /// <summary>
        /// Builds the response XML and copies the same fields into a new ResponseData. The
        /// parameter shadows the field of the same name, so this reads only what is passed in. Null
        /// string values add nothing between their tags. ResultName is never set here.
        /// </summary>
        private ResponseData ParseResponseData(ProcessResult processResult, out string strXML)
        {
            ResponseData responseData = new ResponseData();

            // Wipes whatever the caller last built, which is why callers build their request XML
            // after this returns.
            sb.Length = 0;
            sb.Capacity = 0;
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<txn>");
            sb.AppendLine("<acctid>" + processResult.acctid + "</acctid>");
            sb.AppendLine("<achrcode>" + processResult.achrcode + "</achrcode>");
            sb.AppendLine("<actioncode>" + processResult.actioncode + "</actioncode>");
            sb.AppendLine("<additionaldata>" + processResult.additionaldata + "</additionaldata>");
            sb.AppendLine("<authcode>" + processResult.authcode + "</authcode>");
            sb.AppendLine("<avsresult>" + processResult.avsresult + "</avsresult>");
            sb.AppendLine("<balance>" + processResult.balance + "</balance>");
            sb.AppendLine("<batchnumber>" + processResult.batchnumber + "</batchnumber>");
            sb.AppendLine("<cvv2result>" + processResult.cvv2result + "</cvv2result>");
            sb.AppendLine("<duplicate>" + processResult.duplicate + "</duplicate>");
            sb.AppendLine("<entrymethod>" + processResult.entrymethod + "</entrymethod>");
            sb.AppendLine("<historyid>" + processResult.historyid + "</historyid>");
            sb.AppendLine("<last4digits>" + processResult.last4digits + "</last4digits>");
            sb.AppendLine("<merchantordernumber>" + processResult.merchantordernumber + "</merchantordernumber>");
            sb.AppendLine("<orderid>" + processResult.orderid + "</orderid>");
            sb.AppendLine("<partialapproval>" + processResult.partialapproval + "</partialapproval>");
            sb.AppendLine("<paytype>" + processResult.paytype + "</paytype>");
            sb.AppendLine("<recurbillingamount>" + processResult.recurbillingamount + "</recurbillingamount>");
            sb.AppendLine("<recurbillingcycle>" + processResult.recurbillingcycle + "</recurbillingcycle>");
            sb.AppendLine("<recurbillingmax>" + processResult.recurbillingmax + "</recurbillingmax>");
            sb.AppendLine("<recurbillingstatus>" + processResult.recurbillingstatus + "</recurbillingstatus>");
            sb.AppendLine("<recurcanceldate>" + processResult.recurcanceldate + "</recurcanceldate>");
            sb.AppendLine("<recurlastattempted>" + processResult.recurlastattempted + "</recurlastattempted>");
            sb.AppendLine("<recurnextbillingdate>" + processResult.recurnextbillingdate + "</recurnextbillingdate>");
            sb.AppendLine("<recurtotalaccept>" + processResult.recurtotalaccept + "</recurtotalaccept>");
            sb.AppendLine("<refcode>" + processResult.refcode + "</refcode>");
            sb.AppendLine("<result>" + processResult.result + "</result>");
            sb.AppendLine("<status>" + processResult.status + "</status>");
            sb.AppendLine("<subid>" + processResult.subid + "</subid>");
            sb.AppendLine("<total>" + processResult.total + "</total>");
            sb.AppendLine("<transactiontype>" + processResult.transactiontype + "</transactiontype>");
            sb.AppendLine("<transdate>" + processResult.transdate + "</transdate>");
            sb.AppendLine("</txn>");
            // The builder is reused right after, so this call fixes the string before the field is
            // refilled.
            strXML = sb.ToString();

            responseData.AcctID = processResult.acctid;
            responseData.AchrCode = processResult.achrcode;
            responseData.ActionCode = processResult.actioncode;
            responseData.AdditionalData = processResult.additionaldata;
            responseData.AuthCode = processResult.authcode;
            responseData.AvsResult = processResult.avsresult;
            responseData.Balance = processResult.balance;
            responseData.BatchNumber = processResult.batchnumber;
            responseData.CVV2Result = processResult.cvv2result;
            responseData.Duplicate = processResult.duplicate;
            responseData.EntryMethod = processResult.entrymethod;
            responseData.HistoryID = processResult.historyid;
            responseData.Last4Digits = processResult.last4digits;
            responseData.MerchantOrderNumber = processResult.merchantordernumber;
            responseData.OrderID = processResult.orderid;
            responseData.PartialApproval = processResult.partialapproval;
            responseData.PayType = processResult.paytype;
            responseData.RecurBillingAmount = processResult.recurbillingamount;
            responseData.RecurBillingCycle = processResult.recurbillingcycle;
            responseData.RecurBillingMax = processResult.recurbillingmax;
            responseData.RecurBillingStatus = processResult.recurbillingstatus;
            responseData.RecurCancelDate = processResult.recurcanceldate;
            responseData.RecurLastAttempted = processResult.recurlastattempted;
            responseData.RecurNextBillingDate = processResult.recurnextbillingdate;
            responseData.RecurTotalAccept = processResult.recurtotalaccept;
            responseData.RefCode = processResult.refcode;
            responseData.Result = processResult.result;
            responseData.Status = processResult.status;
            responseData.SubID = processResult.subid;
            // Formats with two decimals and group separators in the current culture, e.g. 1234.5
            // becomes "1,234.50" under en-US.
            responseData.Total = processResult.total.ToString("N2");
            responseData.TransactionType = processResult.transactiontype;
            // A null transdate leaves TransDate at the default DateTime value.
            responseData.TransDate = processResult.transdate.GetValueOrDefault();

            return responseData;
        }

        /// <summary>
        /// Null and empty come back unchanged; any other value becomes exactly four asterisks, so
        /// neither the content nor the length shows in the log.
        /// </summary>
        private static string MaskValue(string value)
        {
            return string.IsNullOrEmpty(value) ? value : "****";
        }

        private static string MaskCardNumber(string value)
        {
            // Values of four characters or fewer have no prefix to hide and fall back to full
            // masking; "123" becomes "****".
            if (string.IsNullOrEmpty(value) || value.Length <= 4)
            {
                return MaskValue(value);
            }
            // Hides every character but the last four, e.g. "1234567890123456" becomes twelve
            // asterisks followed by "3456".
            return new string('*', value.Length - 4) + value.Substring(value.Length - 4);
        }
    }

    /// <summary>
    /// Caller input with every value as a string; numeric fields are parsed only by the case that
    /// uses them. SALE reads the card fields, while TIPADJUST, VOID and RETURN read OrderID and the
    /// history IDs.
    /// </summary>
    public class RequestData
    {
        public string TranType { get; set; }

        public string AcctID { get; set; }
        public string MerchantPIN { get; set; }
        public string NameOnCard { get; set; }
        public string CardNumber { get; set; }
        public string Track1 { get; set; }
        public string Track2 { get; set; }
        public string SwipeData { get; set; }
        public string Amount { get; set; }
        public string ExpMon { get; set; }
        public string ExpYear { get; set; }
        public string SubID { get; set; }
        public string MerchantOrderNumber { get; set; }
        public string CVV2 { get; set; }
        public string IPAddress { get; set; }

        /// <summary>
        /// Both history IDs go through the tip adjustment: the post uses PreHistoryID, and a
        /// differing PostHistoryID is voided first.
        /// </summary>
        public string OrderID { get; set; }
        public string PostHistoryID { get; set; }
        public string PreHistoryID { get; set; }

        /// <summary>
        /// Read only by the tip adjustment, as the amount of the void sent against PostHistoryID.
        /// </summary>
        public string OrigAmount { get; set; }
    }

    /// <summary>
    /// Status carries either the processor's status or one of the local codes "POS998", "POS999" or
    /// "Failed".
    /// </summary>
    public class ResponseData
    {
        public string AcctID { get; set; }
        public string AchrCode { get; set; }
        public string ActionCode { get; set; }
        public string AdditionalData { get; set; }
        public string AuthCode { get; set; }
        public string AvsResult { get; set; }
        public string Balance { get; set; }
        public string BatchNumber { get; set; }
        public string CVV2Result { get; set; }
        /// <summary>
        /// Integer fields copied straight from the processor result.
        /// </summary>
        public int Duplicate { get; set; }
        public string EntryMethod { get; set; }
        public string HistoryID { get; set; }
        public string Last4Digits { get; set; }
        public string MerchantOrderNumber { get; set; }
        public string OrderID { get; set; }
        public int PartialApproval { get; set; }
        public string PayType { get; set; }
        public string RecurBillingAmount { get; set; }
        public string RecurBillingCycle { get; set; }
        public string RecurBillingMax { get; set; }
        public string RecurBillingStatus { get; set; }
        public string RecurCancelDate { get; set; }
        public string RecurLastAttempted { get; set; }
        public string RecurNextBillingDate { get; set; }
        public string RecurTotalAccept { get; set; }
        public string RefCode { get; set; }
        public string Result { get; set; }
        public string Status { get; set; }
        public string SubID { get; set; }
        /// <summary>
        /// Holds the processor total already formatted to two decimals, not a number.
        /// </summary>
        public string Total { get; set; }
        public string TransactionType { get; set; }
        /// <summary>
        /// Holds DateTime's default value when the processor sent no date.
        /// </summary>
        public DateTime TransDate { get; set; }

        /// <summary>
        /// Set only on the local error paths; a parsed processor reply leaves it null.
        /// </summary>
        public string ResultName { get; set; }
    }
}
