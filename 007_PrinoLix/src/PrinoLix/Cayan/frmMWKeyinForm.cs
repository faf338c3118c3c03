/*
 * Hosts a card-entry page in an embedded browser and turns its outcome into data. The constructor
 * builds an escaped XML copy of the request fields. Each time the browser finishes loading a page,
 * the handler checks whether the address is the processed-transaction page, copies its query
 * parameters into the shared ResponseData instance and rebuilds the response XML. Callers read the
 * results through the three getters, which return whatever the latest page load left.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace PrinoLix.Cayan
{
    public partial class frmMWKeyinForm : Form
    {
        /// <summary>
        /// A single instance for the form's lifetime, filled field by field. A field that a later
        /// page does not carry keeps its earlier value.
        /// </summary>
        ResponseData responseData = new ResponseData();

        /// <summary>
        /// ResponseXML stays empty until the first page finishes loading.
        /// </summary>
        string RequestXML = string.Empty;
        string ResponseXML = string.Empty;

        /// <summary>
        /// Every value passes through XmlText, so markup characters in a name or address cannot
        /// break the element structure.
        /// </summary>
        public frmMWKeyinForm(RequestData requestData)
        {
            InitializeComponent();

            StringBuilder reqXML = new StringBuilder();
            reqXML.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            reqXML.AppendLine("<RequestData>");
            reqXML.AppendLine("<TransactionType>" + XmlText(requestData.TransactionType) + "</TransactionType>");
            reqXML.AppendLine("<TenderType>" + XmlText(requestData.TenderType) + "</TenderType>");
            reqXML.AppendLine("<MerchantName>" + XmlText(requestData.MerchantName) + "</MerchantName>");
            reqXML.AppendLine("<MerchantSiteID>" + XmlText(requestData.MerchantSiteID) + "</MerchantSiteID>");
            reqXML.AppendLine("<MerchantKey>" + XmlText(requestData.MerchantKey) + "</MerchantKey>");
            reqXML.AppendLine("<Dba>" + XmlText(requestData.Dba) + "</Dba>");
            reqXML.AppendLine("<IP>" + XmlText(requestData.IP) + "</IP>");
            reqXML.AppendLine("<Port>" + XmlText(requestData.Port) + "</Port>");
            reqXML.AppendLine("<ClerkId>" + XmlText(requestData.ClerkId) + "</ClerkId>");
            reqXML.AppendLine("<SoftwareName>" + XmlText(requestData.SoftwareName) + "</SoftwareName>");
            reqXML.AppendLine("<SoftwareVersion>" + XmlText(requestData.SoftwareVersion) + "</SoftwareVersion>");
            reqXML.AppendLine("<RegisterNumber>" + XmlText(requestData.RegisterNumber) + "</RegisterNumber>");
            reqXML.AppendLine("<Amount>" + XmlText(requestData.Amount) + "</Amount>");
            reqXML.AppendLine("<EntryMethod>" + XmlText(requestData.EntryMethod) + "</EntryMethod>");
            reqXML.AppendLine("<TransactionId>" + XmlText(requestData.TransactionId) + "</TransactionId>");
            reqXML.AppendLine("<OrderNumber>" + XmlText(requestData.OrderNumber) + "</OrderNumber>");
            reqXML.AppendLine("<PoNumber>" + XmlText(requestData.PoNumber) + "</PoNumber>");
            reqXML.AppendLine("<ClientID>" + XmlText(requestData.ClientID) + "</ClientID>");
            reqXML.AppendLine("<AddressLine1>" + XmlText(requestData.AddressLine1) + "</AddressLine1>");
            reqXML.AppendLine("<Zip>" + XmlText(requestData.Zip) + "</Zip>");
            reqXML.AppendLine("<Cardholder>" + XmlText(requestData.Cardholder) + "</Cardholder>");
            reqXML.AppendLine("<ForceDuplicate>" + XmlText(requestData.ForceDuplicate) + "</ForceDuplicate>");
            reqXML.AppendLine("<CustomerCode>" + XmlText(requestData.CustomerCode) + "</CustomerCode>");
            reqXML.AppendLine("<TaxAmount>" + XmlText(requestData.TaxAmount) + "</TaxAmount>");
            reqXML.AppendLine("<EntryMethod>" + XmlText(requestData.EntryMethod) + "</EntryMethod>");
            reqXML.AppendLine("</RequestData>");
            RequestXML = reqXML.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string. SecurityElement.Escape then replaces
        /// &lt;, &gt;, &amp;, the double quote and the apostrophe with entities; for example,
        /// "A&amp;B" becomes "A&amp;amp;B".
        /// </summary>
        private static string XmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        public ResponseData GetResponseData()
        {
            return responseData;
        }

        public string GetRequestXML()
        {
            return RequestXML;
        }

        public string GetResponseXML()
        {
            return ResponseXML;
        }

        /// <summary>
        /// Runs on every completed document, including pages other than the result page. For those,
        /// ResponseXML becomes an empty TransactionResult element while responseData keeps its
        /// values.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            StringBuilder resXML = new StringBuilder();
            resXML.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
            resXML.AppendLine("<TransactionResult>");

            // Convert.ToString gives an empty string when Url is null, so the prefix test fails
            // instead of throwing.
            if (Convert.ToString(this.webBrowser1.Url).StartsWith("https://transport.merchantware.net/v4/Processed.aspx?"))
            {
                // Url.Query keeps the leading '?', so only the first parameter carries it. That is
                // why the status tests include '?' and the other keys do not. Parameters are not
                // URL-decoded.
                string spResult = webBrowser1.Url.Query;
                string[] split = spResult.Split(new Char[] { '&' });
                foreach (string s in split)
                {
                    if (s.StartsWith("?Status=APP"))
                    {
                        // Removing 8 characters drops "?Status=" and keeps the full status text.
                        responseData.ApprovalStatus = s.Remove(0, 8);
                        resXML.AppendLine("<Status>" + XmlText(responseData.ApprovalStatus) + "</Status>");
                    }
                    // This test is separate from the approved test above; only the chain from here
                    // on is exclusive.
                    if (s.StartsWith("?Status=DEC"))
                    {
                        // Escapes are rewritten by plain replacement. Example:
                        // "?Status=DECLINE%3bX+Y" becomes "DECLINE%3bX+Y", then "DECLINE 3bX+Y",
                        // then "DECLINE :: X Y", and a "%2c" turns into two spaces.
                        string errMsg = s.Remove(0, 8);
                        errMsg = errMsg.Replace("%", " ");
                        errMsg = errMsg.Replace("2c", " ");
                        errMsg = errMsg.Replace("3b", ":: ");
                        errMsg = errMsg.Replace("+", " ");
                        // The stored status is set to DECLINED whatever text followed "?Status=",
                        // and the rewritten remainder becomes the error message.
                        responseData.ApprovalStatus = "DECLINED";
                        responseData.ErrorMessage = errMsg;
                        resXML.AppendLine("<Status>" + XmlText(responseData.ApprovalStatus) + "</Status>");
                        resXML.AppendLine("<ErrorMessage>" + XmlText(responseData.ErrorMessage) + "</ErrorMessage>");
                    }
                    else if (s.StartsWith("RefID="))
                    {
                        responseData.RefID = s.Remove(0, 6);
                        resXML.AppendLine("<RefID>" + XmlText(responseData.RefID) + "</RefID>");
                    }
                    else if (s.StartsWith("Token="))
                    {
                        responseData.Token = s.Remove(0, 6);
                        resXML.AppendLine("<Token>" + XmlText(responseData.Token) + "</Token>");
                    }
                    else if (s.StartsWith("AuthCode="))
                    {
                        responseData.AuthorizationCode = s.Remove(0, 9);
                        resXML.AppendLine("<AuthCode>" + XmlText(responseData.AuthorizationCode) + "</AuthCode>");
                    }
                    else if (s.StartsWith("CardType="))
                    {
                        responseData.CardType = s.Remove(0, 9);
                        resXML.AppendLine("<CardType>" + XmlText(responseData.CardType) + "</CardType>");
                    }
                    else if (s.StartsWith("CardNumber="))
                    {
                        responseData.CardNumber = s.Remove(0, 11);
                        resXML.AppendLine("<CardNumber>" + XmlText(responseData.CardNumber) + "</CardNumber>");
                    }
                    else if (s.StartsWith("ExpDate="))
                    {
                        responseData.ExpDate = s.Remove(0, 8);
                        resXML.AppendLine("<ExpDate>" + XmlText(responseData.ExpDate) + "</ExpDate>");
                    }
                    else if (s.StartsWith("AVS="))
                    {
                        responseData.AvsResponse = s.Remove(0, 4);
                        resXML.AppendLine("<AVS>" + XmlText(responseData.AvsResponse) + "</AVS>");
                    }
                    else if (s.StartsWith("CVV="))
                    {
                        responseData.CvResponse = s.Remove(0, 4);
                        resXML.AppendLine("<CVV>" + XmlText(responseData.CvResponse) + "</CVV>");
                    }
                    else if (s.StartsWith("EntryMode="))
                    {
                        responseData.EntryMethod = s.Remove(0, 10);
                        resXML.AppendLine("<EntryMethod>" + XmlText(responseData.EntryMethod) + "</EntryMethod>");
                    }
                    else if (s.StartsWith("TransactionID="))
                    {
                        responseData.TransactionID = s.Remove(0, 14);
                        resXML.AppendLine("<TransactionID>" + XmlText(responseData.TransactionID) + "</TransactionID>");
                    }
                    else if (s.StartsWith("ValidationKey="))
                    {
                        responseData.ValidationKey_Res = s.Remove(0, 14);
                        resXML.AppendLine("<ValidationKey>" + XmlText(responseData.ValidationKey_Res) + "</ValidationKey>");
                    }
                    else if (s.StartsWith("Cardholder="))
                    {
                        // For the name and address only '+' is turned back into a space; percent
                        // escapes stay as they arrived.
                        string CrdName = s.Remove(0, 11);
                        CrdName = CrdName.Replace("+", " ");
                        responseData.Cardholder = CrdName;
                        resXML.AppendLine("<Cardholder>" + XmlText(responseData.Cardholder) + "</Cardholder>");
                    }
                    else if (s.StartsWith("Address="))
                    {
                        string AddrName = s.Remove(0, 8);
                        AddrName = AddrName.Replace("+", " ");
                        responseData.Address = AddrName;
                        resXML.AppendLine("<Address>" + XmlText(responseData.Address) + "</Address>");
                    }
                    else if (s.StartsWith("ZipCode="))
                    {
                        responseData.ZipCode = s.Remove(0, 8);
                        resXML.AppendLine("<ZipCode>" + XmlText(responseData.ZipCode) + "</ZipCode>");
                    }
                }
                
            }
            // The closing tag is added even when no parameter matched, so ResponseXML is still a
            // complete element.
            resXML.AppendLine("</TransactionResult>");
            ResponseXML = resXML.ToString();
        }
    }
}
