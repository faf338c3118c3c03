/*
 * Runs card payments and batch operations on a payment terminal through the POSLink library,
 * returning both a typed ResponseData and XML text. A payment takes three calls, in order, on one
 * ProcessPOSLink instance. ProcessTransaction copies RequestData into the shared paymentRequest
 * and echoes it as XML, ProcessCredit hands that request to pg and records the return code, and
 * GetPaymentResponse turns pg.PaymentResponse into a ResponseData plus XML. Batch close and clear
 * follow the same pattern with ProcessBatch, SettleCredit, GetBatchResponse and batchRequest. A
 * separate Settings class exposes web service address settings through one shared instance.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace PrinoLix.PAX {
    /// <summary>
    /// Holds one pg object and the paymentRequest and batchRequest it sends, so a single instance
    /// carries state between the request, send and response steps. Calling those steps out of order
    /// reads whatever these fields held last.
    /// </summary>
    public class ProcessPOSLink {
        /// <summary>
        /// Set once in the constructor from App_Code.ProcessRunning. While it is false,
        /// ProcessCredit and SettleCredit refuse to send and report POS999.
        /// </summary>
        public bool IsAppRunning { get; set; }
        /// <summary>
        /// Stays null unless the constructor found the host application running. ProcessCredit
        /// compares it with a fixed value before sending, so a null or different value also ends in
        /// POS999.
        /// </summary>
        public string strGUID { get; set; }

        /// <summary>
        /// Written at the end of ProcessCredit and SettleCredit and copied into the ResponseData by
        /// ParseResponseData, so it reflects the most recent send on this instance. It is null
        /// until one of them runs.
        /// </summary>
        public string ReturnCode { get; set; }
        /// <summary>
        /// Paired with ReturnCode, for example APP NOT RUNNING when the send step was refused.
        /// </summary>
        public string ReturnMsg { get; set; }
        /// <summary>
        /// Holds extra text only for the ERROR result and the two refusal codes; any other send
        /// result leaves it empty.
        /// </summary>
        public string AddtlRespData { get; set; }

        /// <summary>
        /// PosLink/Payment variables
        /// </summary>
        public POSLink.PosLink pg = new POSLink.PosLink();
        /// <summary>
        /// Filled field by field by ProcessTransaction and attached to pg by ProcessCredit. It is
        /// created once per instance, so any field a later transaction type does not assign (for
        /// example Amount on a void) keeps the value from an earlier call.
        /// </summary>
        public POSLink.PaymentRequest paymentRequest = new POSLink.PaymentRequest();

        /// <summary>
        /// PosLink/Batch variables
        /// </summary>
        public POSLink.BatchRequest batchRequest = new POSLink.BatchRequest();

        /// <summary>
        /// Checks whether the host application is running once, at construction. The result is
        /// never refreshed, so an instance created before the application starts keeps refusing to
        /// send.
        /// </summary>
        public ProcessPOSLink() {

            // Checks whether PrinoLix Solutions is running.
            IsAppRunning = App_Code.ProcessRunning.CheckAppRunning();
            if (IsAppRunning) {
                // The assembly GUID is read only in the running case; ProcessCredit needs it to
                // match before it will send a payment.
                strGUID = App_Code.ProcessRunning.GetAssemblyGUID();
            }
        }

        /// <summary>
        /// This function sets the communication settings used to communicate to the PAX device.
        /// </summary>
        public static bool SetCommunication(string strCommType, string strTimeOut, string strSerialPort, string strDestIP, string strDestPort) {
            // Builds a new CommSetting from the five strings exactly as given, with no parsing or
            // validation here, and persists it with saveFile. The method is static and touches no
            // instance field.
            try {
                POSLink.CommSetting commSettings = new POSLink.CommSetting();
                commSettings.CommType = strCommType;
                commSettings.TimeOut = strTimeOut;
                commSettings.SerialPort = strSerialPort;
                commSettings.DestIP = strDestIP;
                commSettings.DestPort = strDestPort;
                // Any exception thrown while setting the values or saving is swallowed, so true
                // only means that saveFile returned without throwing.
                commSettings.saveFile();
                return true;
            } catch {
                // The exception detail is discarded, and callers get only false.
                return false;
            }
        }

        /// <summary>
        /// This function processes the RequestData object.
        /// </summary>
        public string ProcessTransaction(RequestData requestData) {

            string xmlStr = string.Empty;

            // The returned XML is an echo of the fields copied into paymentRequest, built as text;
            // it is not what gets sent to the terminal.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<RequestData>");

            // Matching on the transaction type is case-insensitive through ToLower, and a null
            // TransType throws before anything is set. Any type other than the four below leaves
            // paymentRequest untouched and returns only the XML declaration and an empty
            // RequestData element.
            switch (requestData.TransType.ToLower()) {
                case "return":
                    // TenderType and TransType are upper-cased before they go to the library's
                    // parse methods, so for example return reaches ParseTransType as RETURN. A
                    // null TenderType throws here.
                    paymentRequest.TenderType = paymentRequest.ParseTenderType(requestData.TenderType.ToUpper());
                    paymentRequest.TransType = paymentRequest.ParseTransType(requestData.TransType.ToUpper());
                    paymentRequest.Amount = requestData.Amount;
                    paymentRequest.ECRRefNum = requestData.ECRRefNum;
                    paymentRequest.Zip = requestData.Zipcode;
                    paymentRequest.Street = requestData.Street;
                    paymentRequest.ExtData = requestData.ExtData;

                    // Only non-empty fields are echoed, in alphabetical element order rather than
                    // the assignment order above. A null or empty value is still copied to
                    // paymentRequest but produces no element.
                    if (!string.IsNullOrEmpty(requestData.Amount)) {
                        sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                    }
                    if (!string.IsNullOrEmpty(requestData.ECRRefNum)) {
                        sb.AppendLine("<ECRRefNum>" + requestData.ECRRefNum + "</ECRRefNum>");
                    }
                    if (!string.IsNullOrEmpty(requestData.ExtData)) {
                        sb.AppendLine("<ExtData>" + requestData.ExtData + "</ExtData>");
                    }
                    if (!string.IsNullOrEmpty(requestData.Street)) {
                        sb.AppendLine("<Street>" + requestData.Street + "</Street>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TenderType)) {
                        sb.AppendLine("<TenderType>" + requestData.TenderType + "</TenderType>");
                    }
                    // TransType is echoed as the caller sent it, neither lower- nor upper-cased,
                    // so a request of Return is echoed as Return.
                    if (!string.IsNullOrEmpty(requestData.TransType)) {
                        sb.AppendLine("<TransType>" + requestData.TransType + "</TransType>");
                    }
                    if (!string.IsNullOrEmpty(requestData.Zipcode)) {
                        sb.AppendLine("<Zipcode>" + requestData.Zipcode + "</Zipcode>");
                    }

                    break;
                // A sale copies the same seven fields as a return and echoes them the same way;
                // the two cases differ only in the TransType string that gets parsed.
                case "sale":
                    paymentRequest.TenderType = paymentRequest.ParseTenderType(requestData.TenderType.ToUpper());
                    paymentRequest.TransType = paymentRequest.ParseTransType(requestData.TransType.ToUpper());
                    paymentRequest.Amount = requestData.Amount;
                    paymentRequest.ECRRefNum = requestData.ECRRefNum;
                    paymentRequest.Zip = requestData.Zipcode;
                    paymentRequest.Street = requestData.Street;
                    paymentRequest.ExtData = requestData.ExtData;
                    if (!string.IsNullOrEmpty(requestData.Amount)) {
                        sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                    }
                    if (!string.IsNullOrEmpty(requestData.ECRRefNum)) {
                        sb.AppendLine("<ECRRefNum>" + requestData.ECRRefNum + "</ECRRefNum>");
                    }
                    if (!string.IsNullOrEmpty(requestData.ExtData)) {
                        sb.AppendLine("<ExtData>" + requestData.ExtData + "</ExtData>");
                    }
                    if (!string.IsNullOrEmpty(requestData.Street)) {
                        sb.AppendLine("<Street>" + requestData.Street + "</Street>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TenderType)) {
                        sb.AppendLine("<TenderType>" + requestData.TenderType + "</TenderType>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TransType)) {
                        sb.AppendLine("<TransType>" + requestData.TransType + "</TransType>");
                    }
                    if (!string.IsNullOrEmpty(requestData.Zipcode)) {
                        sb.AppendLine("<Zipcode>" + requestData.Zipcode + "</Zipcode>");
                    }
                    break;
                // An adjust refers to an earlier transaction: the request's RefNum becomes
                // OrigRefNum. Zip, Street and ExtData are not assigned, so they keep any values
                // from earlier calls on this instance.
                case "adjust":
                    paymentRequest.TenderType = paymentRequest.ParseTenderType(requestData.TenderType.ToUpper());
                    paymentRequest.TransType = paymentRequest.ParseTransType(requestData.TransType.ToUpper());
                    paymentRequest.Amount = requestData.Amount;
                    paymentRequest.OrigRefNum = requestData.RefNum;
                    paymentRequest.ECRRefNum = requestData.ECRRefNum;
                    if (!string.IsNullOrEmpty(requestData.Amount)) {
                        sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                    }
                    if (!string.IsNullOrEmpty(requestData.ECRRefNum)) {
                        sb.AppendLine("<ECRRefNum>" + requestData.ECRRefNum + "</ECRRefNum>");
                    }
                    // The echoed element is named RefNum to match the request field, even though
                    // the value was stored as OrigRefNum.
                    if (!string.IsNullOrEmpty(requestData.RefNum)) {
                        sb.AppendLine("<RefNum>" + requestData.RefNum + "</RefNum>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TenderType)) {
                        sb.AppendLine("<TenderType>" + requestData.TenderType + "</TenderType>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TransType)) {
                        sb.AppendLine("<TransType>" + requestData.TransType + "</TransType>");
                    }
                    break;
                // A void sets no Amount, so paymentRequest.Amount keeps whatever an earlier
                // return, sale or adjust on this instance assigned. The echo likewise omits
                // Amount.
                case "void":
                    paymentRequest.TenderType = paymentRequest.ParseTenderType(requestData.TenderType.ToUpper());
                    paymentRequest.TransType = paymentRequest.ParseTransType(requestData.TransType.ToUpper());
                    paymentRequest.OrigRefNum = requestData.RefNum;
                    paymentRequest.ECRRefNum = requestData.ECRRefNum;
                    if (!string.IsNullOrEmpty(requestData.ECRRefNum)) {
                        sb.AppendLine("<ECRRefNum>" + requestData.ECRRefNum + "</ECRRefNum>");
                    }
                    if (!string.IsNullOrEmpty(requestData.RefNum)) {
                        sb.AppendLine("<RefNum>" + requestData.RefNum + "</RefNum>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TenderType)) {
                        sb.AppendLine("<TenderType>" + requestData.TenderType + "</TenderType>");
                    }
                    if (!string.IsNullOrEmpty(requestData.TransType)) {
                        sb.AppendLine("<TransType>" + requestData.TransType + "</TransType>");
                    }
                    break;
            }
            // The closing tag is added on every path, including an unmatched transaction type, so
            // the wrapper element is always closed.
            sb.AppendLine("</RequestData>");

            // Returns only the echo; nothing reaches the terminal until ProcessCredit runs.
            return xmlStr = sb.ToString();
        }

        /// <summary>
        /// This function sends the payment request to the PAX device.
        /// </summary>
        public string ProcessCredit(out string strReturnCode, out string strReturnMsg, out string strAddtlRespData) {
            string returnXml = "";

            // The out values start empty so that every branch leaves them assigned. A non-ERROR
            // library result leaves strAddtlRespData empty.
            strReturnCode = "";
            strReturnMsg = "";
            strAddtlRespData = "";

            // Activation is checked first, so an unactivated install reports POS998 even when the
            // host application is also not running.
            if (App_Code.Activation.CheckActivation()) {
                // Sending needs both the running flag and an exact, case-sensitive match of
                // strGUID against a fixed GUID string. A null strGUID from the constructor fails
                // this test and falls through to POS999.
                if (IsAppRunning && this.strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00") {

                    // Attaches the request built by ProcessTransaction. If ProcessTransaction was
                    // not called, pg gets this instance's untouched or previously used
                    // paymentRequest.
                    pg.PaymentRequest = paymentRequest;

                    // This library call performs the transaction. Its code and message become
                    // strings below, and the detailed response is read later from
                    // pg.PaymentResponse by GetPaymentResponse.
                    POSLink.ProcessTransResult result = pg.ProcessTrans();

                    strReturnCode = result.Code.ToString();
                    strReturnMsg = result.Msg.ToString();
                    // Only the library's ERROR code gets explanatory AddtlRespData; any other
                    // code, success or failure, leaves it empty.
                    if (strReturnCode == "ERROR") {
                        strAddtlRespData = "POSLink was not properly executed, and the transaction was not processed.";
                    }
                } else {
                    // POS999 and POS998 are local codes set without calling pg, so
                    // pg.PaymentResponse is not refreshed by this call in those cases.
                    strReturnCode = "POS999";
                    strReturnMsg = "APP NOT RUNNING";
                    strAddtlRespData = "PrinoLix Solutions is not running.";
                }
            } else {
                strReturnCode = "POS998";
                strReturnMsg = "ACTIVATION ERROR";
                strAddtlRespData = "PrinoLix Solutions is not properly activated.";
            }

            // Stored on the instance so that ParseResponseData can copy the send outcome into the
            // ResponseData returned by GetPaymentResponse.
            this.ReturnCode = strReturnCode;
            this.ReturnMsg = strReturnMsg;
            this.AddtlRespData = strAddtlRespData;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<ResponseData>");
            // All three elements are written even when empty, whereas SettleCredit leaves out the
            // empty ones.
            sb.AppendLine("<ReturnCode>" + strReturnCode + "</ReturnCode>");
            sb.AppendLine("<ReturnMsg>" + strReturnMsg + "</ReturnMsg>");
            sb.AppendLine("<AddtlRespData>" + strAddtlRespData + "</AddtlRespData>");
            sb.AppendLine("</ResponseData>");

            return returnXml = sb.ToString();
        }

        /// <summary>
        /// Must follow ProcessCredit, because it reads pg.PaymentResponse from the last
        /// ProcessTrans and the ReturnCode values stored on the instance. It returns a ResponseData
        /// and also renders it as XML through strResponseXML.
        /// </summary>
        public ResponseData GetPaymentResponse(out string strResponseXML) {
            POSLink.PaymentResponse result = pg.PaymentResponse;
            strResponseXML = "";

            // Parsing, including the breakdown of ExtData, happens in ParseResponseData; this
            // method only renders a fixed subset of the result's fields.
            ResponseData responseData = ParseResponseData(result);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<ResponseData>");
            // Every element below is written even when its value is empty or null, because string
            // concatenation turns null into an empty string. The elements appear in alphabetical
            // order by name.
            sb.AppendLine("<ApprovedAmount>" + responseData.ApprovedAmount + "</ApprovedAmount>");
            sb.AppendLine("<AuthCode>" + responseData.AuthCode + "</AuthCode>");
            sb.AppendLine("<AvsResponse>" + responseData.AvsResponse + "</AvsResponse>");
            sb.AppendLine("<BogusAccountNum>" + responseData.BogusAccountNum + "</BogusAccountNum>");
            sb.AppendLine("<CardType>" + responseData.CardType + "</CardType>");
            // CvResponse, ExtraBalance, RawResponse, RemainingBalance and RequestedAmount are not
            // assigned in ParseResponseData, so they are written as a new ResponseData holds them.
            sb.AppendLine("<CvResponse>" + responseData.CvResponse + "</CvResponse>");
            // ExtData is inserted as raw text, so any elements it carries end up nested inside
            // this element in the output.
            sb.AppendLine("<ExtData>" + responseData.ExtData + "</ExtData>");
            sb.AppendLine("<ExtraBalance>" + responseData.ExtraBalance + "</ExtraBalance>");
            sb.AppendLine("<HostCode>" + responseData.HostCode + "</HostCode>");
            sb.AppendLine("<HostResponse>" + responseData.HostResponse + "</HostResponse>");
            sb.AppendLine("<Message>" + responseData.Message + "</Message>");
            sb.AppendLine("<RawResponse>" + responseData.RawResponse + "</RawResponse>");
            sb.AppendLine("<RefNum>" + responseData.RefNum + "</RefNum>");
            sb.AppendLine("<RemainingBalance>" + responseData.RemainingBalance + "</RemainingBalance>");
            sb.AppendLine("<RequestedAmount>" + responseData.RequestedAmount + "</RequestedAmount>");
            sb.AppendLine("<ResultCode>" + responseData.ResultCode + "</ResultCode>");
            sb.AppendLine("<ResultTxt>" + responseData.ResultTxt + "</ResultTxt>");
            sb.AppendLine("<Timestamp>" + responseData.Timestamp + "</Timestamp>");
            // Fields taken from ExtData, such as EntryMethod or NameOnCard, and the ReturnCode
            // trio exist only on the returned object; they are not rendered as elements here.
            sb.AppendLine("</ResponseData>");

            strResponseXML = sb.ToString();

            return responseData;
        }

        /// <summary>
        /// This function sends the batch request to the PAX device.
        /// </summary>
        public string ProcessBatch(RequestData requestData) {
            // Only BATCHCLOSE and BATCHCLEAR, in any casing, update batchRequest. Other types
            // leave it as it was but still produce the echo XML below, and a null TransType throws
            // here.
            switch (requestData.TransType.ToUpper()) {
                case "BATCHCLOSE":
                    // The parse gets TransType in its original casing, not the upper-cased form
                    // used for matching. The EDC type is parsed from the request's TenderType
                    // field, and a null TenderType throws on ToString.
                    batchRequest.TransType = batchRequest.ParseTransType(requestData.TransType.ToString());
                    batchRequest.EDCType = batchRequest.ParseEDCType(requestData.TenderType.ToString());
                    batchRequest.Timestamp = requestData.Timestamp;

                    break;
                // The clear case sets exactly the same three fields as the close case; only the
                // parsed TransType value differs.
                case "BATCHCLEAR":
                    batchRequest.TransType = batchRequest.ParseTransType(requestData.TransType.ToString());
                    batchRequest.EDCType = batchRequest.ParseEDCType(requestData.TenderType.ToString());
                    batchRequest.Timestamp = requestData.Timestamp;
                    break;
            }

            string xmlStr = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<RequestData>");
            // The echo lists ECRRefNum, TransType and Timestamp when they are non-empty. ECRRefNum
            // is echoed even though it is never copied into batchRequest, and the parsed EDC type
            // is not echoed.
            if (!string.IsNullOrEmpty(requestData.ECRRefNum)) {
                sb.AppendLine("<ECRRefNum>" + requestData.ECRRefNum + "</ECRRefNum>");
            }
            if (!string.IsNullOrEmpty(requestData.TransType)) {
                sb.AppendLine("<TransType>" + requestData.TransType + "</TransType>");
            }
            if (!string.IsNullOrEmpty(requestData.Timestamp)) {
                sb.AppendLine("<Timestamp>" + requestData.Timestamp + "</Timestamp>");
            }
            sb.AppendLine("</RequestData>");

            return xmlStr = sb.ToString();
        }

        /// <summary>
        /// Second batch step after ProcessBatch: it sends batchRequest through pg and reports the
        /// outcome through the out parameters and as XML. Detailed totals are read afterwards with
        /// GetBatchResponse.
        /// </summary>
        public string SettleCredit(out string strReturnCode, out string strReturnMsg, out string strAddtlRespData) {
            ResponseData responseData = new ResponseData();
            string returnXml = "";

            strReturnCode = "";
            strReturnMsg = "";
            strAddtlRespData = "";

            // Only the running flag gates this send; unlike ProcessCredit, no activation or GUID
            // test is made here.
            if (IsAppRunning) {
                // Attaches the request prepared by ProcessBatch; this method does not touch
                // pg.PaymentRequest.
                pg.BatchRequest = batchRequest;

                // Same library call as in ProcessCredit, and its Code and Msg become the return
                // code and message.
                POSLink.ProcessTransResult result = pg.ProcessTrans();

                strReturnCode = result.Code.ToString();
                strReturnMsg = result.Msg.ToString();

                // As in ProcessCredit, only the ERROR code adds explanatory text.
                if (strReturnCode == "ERROR") {
                    strAddtlRespData = "POSLink was not properly executed, and the transaction was not processed.";
                }

            } else {
                // The refusal uses the same POS999 code as ProcessCredit. pg is not called, so
                // pg.BatchResponse keeps any earlier contents.
                strReturnCode = "POS999";
                strReturnMsg = "APP NOT RUNNING";
                strAddtlRespData = "PrinoLixSolutions is not running.";
            }

            // Stored on the instance, where the conditions below read them back and
            // ParseResponseData copies them during a later payment response.
            this.ReturnCode = strReturnCode;
            this.ReturnMsg = strReturnMsg;
            this.AddtlRespData = strAddtlRespData;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<ResponseData>");
            // Empty values are left out, so on a non-ERROR result the output usually holds only
            // ReturnCode and ReturnMsg.
            if (!string.IsNullOrEmpty(ReturnCode)) {
                sb.AppendLine("<ReturnCode>" + ReturnCode + "</ReturnCode>");
            }
            if (!string.IsNullOrEmpty(ReturnMsg)) {
                sb.AppendLine("<ReturnMsg>" + ReturnMsg + "</ReturnMsg>");
            }
            if (!string.IsNullOrEmpty(AddtlRespData)) {
                sb.AppendLine("<AddtlRespData>" + AddtlRespData + "</AddtlRespData>");
            }
            sb.AppendLine("</ResponseData>");

            return returnXml = sb.ToString();
        }

        /// <summary>
        /// Third batch step: copies pg.BatchResponse field by field into a new ResponseData and
        /// renders the non-empty fields as XML in strResponseXML. If pg.BatchResponse is null, the
        /// first property read throws.
        /// </summary>
        public ResponseData GetBatchResponse(out string strResponseXML) {
            strResponseXML = "";
            POSLink.BatchResponse result = pg.BatchResponse;

            // The Count and Amount pairs are copied as strings with no parsing, so totals keep the
            // format the library returns.
            ResponseData responseData = new ResponseData();
            responseData.ResultCode = result.ResultCode;
            responseData.ResultTxt = result.ResultTxt;
            responseData.CreditCount = result.CreditCount;
            responseData.CreditAmount = result.CreditAmount;
            responseData.DebitCount = result.DebitCount;
            responseData.DebitAmount = result.DebitAmount;
            responseData.EBTCount = result.EBTCount;
            responseData.EBTAmount = result.EBTAmount;
            responseData.GiftCount = result.GiftCount;
            responseData.GiftAmount = result.GiftAmount;
            responseData.LoyaltyCount = result.LoyaltyCount;
            responseData.LoyaltyAmount = result.LoyaltyAmount;
            responseData.CashCount = result.CashCount;
            responseData.CashAmount = result.CashAmount;
            responseData.CHECKCount = result.CHECKCount;
            responseData.CHECKAmount = result.CHECKAmount;
            responseData.Timestamp = result.Timestamp;
            // TID and MID from the library are stored as TerminalID and MerchantID, then written
            // back out under the short TID and MID element names.
            responseData.TerminalID = result.TID;
            responseData.MerchantID = result.MID;
            responseData.HostTraceNum = result.HostTraceNum;
            responseData.BatchNum = result.BatchNum;
            responseData.AuthCode = result.AuthCode;
            responseData.HostCode = result.HostCode;
            responseData.HostResponse = result.HostResponse;
            responseData.Message = result.Message;
            responseData.ExtData = result.ExtData;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<ResponseData>");
            // Each element is written only when it is non-empty, in the same order as the copies
            // above, so the shape of the XML depends on what the batch response contains.
            if (!string.IsNullOrEmpty(responseData.ResultCode)) {
                sb.AppendLine("<ResultCode>" + responseData.ResultCode + "</ResultCode>");
            }
            if (!string.IsNullOrEmpty(responseData.ResultTxt)) {
                sb.AppendLine("<ResultTxt>" + responseData.ResultTxt + "</ResultTxt>");
            }
            if (!string.IsNullOrEmpty(responseData.CreditCount)) {
                sb.AppendLine("<CreditCount>" + responseData.CreditCount + "</CreditCount>");
            }
            if (!string.IsNullOrEmpty(responseData.CreditAmount)) {
                sb.AppendLine("<CreditAmount>" + responseData.CreditAmount + "</CreditAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.DebitCount)) {
                sb.AppendLine("<DebitCount>" + responseData.DebitCount + "</DebitCount>");
            }
            if (!string.IsNullOrEmpty(responseData.DebitAmount)) {
                sb.AppendLine("<DebitAmount>" + responseData.DebitAmount + "</DebitAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.EBTCount)) {
                sb.AppendLine("<EBTCount>" + responseData.EBTCount + "</EBTCount>");
            }
            if (!string.IsNullOrEmpty(responseData.EBTAmount)) {
                sb.AppendLine("<EBTAmount>" + responseData.EBTAmount + "</EBTAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.GiftCount)) {
                sb.AppendLine("<GiftCount>" + responseData.GiftCount + "</GiftCount>");
            }
            if (!string.IsNullOrEmpty(responseData.GiftAmount)) {
                sb.AppendLine("<GiftAmount>" + responseData.GiftAmount + "</GiftAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.LoyaltyCount)) {
                sb.AppendLine("<LoyaltyCount>" + responseData.LoyaltyCount + "</LoyaltyCount>");
            }
            if (!string.IsNullOrEmpty(responseData.LoyaltyAmount)) {
                sb.AppendLine("<LoyaltyAmount>" + responseData.LoyaltyAmount + "</LoyaltyAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.CashCount)) {
                sb.AppendLine("<CashCount>" + responseData.CashCount + "</CashCount>");
            }
            if (!string.IsNullOrEmpty(responseData.CashAmount)) {
                sb.AppendLine("<CashAmount>" + responseData.CashAmount + "</CashAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.CHECKCount)) {
                sb.AppendLine("<CHECKCount>" + responseData.CHECKCount + "</CHECKCount>");
            }
            if (!string.IsNullOrEmpty(responseData.CHECKAmount)) {
                sb.AppendLine("<CHECKAmount>" + responseData.CHECKAmount + "</CHECKAmount>");
            }
            if (!string.IsNullOrEmpty(responseData.Timestamp)) {
                sb.AppendLine("<Timestamp>" + responseData.Timestamp + "</Timestamp>");
            }
            if (!string.IsNullOrEmpty(responseData.TerminalID)) {
                sb.AppendLine("<TID>" + responseData.TerminalID + "</TID>");
            }
            if (!string.IsNullOrEmpty(responseData.MerchantID)) {
                sb.AppendLine("<MID>" + responseData.MerchantID + "</MID>");
            }
            if (!string.IsNullOrEmpty(responseData.HostTraceNum)) {
                sb.AppendLine("<HostTraceNum>" + responseData.HostTraceNum + "</HostTraceNum>");
            }
            if (!string.IsNullOrEmpty(responseData.BatchNum)) {
                sb.AppendLine("<BatchNum>" + responseData.BatchNum + "</BatchNum>");
            }
            if (!string.IsNullOrEmpty(responseData.AuthCode)) {
                sb.AppendLine("<AuthCode>" + responseData.AuthCode + "</AuthCode>");
            }
            if (!string.IsNullOrEmpty(responseData.HostCode)) {
                sb.AppendLine("<HostCode>" + responseData.HostCode + "</HostCode>");
            }
            if (!string.IsNullOrEmpty(responseData.HostResponse)) {
                sb.AppendLine("<HostResponse>" + responseData.HostResponse + "</HostResponse>");
            }
            if (!string.IsNullOrEmpty(responseData.Message)) {
                sb.AppendLine("<Message>" + responseData.Message + "</Message>");
            }
            if (!string.IsNullOrEmpty(responseData.ExtData)) {
                sb.AppendLine("<ExtData>" + responseData.ExtData + "</ExtData>");
            }
            sb.AppendLine("</ResponseData>");
            strResponseXML = sb.ToString();

            return responseData;
        }

        /// <summary>
        /// Maps a PaymentResponse into ResponseData. Standard fields are copied directly, the send
        /// outcome comes from this instance's ReturnCode trio, and selected named elements inside
        /// ExtData fill the card fields and fields such as TC and TVR.
        /// </summary>
        private ResponseData ParseResponseData(POSLink.PaymentResponse result) {
            ResponseData responseData = new ResponseData();
            responseData.ResultCode = result.ResultCode;
            responseData.ResultTxt = result.ResultTxt;
            responseData.Timestamp = result.Timestamp;
            responseData.RefNum = result.RefNum;
            responseData.ApprovedAmount = result.ApprovedAmount;
            responseData.HostCode = result.HostCode;
            responseData.Message = result.Message;
            responseData.HostResponse = result.HostResponse;
            responseData.ExtData = result.ExtData;
            responseData.BogusAccountNum = result.BogusAccountNum;
            responseData.CardType = result.CardType;
            responseData.AuthCode = result.AuthCode;
            responseData.AvsResponse = result.AvsResponse;
            // These three values are not in the library response. They come from the last
            // ProcessCredit or SettleCredit on this instance, or stay null if neither ran.
            responseData.ReturnCode = ReturnCode;
            responseData.ReturnMsg = ReturnMsg;
            responseData.AddtlRespData = AddtlRespData;


            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets ExtData hold several top-level elements with no single
            // root, for example a PLEntryMode element followed directly by an ExpDate element.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            // A null ExtData makes the StringReader constructor throw ArgumentNullException, and
            // malformed XML makes Read throw XmlException. Neither is caught here, so
            // GetPaymentResponse fails in both cases, while an empty ExtData simply yields no
            // elements.
            XmlReader reader = XmlReader.Create(new StringReader(result.ExtData), settings);

            // Walks every node, acting only on start elements whose names are listed below;
            // unlisted elements, nesting and attributes are ignored.
            while (reader.Read()) {
                if (reader.IsStartElement()) {
                    switch (reader.Name) {
                        case "PLCardPresent":
                            // The inner Read moves to the element's first child and takes its
                            // Value, which for a simple element is its text. If the element has no
                            // text, the node reached is usually another element, whose Value is
                            // empty.
                            if (reader.Read()) {
                                // Trim drops surrounding whitespace, so a value padded with spaces
                                // around 1 is stored as 1.
                                responseData.CardPresent = reader.Value.Trim();
                            }
                            break;
                        case "PLEntryMode":
                            if (reader.Read()) {
                                // The numeric entry mode is turned into a label: for example 4
                                // becomes Chip. Any value outside 0 to 5 leaves EntryMethod
                                // unassigned.
                                string entryMethod = reader.Value.Trim();
                                // Each comparison is an exact string match after Trim, so 04 or a
                                // non-digit value matches none of them.
                                if (entryMethod.ToString() == "0")
                                    responseData.EntryMethod = "Manual";

                                if (entryMethod.ToString() == "1")
                                    responseData.EntryMethod = "Swipe";

                                if (entryMethod.ToString() == "2")
                                    responseData.EntryMethod = "Contactless";

                                if (entryMethod.ToString() == "3")
                                    responseData.EntryMethod = "Scanner";

                                if (entryMethod.ToString() == "4")
                                    responseData.EntryMethod = "Chip";

                                if (entryMethod.ToString() == "5")
                                    responseData.EntryMethod = "Chip Fall Back Swipe";
                            }
                            break;
                        case "PLNameOnCard":
                            if (reader.Read()) {
                                responseData.NameOnCard = reader.Value.Trim();
                            }
                            break;
                        case "AmountDue":
                            if (reader.Read()) {
                                responseData.AmountDue = reader.Value.Trim();
                            }
                            break;
                        case "TipAmount":
                            if (reader.Read()) {
                                responseData.TipAmount = reader.Value.Trim();
                            }
                            break;
                        // Element names are compared exactly and case-sensitively, so an ExtData
                        // element is picked up only if it is named CashBackAmout exactly as
                        // written here.
                        case "CashBackAmout":
                            if (reader.Read()) {
                                responseData.CashBackAmout = reader.Value.Trim();
                            }
                            break;
                        case "MerchantFee":
                            if (reader.Read()) {
                                responseData.MerchantFee = reader.Value.Trim();
                            }
                            break;
                        case "TaxAmount":
                            if (reader.Read()) {
                                responseData.TaxAmount = reader.Value.Trim();
                            }
                            break;
                        case "ExpDate":
                            if (reader.Read()) {
                                responseData.ExpDate = reader.Value.Trim();
                            }
                            break;
                        case "ECRRefNum":
                            if (reader.Read()) {
                                responseData.ECRRefNum = reader.Value.Trim();
                            }
                            break;
                        case "SignStatusNum":
                            if (reader.Read()) {
                                responseData.SignStatusNum = reader.Value.Trim();
                            }
                            break;
                        // TC through CARDBIN are stored as raw trimmed strings, with no
                        // interpretation.
                        case "TC":
                            if (reader.Read()) {
                                responseData.TC = reader.Value.Trim();
                            }
                            break;
                        case "TVR":
                            if (reader.Read()) {
                                responseData.TVR = reader.Value.Trim();
                            }
                            break;
                        case "IAD":
                            if (reader.Read()) {
                                responseData.IAD = reader.Value.Trim();
                            }
                            break;
                        case "ARC":
                            if (reader.Read()) {
                                responseData.ARC = reader.Value.Trim();
                            }
                            break;
                        case "AID":
                            if (reader.Read()) {
                                responseData.AID = reader.Value.Trim();
                            }
                            break;
                        case "TSI":
                            if (reader.Read()) {
                                responseData.TSI = reader.Value.Trim();
                            }
                            break;
                        case "ATC":
                            if (reader.Read()) {
                                responseData.ATC = reader.Value.Trim();
                            }
                            break;
                        case "APPLAB":
                            if (reader.Read()) {
                                responseData.APPLAB = reader.Value.Trim();
                            }
                            break;
                        case "APPPN":
                            if (reader.Read()) {
                                responseData.APPPN = reader.Value.Trim();
                            }
                            break;
                        case "CVM":
                            if (reader.Read()) {
                                responseData.CVM = reader.Value.Trim();
                            }
                            break;
                        case "CARDBIN":
                            if (reader.Read()) {
                                responseData.CARDBIN = reader.Value.Trim();
                            }
                            break;
                    }
                }
            }

            // If an element appears twice in ExtData, the later one overwrites the earlier,
            // because each case simply assigns.
            return responseData;
        }
    }
}

namespace PrinoLix.Properties {
    /// <summary>
    /// Exposes application-scoped web service address settings through one shared instance. Each
    /// property is read-only and returns the string stored under a key equal to its own name,
    /// falling back to the address in its DefaultSettingValue attribute when configuration supplies
    /// none.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized. The
        /// static field is created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Every caller gets the same instance, so all settings reads share one loaded
        /// configuration.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// SpecialSetting.WebServiceUrl marks the value as a service address.
        /// ApplicationScopedSetting goes with the missing setter, so the value cannot be changed
        /// through this class at run time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://transport.merchantware.net/v4/transportService.asmx")]
        public string PrinoLix_net_merchantware_transport_TransportService {
            // The indexer key is a plain string that must equal the setting's name; a key with no
            // matching setting throws SettingsPropertyNotFoundException at run time.
            get {
                return ((string)(this["PrinoLix_net_merchantware_transport_TransportService"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://genius.merchantware.net/v1/Reporting.asmx")]
        public string PrinoLix_net_merchantware_genius_MustangReporting {
            get {
                return ((string)(this["PrinoLix_net_merchantware_genius_MustangReporting"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ps1.merchantware.net/Merchantware/ws/RetailTransaction/v4/Credit.asmx" +
            "")]
        public string PrinoLix_net_merchantware_ps1_Credit {
            get {
                return ((string)(this["PrinoLix_net_merchantware_ps1_Credit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ps1.merchantware.net/Merchantware/ws/ExtensionServices/v4/Giftcard.asmx")]
        public string PrinoLix_net_merchantware_ps11_Giftcard {
            get {
                return ((string)(this["PrinoLix_net_merchantware_ps11_Giftcard"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://trans.worldpay.us/Web/services/TransactionService")]
        public string PrinoLix_us_worldpay_trans_TransactionSOAPBindingImplService {
            get {
                return ((string)(this["PrinoLix_us_worldpay_trans_TransactionSOAPBindingImplService"]));
            }
        }

        /// <summary>
        /// This property and the others ending in 1 have the same default address as an earlier
        /// property but their own key, so each can be overridden separately in configuration.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://genius.merchantware.net/v1/Reporting.asmx")]
        public string PrinoLix_net_merchantware_genius_MustangReporting1 {
            get {
                return ((string)(this["PrinoLix_net_merchantware_genius_MustangReporting1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ps1.merchantware.net/Merchantware/ws/RetailTransaction/v4/Credit.asmx" +
            "")]
        public string PrinoLix_net_merchantware_ps1_Credit1 {
            get {
                return ((string)(this["PrinoLix_net_merchantware_ps1_Credit1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://transport.merchantware.net/v4/transportService.asmx")]
        public string PrinoLix_net_merchantware_transport_TransportService1 {
            get {
                return ((string)(this["PrinoLix_net_merchantware_transport_TransportService1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://trans.worldpay.us/Web/services/TransactionService")]
        public string PrinoLix_us_worldpay_trans_TransactionSOAPBindingImplService1 {
            get {
                return ((string)(this["PrinoLix_us_worldpay_trans_TransactionSOAPBindingImplService1"]));
            }
        }

        /// <summary>
        /// The properties from here on use a different name prefix and repeat default addresses
        /// listed above, but each still reads its own key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://genius.merchantware.net/v1/Reporting.asmx")]
        public string RenraVelCard_net_merchantware_genius_MustangReporting {
            get {
                return ((string)(this["RenraVelCard_net_merchantware_genius_MustangReporting"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://ps1.merchantware.net/Merchantware/ws/RetailTransaction/v4/Credit.asmx" +
            "")]
        public string RenraVelCard_net_merchantware_ps1_Credit {
            get {
                return ((string)(this["RenraVelCard_net_merchantware_ps1_Credit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://transport.merchantware.net/v4/transportService.asmx")]
        public string RenraVelCard_net_merchantware_transport_TransportService {
            get {
                return ((string)(this["RenraVelCard_net_merchantware_transport_TransportService"]));
            }
        }

        /// <summary>
        /// Like the others, this getter casts the stored object to string, so a stored value of
        /// another type would throw InvalidCastException.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://trans.worldpay.us/Web/services/TransactionService")]
        public string RenraVelCard_us_worldpay_trans_TransactionSOAPBindingImplService {
            get {
                return ((string)(this["RenraVelCard_us_worldpay_trans_TransactionSOAPBindingImplService"]));
            }
        }
    }
}
