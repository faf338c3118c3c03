/*
 * Sends card transactions to the Elavon gateway and turns its XML reply into a ResponseData.
 * ProcessTransaction first checks activation, then the running flag and assembly GUID cached by
 * the constructor. Only when all three pass does GetXML build a txn document for the request's
 * TranType; that document is percent-encoded into the xmldata query parameter of ApiUrl and
 * posted. GetResponse then copies the known child elements of the reply's root txn into a
 * ResponseData. When a check fails, no request is made; a small txn error document with a POS code
 * is built locally, so the caller still gets both a ResponseData and response XML text.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using PrinoLix.App_Code;

namespace PrinoLix.Elavon
{
    /// <summary>
    /// Holds no per-call state beyond the two properties set at construction, so one instance can
    /// serve several ProcessTransaction calls.
    /// </summary>
    public class ProcessElavon
    {
        #region Public Properties

        /// <summary>
        /// Set once in the constructor; ProcessTransaction reads this cached value and does not
        /// check again.
        /// </summary>
        public bool IsAppRunning { get; set; }
       
        /// <summary>
        /// Filled only when IsAppRunning was true at construction; otherwise it stays null, and the
        /// GUID comparison in ProcessTransaction fails.
        /// </summary>
        public string strGUID { get; set; }

        #endregion
 
        #region Public Methods

        public ProcessElavon()
        {
            // The GUID lookup is skipped when the app is not running, so
            // ProcessRunning.GetAssemblyGUID is called only after a positive check.
            IsAppRunning = ProcessRunning.CheckAppRunning();
            if (IsAppRunning)
                strGUID = ProcessRunning.GetAssemblyGUID();
        }

        public ResponseData ProcessTransaction(RequestData requestData, out string strRequestXML, out string strResponseXML)
        {
            ResponseData responseData = new ResponseData();
            string responseXML = string.Empty;
            strRequestXML = string.Empty;
            strResponseXML = string.Empty;

            // Activation is checked on every call and comes before the running and GUID checks, so
            // an inactive install yields POS998 even when the app is running.
            bool IsActivated = Activation.CheckActivation();

            if (IsActivated)
            {
                // The == comparison is exact and case-sensitive, so a GUID with different letter
                // case or surrounding braces takes the POS999 branch.
                if (IsAppRunning && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00") //Verify the program is running with the expected assembly GUID
                {
                    string apiurl = requestData.ApiUrl;
                    // GetXML returns null for a TranType outside its five cases. strRequestXML is
                    // then null for the caller, and the null-coalesce below sends an empty xmldata
                    // value.
                    strRequestXML = GetXML(requestData);
                    // EscapeDataString percent-encodes the whole document so it survives as one
                    // query value, for example "<txn>" becomes "%3Ctxn%3E".
                    string url = apiurl + "?xmldata=" + Uri.EscapeDataString(strRequestXML ?? string.Empty);

                    WebRequest request = WebRequest.Create(url);
                    // The request data travels only in the query string. No body is written before
                    // GetResponse sends the request.
                    request.Method = "POST";
                    //Get Response Data from Elavon
                    responseData = GetResponse(request, out responseXML);
                    // GetResponse has no catch, so network or XML parse exceptions leave this
                    // method before this assignment and reach the caller.
                    strResponseXML = responseXML;
                }
                else
                {
                    // Tells callers that the running check or the GUID check failed, as distinct
                    // from POS998 for activation.
                    responseData.ErrorCode = "POS999";
                     responseData.ErrorName = "APP NOT RUNNING";
                    responseData.ErrorMessage = "PrinoLix Solutions is not running.";

                    // The values are fixed literals, so they are not escaped. The element names
                    // match those GetResponse reads from gateway errors, so both kinds of error
                    // can be parsed the same way.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<txn>");
                    sb.AppendLine("<errorCode>" + responseData.ErrorCode + "</errorCode>");
                    sb.AppendLine("<errorName>" + responseData.ErrorName + "</errorName>");
                    sb.AppendLine("<errorMessage>" + responseData.ErrorMessage + "</errorMessage>");
                    sb.AppendLine("</txn>");
                    strResponseXML = sb.ToString();
                }
            }
            else
            {
                // Activation failure path; the running and GUID checks are not reached.
                responseData.ErrorCode = "POS998";
                 responseData.ErrorName = "ACTIVATION ERROR";
                responseData.ErrorMessage = "PrinoLix Solutions is not properly activated.";

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                sb.AppendLine("<txn>");
                sb.AppendLine("<errorCode>" + responseData.ErrorCode + "</errorCode>");
                sb.AppendLine("<errorName>" + responseData.ErrorName + "</errorName>");
                sb.AppendLine("<errorMessage>" + responseData.ErrorMessage + "</errorMessage>");
                sb.AppendLine("</txn>");
                strResponseXML = sb.ToString();
            }

            return responseData;
        }

        /// <summary>
        /// Builds the request document by string concatenation. Every caller-supplied value passes
        /// through XmlText, so a value such as "A&amp;B" is sent as "A&amp;amp;B".
        /// </summary>
        private string GetXML(RequestData requestData)
        {
            string strXML = null;
            // Matching is exact and lowercase. "CCSALE" or any unknown type leaves strXML null.
            switch (requestData.TranType)
            {
                // A sale sends the fullest field set: card number or track data, expiry, CVV, AVS
                // address and zip, tip, server, shift and invoice. Null fields become empty
                // elements.
                case "ccsale":
                    strXML = "<txn>" +
                             "<ssl_merchant_id>" + XmlText(requestData.MerchantID) + "</ssl_merchant_id>" +
                             "<ssl_user_id>" + XmlText(requestData.UserID) + "</ssl_user_id>" +
                             "<ssl_pin>" + XmlText(requestData.PIN) + "</ssl_pin>" +
                             "<ssl_test_mode>false</ssl_test_mode>" +
                             "<ssl_transaction_type>" + XmlText(requestData.TranType) + "</ssl_transaction_type>" +
                             "<ssl_card_number>" + XmlText(requestData.CardNumber) + "</ssl_card_number>" +
                             "<ssl_exp_date>" + XmlText(requestData.ExpDate) + "</ssl_exp_date>" +
                             "<ssl_amount>" + XmlText(requestData.Amount) + "</ssl_amount>" +
                             "<ssl_tip_amount>" + XmlText(requestData.Gratuity) + "</ssl_tip_amount>" +
                             "<ssl_track_data>" + XmlText(requestData.Track2Data) + "</ssl_track_data>" +
                             "<ssl_cvv2cvc2_indicator>" + XmlText(requestData.CVVIndicator) + "</ssl_cvv2cvc2_indicator>" +
                             "<ssl_cvv2cvc2>" + XmlText(requestData.CVV2CVC2) + "</ssl_cvv2cvc2>" +
                             "<ssl_first_name>" + XmlText(requestData.FirstName) + "</ssl_first_name>" +
                             "<ssl_last_name>" + XmlText(requestData.LastName) + "</ssl_last_name>" +
                             "<ssl_avs_address>" + XmlText(requestData.Street) + "</ssl_avs_address>" +
                             "<ssl_avs_zip>" + XmlText(requestData.Zipcode) + "</ssl_avs_zip>" +
                             "<ssl_card_present>" + XmlText(requestData.CardPresent) + "</ssl_card_present>" +
                             "<ssl_server>" + XmlText(requestData.Server) + "</ssl_server>" +
                             "<ssl_shift>" + XmlText(requestData.Shift) + "</ssl_shift>" +
                             "<ssl_invoice_number>" + XmlText(requestData.InvoiceNumber) + "</ssl_invoice_number>" +
                             "<ssl_cardholder_ip>" + XmlText(requestData.IP) + "</ssl_cardholder_ip></txn>";
                    break;
                // Changes the tip on an earlier transaction, identified by TransactionID, rather
                // than by card data.
                case "ccupdatetip":
                    strXML = "<txn>" +
                             "<ssl_merchant_id>" + XmlText(requestData.MerchantID) + "</ssl_merchant_id>" +
                             "<ssl_user_id>" + XmlText(requestData.UserID) + "</ssl_user_id>" +
                             "<ssl_pin>" + XmlText(requestData.PIN) + "</ssl_pin>" +
                             "<ssl_test_mode>false</ssl_test_mode>" +
                             "<ssl_transaction_type>" + XmlText(requestData.TranType) + "</ssl_transaction_type>" +
                             "<ssl_txn_id>" + XmlText(requestData.TransactionID) + "</ssl_txn_id>" +
                             "<ssl_tip_amount>" + XmlText(requestData.Gratuity) + "</ssl_tip_amount>" +
                             "<ssl_server>" + XmlText(requestData.Server) + "</ssl_server>" +
                             "<ssl_shift>" + XmlText(requestData.Shift) + "</ssl_shift>" +
                             "<ssl_cardholder_ip>" + XmlText(requestData.IP) + "</ssl_cardholder_ip></txn>";
                    break;
                // A void needs only the credentials and the TransactionID of the transaction to
                // cancel.
                case "ccvoid":
                    strXML = "<txn>" +
                             "<ssl_merchant_id>" + XmlText(requestData.MerchantID) + "</ssl_merchant_id>" +
                             "<ssl_user_id>" + XmlText(requestData.UserID) + "</ssl_user_id>" +
                             "<ssl_pin>" + XmlText(requestData.PIN) + "</ssl_pin>" +
                             "<ssl_test_mode>false</ssl_test_mode>" +
                             "<ssl_transaction_type>" + XmlText(requestData.TranType) + "</ssl_transaction_type>" +
                             "<ssl_txn_id>" + XmlText(requestData.TransactionID) + "</ssl_txn_id>" +
                             "<ssl_cardholder_ip>" + XmlText(requestData.IP) + "</ssl_cardholder_ip></txn>";
                    break;
                // A return sends an Amount together with the original TransactionID.
                case "ccreturn":
                    strXML = "<txn>" +
                             "<ssl_merchant_id>" + XmlText(requestData.MerchantID) + "</ssl_merchant_id>" +
                             "<ssl_user_id>" + XmlText(requestData.UserID) + "</ssl_user_id>" +
                             "<ssl_pin>" + XmlText(requestData.PIN) + "</ssl_pin>" +
                             "<ssl_test_mode>false</ssl_test_mode>" +
                             "<ssl_transaction_type>" + XmlText(requestData.TranType) + "</ssl_transaction_type>" +
                             "<ssl_txn_id>" + XmlText(requestData.TransactionID) + "</ssl_txn_id>" +
                             "<ssl_amount>" + XmlText(requestData.Amount) + "</ssl_amount>" +
                             "<ssl_cardholder_ip>" + XmlText(requestData.IP) + "</ssl_cardholder_ip></txn>";
                    break;
                // Settlement carries no transaction data, only the credentials, the type and the
                // IP. Its batch totals are read back in GetResponse.
                case "settle":
                     strXML = "<txn>" +
                             "<ssl_merchant_id>" + XmlText(requestData.MerchantID) + "</ssl_merchant_id>" +
                             "<ssl_user_id>" + XmlText(requestData.UserID) + "</ssl_user_id>" +
                             "<ssl_pin>" + XmlText(requestData.PIN) + "</ssl_pin>" +
                             "<ssl_test_mode>false</ssl_test_mode>" +
                             "<ssl_transaction_type>" + XmlText(requestData.TranType) +"</ssl_transaction_type><ssl_cardholder_ip>" + XmlText(requestData.IP) + "</ssl_cardholder_ip></txn>";
                    break;
            }
            return strXML;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities and returns
        /// null for null input. Concatenation then turns that null into an empty element.
        /// </summary>
        private static string XmlText(string value)
        {
            return SecurityElement.Escape(value);
        }

        /// <summary>
        /// Performs the HTTP exchange and maps the reply. Elements absent from the reply leave
        /// their ResponseData properties null.
        /// </summary>
        private ResponseData GetResponse(WebRequest request, out string strResponseXML)
        {
            ResponseData responseData = new ResponseData();
            strResponseXML = string.Empty;

            // GetResponse throws WebException on failed connections or error statuses. The using
            // blocks dispose the response and the stream either way.
            using (WebResponse response = request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, DTDs or external entities referenced by the reply are not
                    // fetched while loading.
                    xml.XmlResolver = null;
                    xml.Load(stream);
                    // The raw reply is captured before mapping, so the caller gets it even when
                    // the root is not txn and nothing is mapped.
                    strResponseXML = xml.InnerXml;
                    // An XML document has one root element, so this list holds at most one node,
                    // and only when that root is named txn.
                    XmlNodeList nodeList = xml.SelectNodes("/txn");
                    foreach (XmlNode node in nodeList)
                    {
                        //Get Code and Messages
                        if (node["errorCode"] != null)
                            responseData.ErrorCode = node["errorCode"].InnerText.ToString();
                        // The indexer returns the first direct child element with that name, or
                        // null when there is none. Each field is therefore set independently.
                        if (node["errorName"] != null)
                            responseData.ErrorName = node["errorName"].InnerText.ToString();
                        if (node["errorMessage"] != null)
                            responseData.ErrorMessage = node["errorMessage"].InnerText.ToString();
                        if (node["ssl_approval_code"] != null)
                            responseData.ApprovalCode = node["ssl_approval_code"].InnerText.ToString();
                        if (node["ssl_card_short_description"] != null)
                            responseData.ShortDesc = node["ssl_card_short_description"].InnerText.ToString();
                        if (node["ssl_cvv2_response"] != null)
                            responseData.CVV2 = node["ssl_cvv2_response"].InnerText.ToString();
                        if (node["ssl_exp_date"] != null)
                            responseData.ExpDate = node["ssl_exp_date"].InnerText.ToString();
                        if (node["ssl_server"] != null)
                            responseData.Server = node["ssl_server"].InnerText.ToString();
                        if (node["ssl_account_balance"] != null)
                            responseData.AccountBalance = node["ssl_account_balance"].InnerText.ToString();
                        if (node["ssl_result_message"] != null)
                            responseData.ResultMessage = node["ssl_result_message"].InnerText.ToString();
                        if (node["ssl_card_type"] != null)
                            responseData.CardType = node["ssl_card_type"].InnerText.ToString();
                        if (node["ssl_tip_amount"] != null)
                            responseData.TipAmount = node["ssl_tip_amount"].InnerText.ToString();
                        if (node["ssl_base_amount"] != null)
                            responseData.BaseAmount = node["ssl_base_amount"].InnerText.ToString();
                        // The gateway's ssl_amount maps to ApprovedAmount, separate from
                        // ssl_base_amount, which maps to BaseAmount.
                        if (node["ssl_amount"] != null)
                            responseData.ApprovedAmount = node["ssl_amount"].InnerText.ToString();
                        if (node["ssl_result"] != null)
                            responseData.ResultCode = node["ssl_result"].InnerText.ToString();
                        if (node["ssl_txn_id"] != null)
                            responseData.TransactionID = node["ssl_txn_id"].InnerText.ToString();
                        if (node["ssl_card_number"] != null)
                            responseData.CardNumber = node["ssl_card_number"].InnerText.ToString();
                        if (node["ssl_txn_time"] != null)
                            responseData.TranTime = node["ssl_txn_time"].InnerText.ToString();
                        if (node["ssl_avs_response"] != null)
                            responseData.AVSResponse = node["ssl_avs_response"].InnerText.ToString();
                        // These four batch count and amount elements are expected on settle
                        // replies; on other replies they are simply absent.
                        if (node["ssl_txn_main_count"] != null)
                            responseData.BatchMainCount = node["ssl_txn_main_count"].InnerText.ToString();
                        if (node["ssl_txn_main_amount"] != null)
                            responseData.BatchMainAmount = node["ssl_txn_main_amount"].InnerText.ToString();
                        if (node["ssl_txn_ecg_count"] != null)
                            responseData.GiftCount = node["ssl_txn_ecg_count"].InnerText.ToString();
                        if (node["ssl_txn_ecg_amount"] != null)
                            responseData.GiftAmount = node["ssl_txn_ecg_amount"].InnerText.ToString();
                    }
                }
            }

            // On an error reply only the error properties are set, while on success the ssl_
            // properties are filled.
            return responseData;
        }

        #endregion
    }
}
