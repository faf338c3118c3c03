/*
 * Sends card and gift-card transactions to the MerchantWare web service proxies and to an HTTP
 * `/pos` endpoint at a caller-supplied IP and Port, then turns each result into a `ResponseData`
 * plus XML text. Card sales and pre-auths first get a transport key from the transport service and
 * then fetch the final result from the endpoint by that key. Adjust, void, return and settlement
 * calls go straight to the credit service. Gift-card calls go to the gift service. The shared
 * helpers copy each proxy response into `ResponseData` and write request and response XML strings
 * through out parameters. The running and identifier state read in the constructor gates only
 * `ProcessTransaction`.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Windows.Forms;



namespace PrinoLix.Cayan
{
    /// <summary>
    /// One instance keeps the running flag and identifier read at construction. Every other member
    /// builds its own proxy objects per call, so separate calls share no network objects.
    /// </summary>
    public class ProcessCayan
    {
        /// <summary>
        /// Set once by the constructor but publicly writable. `ProcessTransaction` reads it at call
        /// time, so changing it after construction changes which branch that method takes.
        /// </summary>
        public bool IsAppRunning { get; set; }
        /// <summary>
        /// Stays null unless the constructor found the app running. A null value fails the
        /// fixed-string comparison in `ProcessTransaction`, giving the POS999 result.
        /// </summary>
        public string strGUID { get; set; }

        /// <summary>
        /// Reads process state once. A long-lived instance will not notice the app starting or
        /// stopping later unless a caller sets the properties again.
        /// </summary>
        public ProcessCayan()
        { 
            IsAppRunning = App_Code.ProcessRunning.CheckAppRunning();
            // The identifier is only fetched when the running check passed. Otherwise `strGUID`
            // keeps its default of null.
            if (IsAppRunning)
            {
                strGUID = App_Code.ProcessRunning.GetAssemblyGUID();
            }
        }

        /// <summary>
        /// Creates a transaction on the transport service and returns only its transport key; the
        /// validation key and all other response fields are dropped. It does no activation or
        /// running check, and any exception from parsing or the service call reaches the caller.
        /// </summary>
        public string GetTransportKey(RequestData requestData)
        {
            net.merchantware.transport.TransportRequest transportRequest = new net.merchantware.transport.TransportRequest();
            transportRequest.TransactionType = requestData.TransactionType;                                     //TransactionType
            // `decimal.Parse` uses the current culture. For example, "12.50" parses to 12.50 where
            // '.' is the decimal separator, while an empty or non-numeric `Amount` throws
            // `FormatException` before any network call.
            transportRequest.Amount = decimal.Parse(requestData.Amount);                                        //Amount
            transportRequest.ClerkId = requestData.ClerkId;                                                     //ClerkID
            transportRequest.OrderNumber = requestData.OrderNumber;                                             //OrderNumber
            transportRequest.Dba = requestData.Dba;                                                             //DBA
            transportRequest.SoftwareName = requestData.SoftwareName;                                           //SoftwareName required
            transportRequest.SoftwareVersion = requestData.SoftwareVersion;                                     //SoftwareVersion required
            transportRequest.TransactionId = requestData.TransactionId;                                         //TransactionID required
            transportRequest.AddressLine1 = requestData.AddressLine1;                                           //AddressLine1
            transportRequest.Zip = requestData.Zip;                                                             //Zip
            transportRequest.Cardholder = requestData.Cardholder;                                               //Cardholder
            transportRequest.ForceDuplicate = requestData.ForceDuplicate;                                       //ForceDuplicate
            // Here the customer code is taken from `ClientID`. The sale path in
            // `ProcessTransaction` takes it from `CustomerCode`.
            transportRequest.CustomerCode = requestData.ClientID;                                               //CustomerCode
            transportRequest.PoNumber = requestData.PoNumber;                                                   //PONumber
            transportRequest.TaxAmount = requestData.TaxAmount;                                                 //TaxAmount

            // The entry method is matched case-insensitively through `ToUpper`. For example,
            // "KeyedSwiped" becomes "KEYEDSWIPED" and selects `EntryMode.KeyedSwiped`. A null
            // `EntryMethod` throws `NullReferenceException` on `ToString`.
            switch (requestData.EntryMethod.ToString().ToUpper())
            {
                case "UNDEFINED":                                                                               //EntryMethod = "Undefined";
                    transportRequest.EntryMode = net.merchantware.transport.EntryMode.Undefined;
                    break;
                case "KEYED":                                                                                   //EntryMethod = "Keyed";
                    transportRequest.EntryMode = net.merchantware.transport.EntryMode.Keyed;
                    break;
                case "SWIPED":                                                                                  //EntryMethod = "Swiped";
                    transportRequest.EntryMode = net.merchantware.transport.EntryMode.Swiped;
                    break;
                case "KEYEDSWIPED":                                                                             //EntryMethod = "KeyedSwiped";
                    transportRequest.EntryMode = net.merchantware.transport.EntryMode.KeyedSwiped;
                    break;
                // Any other text leaves `EntryMode` at whatever value the new `TransportRequest`
                // already held, and the request is still sent.
                default:
                    break;
            }

            net.merchantware.transport.TransportService transportService = new net.merchantware.transport.TransportService();
            // This is a blocking web service call using the merchant name, site ID and key as
            // credentials. A failure here throws out of the method, because nothing in it catches
            // exceptions.
            net.merchantware.transport.TransportResponse transportResponse = transportService.CreateTransaction(requestData.MerchantName, requestData.MerchantSiteID, requestData.MerchantKey, transportRequest);
            string strTransportKey = transportResponse.TransportKey;

            // May be null or empty if the service returned no key; the caller receives it as is.
            return strTransportKey;

        }

        /// <summary>
        /// Single entry point for card transactions, dispatched on `TransactionType`. Activation is
        /// checked first and the running and identifier state second. For example, an unactivated
        /// install gets POS998 even when the app is not running; POS999 is returned only once
        /// activation passes. On success `RequestXML` logs the inputs sent and `ResponseXML` holds
        /// the result XML from the branch that ran.
        /// </summary>
        public ResponseData ProcessTransaction(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            // The default `ResponseData` is what the caller gets when `TransactionType` matches no
            // case, because no branch then assigns it.
            ResponseData responseData = new ResponseData();
            string strResponseXML = string.Empty;
            // Both out parameters start empty so every path leaves them assigned. The failure
            // paths fill only `ResponseXML`, so `RequestXML` stays empty there.
            RequestXML = string.Empty;        
            ResponseXML = string.Empty;       
            

            if (App_Code.Activation.CheckActivation())
            {
                // Requires both the running flag and an exact, case-sensitive match of the
                // identifier with this fixed string. Any other value, including null, falls to the
                // POS999 branch.
                if (IsAppRunning == true && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00")
                {
                    // The request log is a separate XML document. Each branch appends its own
                    // fields, and the closing tag and assignment happen after the switch, so a
                    // thrown exception leaves `RequestXML` unset.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<RequestData>");

                    // The credit proxy and an empty response object are created for every branch.
                    // Only adjust, void and return replace `creditResponse4`; settlement uses a
                    // different response type.
                    net.merchantware.ps1.Credit credit = new net.merchantware.ps1.Credit();
                    net.merchantware.ps1.CreditResponse4 creditResponse4 = new net.merchantware.ps1.CreditResponse4();

                    // Matching is case-insensitive through `ToUpper`, so "Sale" and "sale" both
                    // hit "SALE". An unknown type matches no case: `responseData` stays empty,
                    // `ResponseXML` stays empty, and `RequestXML` holds just the header with an
                    // empty `RequestData` element.
                    switch (requestData.TransactionType.ToUpper())
                    {
                        // These three types share one path. First a transport request is created
                        // on the transport service, then the endpoint at `IP`:`Port` is asked for
                        // the result under the returned transport key.
                        case "LEVEL2SALE":
                        case "SALE":
                        case "PREAUTH":
                            net.merchantware.transport.TransportRequest transportRequest = new net.merchantware.transport.TransportRequest();
                            transportRequest.TransactionType = requestData.TransactionType;                                     //TransactionType
                            // Same culture-dependent parse as in `GetTransportKey`. A bad amount
                            // throws here, before any service call, and the exception reaches the
                            // caller.
                            transportRequest.Amount = decimal.Parse(requestData.Amount);                                        //Amount
                            transportRequest.ClerkId = requestData.ClerkId;                                                     //ClerkID
                            transportRequest.OrderNumber = requestData.OrderNumber;                                             //OrderNumber
                            transportRequest.Dba = requestData.Dba;                                                             //DBA
                            transportRequest.SoftwareName = requestData.SoftwareName;                                           //SoftwareName required
                            transportRequest.SoftwareVersion = requestData.SoftwareVersion;                                     //SoftwareVersion required
                            transportRequest.TransactionId = requestData.TransactionId;                                         //TransactionID required
                            transportRequest.AddressLine1 = requestData.AddressLine1;                                           //AddressLine1
                            transportRequest.Zip = requestData.Zip;                                                             //Zip
                            transportRequest.Cardholder = requestData.Cardholder;                                               //Cardholder
                            transportRequest.ForceDuplicate = requestData.ForceDuplicate;                                       //ForceDuplicate
                            // This path takes the customer code from `CustomerCode`, while
                            // `GetTransportKey` uses `ClientID`.
                            transportRequest.CustomerCode = requestData.CustomerCode;                                           //CustomerCode
                            transportRequest.PoNumber = requestData.PoNumber;                                                   //PONumber
                            transportRequest.TaxAmount = requestData.TaxAmount;                                                 //TaxAmount

                            net.merchantware.transport.TransportService transportService = new net.merchantware.transport.TransportService();
                            // Exceptions from this call are not caught in this method, so a failed
                            // transport request throws out of `ProcessTransaction` with no XML
                            // returned.
                            net.merchantware.transport.TransportResponse transportResponse = transportService.CreateTransaction(requestData.MerchantName, requestData.MerchantSiteID, requestData.MerchantKey, transportRequest);
                            string strTransportKey = transportResponse.TransportKey;
                            // The validation key is stored on the result as `ValidationKey_Req` by
                            // `ParseResponseResult`, beside the `ValidationKey_Res` read back from
                            // the endpoint, so the caller can compare the two.
                            string strValidationKey = transportResponse.ValidationKey;

                            // Does an HTTP GET against the endpoint and blocks until it answers.
                            // Network and XML errors are caught inside and come back as
                            // ApprovalStatus "WebError" rather than as exceptions.
                            responseData = ParseResponseResult(requestData.IP, requestData.Port, strTransportKey, strValidationKey, out strResponseXML);
                            ResponseXML = strResponseXML;

                            // The request log is written after the response arrives but records
                            // only the caller's inputs, not anything the endpoint returned.
                            sb.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
                            sb.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
                            sb.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
                            sb.AppendLine("<TransactionType>" + requestData.TransactionType + "</TransactionType>");
                            sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                            sb.AppendLine("<ClerkId>" + requestData.ClerkId + "</ClerkId>");
                            sb.AppendLine("<OrderNumber>" + requestData.OrderNumber + "</OrderNumber>");
                            sb.AppendLine("<Dba>" + requestData.Dba + "</Dba>");
                            sb.AppendLine("<SoftwareName>" + requestData.SoftwareName + "</SoftwareName>");
                            sb.AppendLine("<SoftwareVersion>" + requestData.SoftwareVersion + "</SoftwareVersion>");
                            sb.AppendLine("<TransactionId>" + requestData.TransactionId + "</TransactionId>");
                            sb.AppendLine("<AddressLine1>" + requestData.AddressLine1 + "</AddressLine1>");
                            sb.AppendLine("<Zip>" + requestData.Zip + "</Zip>");
                            sb.AppendLine("<Cardholder>" + requestData.Cardholder + "</Cardholder>");
                            sb.AppendLine("<ForceDuplicate>" + requestData.ForceDuplicate + "</ForceDuplicate>");
                            sb.AppendLine("<CustomerCode>" + requestData.CustomerCode + "</CustomerCode>");
                            sb.AppendLine("<PoNumber>" + requestData.PoNumber + "</PoNumber>");
                            sb.AppendLine("<TaxAmount>" + requestData.TaxAmount + "</TaxAmount>");

                            // The keys come from the transport response, so the log ties this
                            // request to the endpoint lookup made above.
                            sb.AppendLine("<TransportKey>" + strTransportKey + "</TransportKey>");
                            sb.AppendLine("<ValidationKey>" + strValidationKey + "</ValidationKey>");
                            break;

                        // Posts an authorization against an earlier transaction identified by
                        // `Token`. `Amount` is passed as the raw string here, not parsed to
                        // decimal as on the sale path.
                        case "ADJUST":
                            creditResponse4 = credit.PostAuthorization(requestData.MerchantName,                     //MerchantName
                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                       requestData.Token,                            //Token
                                                                       requestData.Amount,                           //Amount
                                                                       requestData.RegisterNumber,                   //RegisterNumber
                                                                       requestData.TransactionId);                   //TransactionID Required
                       
                            // Converts the proxy response into `ResponseData` and writes the
                            // result XML; the same helper serves the adjust, void and return
                            // branches.
                            responseData = MakeResponseXML(creditResponse4, out strResponseXML);
                            ResponseXML = strResponseXML;

                            sb.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
                            sb.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
                            sb.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
                            sb.AppendLine("<InvoiceNumber>" + requestData.InvoiceNumber + "</InvoiceNumber>");
                            sb.AppendLine("<Token>" + requestData.Token + "</Token>");
                            sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                            sb.AppendLine("<RegisterNumber>" + requestData.RegisterNumber + "</RegisterNumber>");
                            sb.AppendLine("<TransactionId>" + requestData.TransactionId + "</TransactionId>");
                            break;

                        // A void needs no amount or invoice, only the token of the transaction
                        // being voided, plus the register number and transaction ID.
                        case "VOID":
                            creditResponse4 = credit.Void(requestData.MerchantName,                                   //MerchantName
                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                       requestData.Token,                            //Token
                                                                       requestData.RegisterNumber,                   //RegisterNumber
                                                                       requestData.TransactionId);                   //TransactionID Required

                            responseData = MakeResponseXML(creditResponse4, out strResponseXML);
                            ResponseXML = strResponseXML;

                            sb.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
                            sb.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
                            sb.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
                            sb.AppendLine("<Token>" + requestData.Token + "</Token>");
                            sb.AppendLine("<RegisterNumber>" + requestData.RegisterNumber + "</RegisterNumber>");
                            sb.AppendLine("<TransactionId>" + requestData.TransactionId + "</TransactionId>");
                            break;

                        // A return is sent as a refund against the token with an amount and
                        // invoice number, using the same argument order as the adjust call.
                        case "RETURN":
                            creditResponse4 = credit.Refund(requestData.MerchantName,                                //MerchantName
                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                       requestData.Token,                            //Token
                                                                       requestData.Amount,                           //Amount
                                                                       requestData.RegisterNumber,                   //RegisterNumber
                                                                       requestData.TransactionId);                   //TransactionID Required

                            responseData = MakeResponseXML(creditResponse4, out strResponseXML);
                            ResponseXML = strResponseXML;

                            sb.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
                            sb.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
                            sb.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
                            sb.AppendLine("<InvoiceNumber>" + requestData.InvoiceNumber + "</InvoiceNumber>");
                            sb.AppendLine("<Token>" + requestData.Token + "</Token>");
                            sb.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
                            sb.AppendLine("<RegisterNumber>" + requestData.RegisterNumber + "</RegisterNumber>");
                            sb.AppendLine("<TransactionId>" + requestData.TransactionId + "</TransactionId>");
                            break;

                        // Settlement sends only the merchant credentials and returns a batch
                        // response, so it uses the batch helper instead of `MakeResponseXML`.
                        case "SETTLEMENT":
                            net.merchantware.ps1.BatchResponse4 batchResponse4 = credit.SettleBatch(requestData.MerchantName,                    //MerchantName
                                                                                                    requestData.MerchantSiteID,                  //MerchantSiteID
                                                                                                    requestData.MerchantKey);                    //MerchantKey
                            

                            responseData = MakeSettleResponseXML(batchResponse4, out strResponseXML);
                            ResponseXML = strResponseXML;

                            sb.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
                            sb.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
                            sb.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
                            break;

                        // Asks the endpoint for its status. Unlike the sale lookup, `CheckStatus`
                        // catches no exceptions, so an unreachable endpoint throws out of
                        // `ProcessTransaction`.
                        case "STATUSCHECK":
                            responseData = CheckStatus(requestData.IP, requestData.Port, out strResponseXML);
                            ResponseXML = strResponseXML;

                            // Only the endpoint address is logged, since a status check sends no
                            // merchant data.
                            sb.AppendLine("<IP>" + requestData.IP + "</IP>");
                            sb.AppendLine("<Port>" + requestData.Port + "</Port>");
                            break;
                    }

                    sb.AppendLine("</RequestData>");

                    // Assigned only after one of the switch outcomes finished without throwing.
                    RequestXML = sb.ToString();
                }
                else
                {
                    // Reached when activation passed but the app was not found running at
                    // construction or its identifier differs from the fixed string. No request is
                    // sent.
                    responseData.ApprovalStatus = "POS999";
                    responseData.ErrorMessage = "APP NOT RUNNING";
                    responseData.ResponseMessage = "PrinoLix Solutions is not running.";

                    // Writes the same three fields just set on `responseData` as a
                    // `TransactionResult` document, so callers that read only `ResponseXML` still
                    // see the error.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<TransactionResult>");
                    sb.AppendLine("<ApprovalStatus>" + responseData.ApprovalStatus + "</ApprovalStatus>");
                    sb.AppendLine("<ErrorMessage>" + responseData.ErrorMessage + "</ErrorMessage>");
                    sb.AppendLine("<ResponseMessage>" + responseData.ResponseMessage + "</ResponseMessage>");
                    sb.AppendLine("</TransactionResult>");

                    ResponseXML = sb.ToString();
                }
            }
            else
            {
                // Activation is checked before any other condition, so this code wins over POS999
                // whenever both would apply.
                responseData.ApprovalStatus = "POS998";
                responseData.ErrorMessage = "ACTIVATION ERROR";
                responseData.ResponseMessage = "PrinoLix Solutions is not properly activated.";

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                sb.AppendLine("<TransactionResult>");
                sb.AppendLine("<ApprovalStatus>" + responseData.ApprovalStatus + "</ApprovalStatus>");
                sb.AppendLine("<ErrorMessage>" + responseData.ErrorMessage + "</ErrorMessage>");
                sb.AppendLine("<ResponseMessage>" + responseData.ResponseMessage + "</ResponseMessage>");
                sb.AppendLine("</TransactionResult>");

                ResponseXML = sb.ToString();
            }
            
            return responseData;
        }

        /// <summary>
        /// Fetches the final result for a transport key from the endpoint and maps known
        /// `TransactionResult` fields into `ResponseData`. The raw body is returned through
        /// `strResponseXML` before parsing, so it is kept even when parsing later fails.
        /// </summary>
        private ResponseData ParseResponseResult(string IP, string Port, string strTransportKey, string strValidationKey, out string strResponseXML)
        {
            ResponseData responseData = new ResponseData();
            strResponseXML = string.Empty;

            // The keys are set before the request so they are still present on the result when the
            // catch block reports a "WebError".
            responseData.TransportKey = strTransportKey;
            responseData.ValidationKey_Req = strValidationKey;


            string strURL = "http://" + IP + ":" + Port + "/pos?TransportKey=" + strTransportKey + "&Format=XML";
            // This call sits outside the try, so a malformed IP or Port makes `WebRequest.Create`
            // throw to the caller instead of producing a "WebError" result.
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(strURL);
            myReq.Method = "GET";
            // Covers the request, reading and parsing. `GetResponse` throws `WebException` for
            // connection failures and for HTTP error statuses, and malformed XML throws
            // `XmlException`; both end in the catch below.
            try
            {
                using (HttpWebResponse resp = (HttpWebResponse)myReq.GetResponse())
                {
                    using (Stream respStream = resp.GetResponseStream())
                    {
                        // Reads the whole body into memory so the same text can be both returned
                        // and parsed.
                        StreamReader sr = new StreamReader(respStream);
                        string strResp = sr.ReadToEnd();
                        strResponseXML = strResp;

                        XmlReader reader = XmlReader.Create(new StringReader(strResp));
                        // Scans the whole document. Only a `TransactionResult` element triggers
                        // field extraction; everything else is skipped.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name == "TransactionResult")
                                {
                                    // Walks the children of `TransactionResult` until the reader
                                    // sits on an end tag. Each field block below finishes with an
                                    // extra `Read` past its own end tag, so the loop normally
                                    // stops only at the closing `TransactionResult` tag.
                                    while (reader.NodeType != XmlNodeType.EndElement)
                                    {
                                        reader.Read();
                                    
                                        // Field pattern used throughout: when the reader is on the
                                        // named element, read forward to its end tag, keep the
                                        // last text node seen, then read once more past the end
                                        // tag. For an empty element such as `<Status/>`, the inner
                                        // loop is skipped and the value stays unset.
                                        if (reader.Name == "Status")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.ApprovalStatus = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        // The checks run one after another on the same node. After
                                        // a block moves the reader past its end tag, a later check
                                        // in this chain can still match the element the reader
                                        // landed on.
                                        if (reader.Name == "AmountApproved")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.AmountApproved = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "AuthorizationCode")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.AuthorizationCode = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "Cardholder")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.Cardholder = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "AccountNumber")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.AccountNumber = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "PaymentType")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.PaymentType = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }

                                        // The endpoint's `EntryMode` is stored in `EntryMethod`,
                                        // the name `ResponseData` uses.
                                        if (reader.Name == "EntryMode")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.EntryMethod = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }

                                        // `ErrorMessage` is handled in two ways. An empty element
                                        // reads one node ahead and takes that node's `Value`;
                                        // otherwise the usual text capture runs.
                                        if (reader.Name == "ErrorMessage")
                                        {
                                            if (reader.IsEmptyElement)
                                            {
                                                // After an empty element the next node is whatever
                                                // follows it, and its `Value` becomes the error
                                                // message as is.
                                                reader.Read();
                                                responseData.ErrorMessage = reader.Value;
                                            }
                                            else
                                            {
                                                // This loop has no `IsEmptyElement` guard because
                                                // the empty case was already split off above.
                                                while (reader.NodeType != XmlNodeType.EndElement)
                                                {
                                                    reader.Read();
                                                    if (reader.NodeType == XmlNodeType.Text)
                                                    {
                                                        responseData.ErrorMessage = reader.Value;
                                                    }
                                                }
                                                reader.Read();
                                            }
                                        }

                                        if (reader.Name == "Token")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.Token = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "TransactionDate")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.TransactionDate = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "TransactionType")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.TransactionType = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        if (reader.Name == "ResponseType")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.ResponseType = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }
                                        // The endpoint's key goes to `ValidationKey_Res`, leaving
                                        // `ValidationKey_Req` from the transport service untouched
                                        // for comparison.
                                        if (reader.Name == "ValidationKey")
                                        {
                                            while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                if (reader.NodeType == XmlNodeType.Text)
                                                {
                                                    responseData.ValidationKey_Res = reader.Value;
                                                }
                                            }
                                            reader.Read();
                                        }

                                        // `AdditionalParameters` holds nested groups. This loop
                                        // reads until an end tag, looking for `SignatureData` and
                                        // `AmountDetails` inside it.
                                        if (reader.Name == "AdditionalParameters")
                                        {
                                            while (reader.NodeType != XmlNodeType.EndElement)
                                            {
                                                reader.Read();
                                                // Signature data is captured as the text of its
                                                // element, with the same last-text-node rule as the
                                                // top-level fields.
                                                if (reader.Name == "SignatureData")
                                                {
                                                    while (reader.NodeType != XmlNodeType.EndElement)
                                                    {
                                                        reader.Read();
                                                        if (reader.NodeType == XmlNodeType.Text)
                                                        {
                                                            responseData.SignatureData = reader.Value;
                                                        }
                                                    }
                                                    reader.Read();
                                                }

                                                // Each pass reads one node and checks it against the
                                                // amount sub-fields. The loop ends when the reader
                                                // reaches an end tag that no sub-field block
                                                // consumed.
                                                if (reader.Name == "AmountDetails")
                                                {
                                                    while (reader.NodeType != XmlNodeType.EndElement)
                                                    {
                                                        reader.Read();
                                                        // Tip, cashback, donation, surcharge and remaining
                                                        // balance all use the text-capture pattern without
                                                        // an empty-element guard.
                                                        if (reader.Name == "UserTip")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.NodeType == XmlNodeType.Text)
                                                                {
                                                                    responseData.UserTip = reader.Value;
                                                                }
                                                            }
                                                            reader.Read();
                                                        }

                                                        if (reader.Name == "Cashback")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.NodeType == XmlNodeType.Text)
                                                                {
                                                                    responseData.Cashback = reader.Value;
                                                                }
                                                            }
                                                            reader.Read();
                                                        }

                                                        if (reader.Name == "Donation")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.NodeType == XmlNodeType.Text)
                                                                {
                                                                    responseData.Donation = reader.Value;
                                                                }
                                                            }
                                                            reader.Read();
                                                        }

                                                        if (reader.Name == "Surcharge")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.NodeType == XmlNodeType.Text)
                                                                {
                                                                    responseData.Surcharge = reader.Value;
                                                                }
                                                            }
                                                            reader.Read();
                                                        }

                                                        if (reader.Name == "RemainingCardBalance")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.NodeType == XmlNodeType.Text)
                                                                {
                                                                    responseData.RemainingCardBalance = reader.Value;
                                                                }
                                                            }
                                                            reader.Read();
                                                        }

                                                        // `Discount` has a further level: only its `Total`
                                                        // child is captured, into `DiscountTotal`; other
                                                        // children are read past.
                                                        if (reader.Name == "Discount")
                                                        {
                                                            while (reader.NodeType != XmlNodeType.EndElement)
                                                            {
                                                                reader.Read();
                                                                if (reader.Name == "Total")
                                                                {
                                                                    while (reader.NodeType != XmlNodeType.EndElement)
                                                                    {
                                                                        reader.Read();
                                                                        if (reader.NodeType == XmlNodeType.Text)
                                                                        {
                                                                            responseData.DiscountTotal = reader.Value;
                                                                        }
                                                                    }
                                                                    reader.Read();
                                                                }
                                                            }
                                                        }

                                                        // Moves past the node left by the checks above
                                                        // before the loop condition tests for an end tag
                                                        // again.
                                                        reader.Read();
                                                    }
                                                }
                                                
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure becomes status "WebError" with the exception text. Fields parsed
                // before the failure and the transport and validation keys stay on the result.
                responseData.ApprovalStatus = "WebError";
                responseData.ErrorMessage = ex.Message;
            }

            return responseData;
        }

        /// <summary>
        /// Copies a credit response into `ResponseData` and writes the same values as
        /// `TransactionResult` XML, used by the adjust, void and return branches. The response
        /// amount is stored as `AmountApproved`, and enum fields are converted with `ToString`.
        /// </summary>
        private ResponseData MakeResponseXML(net.merchantware.ps1.CreditResponse4 creditResponse4, out string strXML)
        {
            ResponseData responseData = new ResponseData();
            strXML = string.Empty;

            responseData.AmountApproved = creditResponse4.Amount;
            responseData.ApprovalStatus = creditResponse4.ApprovalStatus;
            responseData.AuthorizationCode = creditResponse4.AuthorizationCode;
            responseData.AvsResponse = creditResponse4.AvsResponse;
            responseData.Cardholder = creditResponse4.Cardholder;
            responseData.CardNumber = creditResponse4.CardNumber;
            // `CardType`, `EntryMode` and `TransactionType` are enums on the proxy, so their names
            // are stored as strings.
            responseData.CardType = creditResponse4.CardType.ToString();
            responseData.CvResponse = creditResponse4.CvResponse;
            responseData.EntryMethod = creditResponse4.EntryMode.ToString();
            responseData.ErrorMessage = creditResponse4.ErrorMessage;
            responseData.ExtraData = creditResponse4.ExtraData;
            responseData.InvoiceNumber = creditResponse4.InvoiceNumber;
            responseData.Token = creditResponse4.Token;
            responseData.TransactionDate = creditResponse4.TransactionDate;
            responseData.TransactionType = creditResponse4.TransactionType.ToString();

            // The XML mirrors the proxy field names, except that entry mode is written under an
            // `EntryMethod` element. Values are concatenated as is, so enum names and null fields
            // (as empty text) appear exactly as `ToString` or string concatenation yields them.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<TransactionResult>");
            sb.AppendLine("<Amount>" + creditResponse4.Amount + "</Amount>");
            sb.AppendLine("<ApprovalStatus>" + creditResponse4.ApprovalStatus + "</ApprovalStatus>");
            sb.AppendLine("<AuthorizationCode>" + creditResponse4.AuthorizationCode+ "</AuthorizationCode>");
            sb.AppendLine("<AvsResponse>" + creditResponse4.AvsResponse + "</AvsResponse>");
            sb.AppendLine("<Cardholder>" + creditResponse4.Cardholder + "</Cardholder>");
            sb.AppendLine("<CardNumber>" + creditResponse4.CardNumber + "</CardNumber>");
            sb.AppendLine("<CardType>" + creditResponse4.CardType + "</CardType>");
            sb.AppendLine("<CvResponse>" + creditResponse4.CvResponse + "</CvResponse>");
            sb.AppendLine("<EntryMethod>" + creditResponse4.EntryMode + "</EntryMethod>");
            sb.AppendLine("<ErrorMessage>" + creditResponse4.ErrorMessage + "</ErrorMessage>");
            sb.AppendLine("<ExtraData>" + creditResponse4.ExtraData + "</ExtraData>");
            sb.AppendLine("<InvoiceNumber>" + creditResponse4.InvoiceNumber + "</InvoiceNumber>");
            sb.AppendLine("<Token>" + creditResponse4.Token + "</Token>");
            sb.AppendLine("<TransactionDate>" + creditResponse4.TransactionDate + "</TransactionDate>");
            sb.AppendLine("<TransactionType>" + creditResponse4.TransactionType + "</TransactionType>");
            sb.AppendLine("</TransactionResult>");

            strXML = sb.ToString();

            return responseData;
        }

        /// <summary>
        /// Maps a settlement batch response the same way: copies the fields into `ResponseData` and
        /// writes them as `TransactionResult` XML.
        /// </summary>
        private ResponseData MakeSettleResponseXML(net.merchantware.ps1.BatchResponse4 batchResponse4, out string strXML)
        {
            ResponseData responseData = new ResponseData();
            strXML = string.Empty;

            responseData.AuthorizationCode = batchResponse4.AuthorizationCode;
            responseData.BatchAmount = batchResponse4.BatchAmount;
            responseData.BatchStatus = batchResponse4.BatchStatus;
            responseData.ErrorMessage= batchResponse4.ErrorMessage;
            responseData.ExtraData = batchResponse4.ExtraData;
            responseData.Token = batchResponse4.Token;
            // `TransactionCount` is stored on `ResponseData` as a string, while the XML gets the
            // same value through concatenation.
            responseData.TransactionCount = batchResponse4.TransactionCount.ToString();
            responseData.TransactionDate = batchResponse4.TransactionDate;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<TransactionResult>");
            sb.AppendLine("<AuthorizationCode>" + batchResponse4.AuthorizationCode + "</AuthorizationCode>");
            sb.AppendLine("<BatchAmount>" + batchResponse4.BatchAmount + "</BatchAmount>");
            sb.AppendLine("<BatchStatus>" + batchResponse4.BatchStatus + "</BatchStatus>");
            sb.AppendLine("<ErrorMessage>" + batchResponse4.ErrorMessage + "</ErrorMessage>");
            sb.AppendLine("<ExtraData>" + batchResponse4.ExtraData + "</ExtraData>");
            sb.AppendLine("<Token>" + batchResponse4.Token + "</Token>");
            sb.AppendLine("<TransactionCount>" + batchResponse4.TransactionCount + "</TransactionCount>");
            sb.AppendLine("<TransactionDate>" + batchResponse4.TransactionDate + "</TransactionDate>");
            sb.AppendLine("</TransactionResult>");

            strXML = sb.ToString();

            return responseData;
        }

        /// <summary>
        /// Asks the endpoint at the request's `IP` and `Port` to cancel whatever it is doing. It
        /// has no activation or running check, catches no exceptions, and returns no raw XML, so
        /// only the parsed fields reach the caller.
        /// </summary>
        public ResponseData CancelTransaction(RequestData requestData)
        {
            ResponseData responseData = new ResponseData();

            

            string strURL = "http://" + requestData.IP + ":" + requestData.Port + "/pos?Action=Cancel&Format=XML";
            // Create a new WebRequest object to the mentioned URL.
            WebRequest req = WebRequest.Create(strURL);

            // Set the Method property of the request to GET.
            req.Method = "GET";
                       
            // Get the response stream.
            using (WebResponse resp = req.GetResponse())
            {
                using (Stream respStream = resp.GetResponseStream())
                {
                    // Parses directly from the network stream without buffering it, which is why
                    // the raw text cannot be returned as the other lookups do.
                    XmlReader reader = XmlReader.Create(respStream);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Only `Status`, `ResponseMessage` and `AdditionalParameters` inside
                            // `CancelResult` are captured; the loop stops at the first end tag
                            // left after the blocks run.
                            if (reader.Name == "CancelResult")
                            {
                                while (reader.NodeType != XmlNodeType.EndElement)
                                {
                                    reader.Read();

                                    // The cancel status is stored in `ApprovalStatus`, the same
                                    // field the transaction paths use for their result code.
                                    if (reader.Name == "Status")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.ApprovalStatus = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    if (reader.Name == "ResponseMessage")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.ResponseMessage = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    // Only text nodes directly reachable before the first end tag
                                    // are kept. If `AdditionalParameters` contains child elements,
                                    // their text is captured up to the first child end tag, and
                                    // the last text seen becomes the value.
                                    if (reader.Name == "AdditionalParameters")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.AdditionalParameters = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // If no `CancelResult` element was found, every field of the result is still at its
            // default.
            return responseData;
        }

        /// <summary>
        /// Queries the endpoint status and returns both the parsed fields and the raw body.
        /// Exceptions from the request or from parsing are not caught here and reach
        /// `ProcessTransaction`'s caller.
        /// </summary>
        private ResponseData CheckStatus(string IP, string Port, out string strResponseXML)
        {
            ResponseData responseData = new ResponseData();
            
            strResponseXML = string.Empty;

            string strURL = "http://" + IP + ":" + Port + "/pos?Action=Status&Format=XML";

            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create(strURL);
            myReq.Method = "GET";

            // The response is disposed when the block ends, after the body has been read into a
            // string.
            using (HttpWebResponse resp = (HttpWebResponse)myReq.GetResponse())
            {
                using (Stream respStream = resp.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(respStream);
                    string strResp = sr.ReadToEnd();

                    // Set before parsing, but an exception during parsing propagates, so the
                    // caller never receives it in that case.
                    strResponseXML = strResp;

                    XmlReader reader = XmlReader.Create(new StringReader(strResp));

                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Fields are read only inside `StatusResult`, using the same
                            // text-capture pattern as the cancel parser.
                            if (reader.Name == "StatusResult")
                            {
                                while (reader.NodeType != XmlNodeType.EndElement)
                                {
                                    reader.Read();

                                    // The endpoint's status goes into `ApprovalStatus`, the same
                                    // field the transaction paths use.
                                    if (reader.Name == "Status")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.ApprovalStatus = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    // `CurrentScreen`, `SerialNumber`, `ApplicationVersion` and
                                    // `OSVersion` are read only here and are not set by any other
                                    // method.
                                    if (reader.Name == "CurrentScreen")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.CurrentScreen = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    if (reader.Name == "ResponseMessage")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.ResponseMessage = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    if (reader.Name == "SerialNumber")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.SerialNumber = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    if (reader.Name == "ApplicationVersion")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.ApplicationVersion = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    if (reader.Name == "OSVersion")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.OSVersion = reader.Value;
                                            }
                                        }
                                        reader.Read();
                                    }
                                    // This block has no trailing `Read`, so the reader stays on
                                    // the `AdditionalParameters` end tag. That also ends the
                                    // `StatusResult` loop, and elements after it are not read.
                                    if (reader.Name == "AdditionalParameters")
                                    {
                                        while (reader.NodeType != XmlNodeType.EndElement)
                                        {
                                            reader.Read();
                                            if (reader.NodeType == XmlNodeType.Text)
                                            {
                                                responseData.AdditionalParameters = reader.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Fields missing from the response stay at their defaults; there is no error status
            // for an empty or unexpected body.
            return responseData;
        }

        /// <summary>
        /// Gift-card activation through the gift service, with no activation or running check. The
        /// helper builds both the request and response XML, so the flow matches the other gift
        /// methods. Exceptions from the service call reach the caller.
        /// </summary>
        public ResponseData ActivateCard(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            // The card number and amount go straight from `requestData`. `Amount` is passed as a
            // string, with no parse step as on the card sale path.
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.ActivateCard(requestData.MerchantName,                     //MerchantName
                                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                       requestData.Amount,                           //Amount
                                                                                       requestData.CardNumber,                       //CardNumber
                                                                                       "");

            // The helper returns the request XML too, built from `requestData` rather than from
            // what the service received.
            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Same as `ActivateCard` but calls the keyed variant of the service method with identical
        /// arguments.
        /// </summary>
        public ResponseData ActivateCardKeyed(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.ActivateCardKeyed(requestData.MerchantName,                     //MerchantName
                                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                       requestData.Amount,                           //Amount
                                                                                       requestData.CardNumber,                       //CardNumber
                                                                                       "");

            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Loads value onto a gift card. Its arguments and response handling match activation, so
        /// the result has the same shape.
        /// </summary>
        public ResponseData AddValue(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;
            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.AddValue(requestData.MerchantName,                     //MerchantName
                                                                                   requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                   requestData.MerchantKey,                      //MerchantKey
                                                                                   requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                   requestData.Amount,                           //Amount
                                                                                   requestData.CardNumber,                       //CardNumber
                                                                                   "");


            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Keyed variant of `AddValue`; only the service method called differs.
        /// </summary>
        public ResponseData AddValueKeyed(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;
            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.AddValueKeyed(requestData.MerchantName,                     //MerchantName
                                                                                   requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                   requestData.MerchantKey,                      //MerchantKey
                                                                                   requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                   requestData.Amount,                           //Amount
                                                                                   requestData.CardNumber,                       //CardNumber
                                                                                   "");


            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Charges a gift card for `Amount`. The result carries the remaining balance in
        /// `RemainingCardBalance` through the shared helper.
        /// </summary>
        public ResponseData Sale(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.Sale(requestData.MerchantName,                     //MerchantName
                                                                                                  requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                                  requestData.MerchantKey,                      //MerchantKey
                                                                                                  requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                                  requestData.Amount,                           //Amount
                                                                                                  requestData.CardNumber,                       //CardNumber
                                                                                                  "");

            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Keyed variant of the gift sale with the same arguments.
        /// </summary>
        public ResponseData SaleKeyed(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.SaleKeyed(requestData.MerchantName,                     //MerchantName
                                                                                                  requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                                  requestData.MerchantKey,                      //MerchantKey
                                                                                                  requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                                  requestData.Amount,                           //Amount
                                                                                                  requestData.CardNumber,                       //CardNumber
                                                                                                  "");

            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Voids a gift sale by `Token` and invoice number; no amount or card number is sent. The
        /// request XML from the helper still records `Amount` and `CardNumber` from `requestData`
        /// and does not include the token.
        /// </summary>
        public ResponseData VoidSale(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.VoidSale(requestData.MerchantName,                     //MerchantName
                                                                                  requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                  requestData.MerchantKey,                      //MerchantKey
                                                                                  requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                  requestData.Token,                            //Token
                                                                                  "");

            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Applies a tip amount to an earlier gift transaction identified by `Token`. The request
        /// XML records `CardNumber` from `requestData` rather than the token sent.
        /// </summary>
        public ResponseData ApplyTip(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftResponse4 giftResponse4 = giftcard.ApplyTip(requestData.MerchantName,                     //MerchantName
                                                                                  requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                  requestData.MerchantKey,                      //MerchantKey
                                                                                  requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                  requestData.Amount,                           //Amount
                                                                                  requestData.Token,                            //Token
                                                                                  "");

            responseData = MakeGiftResponseXML(requestData, giftResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Balance inquiry. It returns a loyalty response type with points fields, so it uses
        /// `MakeGiftBalanceResponseXML` instead of the gift sale helper.
        /// </summary>
        public ResponseData GetBalance(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftLoyaltyResponse4 giftLoyaltyResponse4 = giftcard.BalanceInquiry(requestData.MerchantName,                     //MerchantName
                                                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                                       requestData.CardNumber,                       //CardNumber
                                                                                                       "");

            responseData = MakeGiftBalanceResponseXML(requestData, giftLoyaltyResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Keyed variant of the balance inquiry with the same arguments and helper.
        /// </summary>
        public ResponseData GetBalanceKeyed(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string strReqXML = string.Empty;
            string strResXML = string.Empty;

            net.merchantware.ps11.Giftcard giftcard = new net.merchantware.ps11.Giftcard();
            net.merchantware.ps11.GiftLoyaltyResponse4 giftLoyaltyResponse4 = giftcard.BalanceInquiryKeyed(requestData.MerchantName,                     //MerchantName
                                                                                                       requestData.MerchantSiteID,                   //MerchantSiteID
                                                                                                       requestData.MerchantKey,                      //MerchantKey
                                                                                                       requestData.InvoiceNumber,                    //InvoiceNumber
                                                                                                       requestData.CardNumber,                       //CardNumber
                                                                                                       "");

            responseData = MakeGiftBalanceResponseXML(requestData, giftLoyaltyResponse4, out strReqXML, out strResXML);
            RequestXML = strReqXML;
            ResponseXML = strResXML;

            return responseData;
        }

        /// <summary>
        /// Maps a gift response into `ResponseData` and writes two XML documents: the result, and a
        /// request log built from `requestData` with a fixed set of fields whichever gift call
        /// produced the response.
        /// </summary>
        private ResponseData MakeGiftResponseXML(RequestData requestData, net.merchantware.ps11.GiftResponse4 giftResponse4, out string strReqXML, out string strResXM)
        {
            ResponseData responseData = new ResponseData();
            strReqXML = string.Empty;
            strResXM = string.Empty;

            responseData.AmountApproved = giftResponse4.Amount;
            responseData.ApprovalStatus = giftResponse4.ApprovalStatus;
            // The service's `CardBalance` is stored as `RemainingCardBalance`, the same field the
            // endpoint's `AmountDetails` fills on the card path.
            responseData.RemainingCardBalance = giftResponse4.CardBalance;
            responseData.CardNumber = giftResponse4.CardNumber;
            responseData.EntryMethod = giftResponse4.EntryMode.ToString();
            responseData.ErrorMessage = giftResponse4.ErrorMessage;
            responseData.ExtraData = giftResponse4.ExtraData;
            responseData.InvoiceNumber = giftResponse4.InvoiceNumber;
            responseData.MiscMessage = giftResponse4.MiscMessage;
            responseData.ResponseMessage = giftResponse4.ResponseMessage;
            responseData.Token = giftResponse4.Token;
            responseData.TransactionDate = giftResponse4.TransactionDate;
            responseData.TransactionType = giftResponse4.TransactionType.ToString();

            // Values are concatenated into the tags as is. Enum fields are written by name, and
            // null fields produce empty elements.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<TransactionResult>");
            sb.AppendLine("<Amount>" + giftResponse4.Amount + "</Amount>");
            sb.AppendLine("<ApprovalStatus>" + giftResponse4.ApprovalStatus + "</ApprovalStatus>");
            sb.AppendLine("<CardBalance>" + giftResponse4.CardBalance + "</CardBalance>");
            sb.AppendLine("<CardNumber>" + giftResponse4.CardNumber + "</CardNumber>");
            sb.AppendLine("<EntryMode>" + giftResponse4.EntryMode + "</EntryMode>");
            sb.AppendLine("<ErrorMessage>" + giftResponse4.ErrorMessage + "</ErrorMessage>");
            sb.AppendLine("<ExtraData>" + giftResponse4.ExtraData + "</ExtraData>");
            sb.AppendLine("<InvoiceNumber>" + giftResponse4.InvoiceNumber + "</InvoiceNumber>");
            sb.AppendLine("<MiscMessage>" + giftResponse4.MiscMessage + "</MiscMessage>");
            sb.AppendLine("<ResponseMessage>" + giftResponse4.ResponseMessage + "</ResponseMessage>");
            sb.AppendLine("<Token>" + giftResponse4.Token + "</Token>");
            sb.AppendLine("<TransactionDate>" + giftResponse4.TransactionDate + "</TransactionDate>");
            sb.AppendLine("<TransactionType>" + giftResponse4.TransactionType + "</TransactionType>");
            sb.AppendLine("</TransactionResult>");

            strResXM = sb.ToString();

            // Records `MerchantName`, `MerchantSiteID`, `MerchantKey`, `InvoiceNumber`, `Amount`
            // and `CardNumber` for every gift call. For example, after a void, `Amount` is
            // whatever the caller left in `requestData` even though the service call did not send
            // it.
            StringBuilder sb2 = new StringBuilder();
            sb2.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb2.AppendLine("<RequestData>");
            sb2.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
            sb2.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
            sb2.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
            sb2.AppendLine("<InvoiceNumber>" + requestData.InvoiceNumber + "</InvoiceNumber>");
            sb2.AppendLine("<Amount>" + requestData.Amount + "</Amount>");
            sb2.AppendLine("<CardNumber>" + requestData.CardNumber + "</CardNumber>");
            sb2.AppendLine("</RequestData>");

            strReqXML = sb2.ToString();
            
            return responseData;
        }

        /// <summary>
        /// Balance counterpart of `MakeGiftResponseXML`. It adds the points balances and the
        /// merchant transaction ID and leaves out amount, and its request log has no amount field.
        /// </summary>
        private ResponseData MakeGiftBalanceResponseXML(RequestData requestData, net.merchantware.ps11.GiftLoyaltyResponse4 giftLoyaltyResponse4, out string strReqXML, out string strResXM)
        {
            ResponseData responseData = new ResponseData();
            strReqXML = string.Empty;
            strResXM = string.Empty;

            responseData.ApprovalStatus = giftLoyaltyResponse4.ApprovalStatus;
            responseData.RemainingCardBalance = giftLoyaltyResponse4.CardBalance;
            responseData.CardNumber = giftLoyaltyResponse4.CardNumber;
            responseData.EntryMethod = giftLoyaltyResponse4.EntryMode.ToString();
            responseData.ErrorMessage = giftLoyaltyResponse4.ErrorMessage;
            responseData.ExtraData = giftLoyaltyResponse4.ExtraData;
            responseData.LifePointsBalance = giftLoyaltyResponse4.LifePointsBalance;
            // The service's `MerchantTransactionId` is stored in `TransactionID`, not in the
            // `TransactionId` field used on requests.
            responseData.TransactionID = giftLoyaltyResponse4.MerchantTransactionId;
            responseData.MiscMessage = giftLoyaltyResponse4.MiscMessage;
            responseData.PointsBalance = giftLoyaltyResponse4.PointsBalance;
            responseData.ResponseMessage = giftLoyaltyResponse4.ResponseMessage;
            responseData.Token = giftLoyaltyResponse4.Token;
            responseData.TransactionDate = giftLoyaltyResponse4.TransactionDate;
            responseData.TransactionType = giftLoyaltyResponse4.TransactionType.ToString();

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb.AppendLine("<TransactionResult>");
            sb.AppendLine("<ApprovalStatus>" + giftLoyaltyResponse4.ApprovalStatus + "</ApprovalStatus>");
            sb.AppendLine("<CardBalance>" + giftLoyaltyResponse4.CardBalance + "</CardBalance>");
            sb.AppendLine("<CardNumber>" + giftLoyaltyResponse4.CardNumber + "</CardNumber>");
            sb.AppendLine("<EntryMode>" + giftLoyaltyResponse4.EntryMode + "</EntryMode>");
            sb.AppendLine("<ErrorMessage>" + giftLoyaltyResponse4.ErrorMessage + "</ErrorMessage>");
            sb.AppendLine("<ExtraData>" + giftLoyaltyResponse4.ExtraData + "</ExtraData>");
            sb.AppendLine("<LifePointsBalance>" + giftLoyaltyResponse4.LifePointsBalance + "</LifePointsBalance>");
            sb.AppendLine("<MerchantTransactionId>" + giftLoyaltyResponse4.MerchantTransactionId + "</MerchantTransactionId>");
            sb.AppendLine("<MiscMessage>" + giftLoyaltyResponse4.MiscMessage + "</MiscMessage>");
            sb.AppendLine("<PointsBalance>" + giftLoyaltyResponse4.PointsBalance + "</PointsBalance>");
            sb.AppendLine("<ResponseMessage>" + giftLoyaltyResponse4.ResponseMessage + "</ResponseMessage>");
            sb.AppendLine("<Token>" + giftLoyaltyResponse4.Token + "</Token>");
            sb.AppendLine("<TransactionDate>" + giftLoyaltyResponse4.TransactionDate + "</TransactionDate>");
            sb.AppendLine("<TransactionType>" + giftLoyaltyResponse4.TransactionType + "</TransactionType>");
            sb.AppendLine("</TransactionResult>");

            strResXM = sb.ToString();

            // The balance request log omits `Amount` because the inquiry sends none.
            StringBuilder sb2 = new StringBuilder();
            sb2.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            sb2.AppendLine("<RequestData>");
            sb2.AppendLine("<MerchantName>" + requestData.MerchantName + "</MerchantName>");
            sb2.AppendLine("<MerchantSiteID>" + requestData.MerchantSiteID + "</MerchantSiteID>");
            sb2.AppendLine("<MerchantKey>" + requestData.MerchantKey + "</MerchantKey>");
            sb2.AppendLine("<InvoiceNumber>" + requestData.InvoiceNumber + "</InvoiceNumber>");
            sb2.AppendLine("<CardNumber>" + requestData.CardNumber + "</CardNumber>");
            sb2.AppendLine("</RequestData>");

            strReqXML = sb2.ToString();

            return responseData;
        }
    }
}
