/*
 * Builds Cayan credit requests from a CardInfo and the merchant settings in CardCompanyInfo, sends
 * them through ProcessCayan, and stores the outcome in responseData, RequestXML and ResponseXML
 * for the caller to read afterwards. ProcessWebTran_Merchant hands card entry to a modal browser
 * form opened with a transport key, while ProcessCard sends one request whose fields depend on the
 * upper-cased TranType. Both methods overwrite the same three members on the instance, so a result
 * must be read before the next call replaces it.
 */
using System;
using System.Data.SqlClient;
using Retail.DataAccess;
using PrinoLix.Cayan;
using PrinoLix.App_Code;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    class clsCayan
    {
        /// <summary>
        /// Shadowed by the cardTrackData parameter of both methods, so their code reads the
        /// caller's track data and never this instance.
        /// </summary>
        PrinoLix.App_Code.CardTrack cardTrackData = new PrinoLix.App_Code.CardTrack();
        /// <summary>
        /// Starts as an empty ResponseData, so reading it before either method has run gives an
        /// empty response rather than null.
        /// </summary>
        public PrinoLix.Cayan.ResponseData responseData = new PrinoLix.Cayan.ResponseData();

        /// <summary>
        /// Both XML properties start null and are set only by the two methods below, always in the
        /// same step as responseData.
        /// </summary>
        public string RequestXML { get; set; }
        public string ResponseXML { get; set; }

        /// <summary>
        /// Runs the hosted web entry form. A transport key is requested first, and the modal form
        /// is shown only when that key is non-empty. If no key comes back, responseData,
        /// RequestXML and ResponseXML keep their previous values; if anything throws, they are
        /// cleared so an earlier result is not mistaken for the current one.
        /// </summary>
        public void ProcessWebTran_Merchant(CardInfo _CardInfo, CardTrack cardTrackData, CardCompanyInfo _CardCompanyInfo)
        {
            PrinoLix.Cayan.RequestData requestData = new PrinoLix.Cayan.RequestData();
            requestData.TenderType = "CREDIT";
            requestData.MerchantName = _CardCompanyInfo.MerchantName;
            requestData.MerchantSiteID = _CardCompanyInfo.MerchantID;
            requestData.MerchantKey = _CardCompanyInfo.MerchantKey;
            requestData.Dba = _CardCompanyInfo.MerchantDBA;

            // The web entry path copies the connection and merchant settings untrimmed, unlike
            // ProcessCard, and sets no Timeout.
            requestData.IP = _CardCompanyInfo.IPAddress1;
            requestData.Port = _CardCompanyInfo.TCPPort;
            requestData.ClerkId = _CardInfo.CurrentServer; // MOD 2018/09/03 cashier -> _CardInfo.CurrentServer
            requestData.SoftwareName = Application.ProductName;

            requestData.SoftwareVersion = Application.ProductVersion;
            requestData.RegisterNumber = _CardCompanyInfo.PosID;

            requestData.TransactionType = _CardInfo.TranType;
            requestData.Amount = _CardInfo.PurchaseAmt;
            // Overwritten below from WebSwipe, so the track data's entry method never reaches the
            // web request.
            requestData.EntryMethod = cardTrackData.EntryMethod;
            requestData.TransactionId = _CardInfo.OrderNo;
            requestData.OrderNumber = _CardInfo.OrderNo;
            requestData.PoNumber = _CardInfo.OrderNo;
            requestData.ClientID = "12345";
            // These reads come before the try block, so a CardInfo without an Address throws to
            // the caller instead of clearing the results in the catch.
            requestData.AddressLine1 = _CardInfo.Address.Address1;
            requestData.Zip = _CardInfo.Address.POSTCODE;
            requestData.Cardholder = _CardInfo.CardHolder;
            // Only the exact text 'True' sets ForceDuplicate; 'true', 'TRUE' or an empty setting
            // all send false.
            if (_CardCompanyInfo.ForceDuplicate == "True")
            {
                requestData.ForceDuplicate = true;
            }
            else
            {
                requestData.ForceDuplicate = false;
            }
            requestData.CustomerCode = "0001";
            requestData.TaxAmount = 0.00m;

            if (_CardInfo.WebSwipe == "True")
            {
                requestData.EntryMethod = "Swiped";
            }
            else
            {
                requestData.EntryMethod = "Keyed";
            }

            try
            {
                PrinoLix.Cayan.ProcessCayan cayan_Keyin = new PrinoLix.Cayan.ProcessCayan();
                string transportKey = cayan_Keyin.GetTransportKey(requestData);

                if (!string.IsNullOrEmpty(transportKey))
                {
                    Uri aUri = new Uri("https://transport.merchantware.net/v4/TransportWeb.aspx?transportKey=" + transportKey);
                    using (var f = new frmMWKeyinForm(requestData))
                    {
                        // The browser starts loading the page before ShowDialog, which blocks
                        // until the form closes. The results are then read while the form is still
                        // inside the using block and not yet disposed.
                        f.webBrowser1.Navigate(aUri);
                        f.ShowDialog();

                        this.responseData = f.GetResponseData();
                        this.RequestXML = f.GetRequestXML();

                        // ResponseXML 저장
                        this.ResponseXML = f.GetResponseXML();
                    }
                }
            }

            catch (Exception)
            {
                this.responseData = new PrinoLix.Cayan.ResponseData();
                this.RequestXML = "";
                this.ResponseXML = "";
            }

        }

        public void ProcessCard(CardInfo _CardInfo, CardTrack cardTrackData, CardCompanyInfo _CardCompanyInfo)
        {

            PrinoLix.Cayan.RequestData requestData = new PrinoLix.Cayan.RequestData();
            PrinoLix.Cayan.ProcessCayan cayan = new PrinoLix.Cayan.ProcessCayan();

            requestData.TenderType = "CREDIT";
            // Every setting is trimmed here, so a null MerchantName, MerchantID, MerchantKey,
            // MerchantDBA, IPAddress1, TCPPort or Timeout throws NullReferenceException before any
            // request is sent.
            requestData.MerchantName = _CardCompanyInfo.MerchantName.Trim();
            requestData.MerchantSiteID = _CardCompanyInfo.MerchantID.Trim();
            requestData.MerchantKey = _CardCompanyInfo.MerchantKey.Trim();
            requestData.Dba = _CardCompanyInfo.MerchantDBA.Trim();

            requestData.IP = _CardCompanyInfo.IPAddress1.Trim();
            requestData.Port = _CardCompanyInfo.TCPPort.Trim();
            requestData.Timeout = _CardCompanyInfo.Timeout.Trim();
            requestData.ClerkId = _CardInfo.CurrentServer; // MOD 2018/09/03 cashier -> _CardInfo.CurrentServer
            requestData.SoftwareName = Application.ProductName;

            requestData.SoftwareVersion = Application.ProductVersion;
            requestData.RegisterNumber = _CardCompanyInfo.PosID;

            requestData.TransactionType = _CardInfo.TranType;

            // A null TranType throws here. Any unmatched value falls to default and sends a
            // request with only the merchant, connection, clerk and software settings.
            switch (requestData.TransactionType.ToUpper())
            {
                case "SALE":
                case "LEVEL2SALE":
                case "PREAUTH":

                    // Sales and pre-authorizations send empty address fields, so this path works
                    // without CardInfo.Address.
                    requestData.Amount = _CardInfo.PurchaseAmt;
                    requestData.EntryMethod = _CardInfo.EntryMethod;
                    requestData.TransactionId = _CardInfo.OrderNo;
                    requestData.OrderNumber = _CardInfo.OrderNo;
                    requestData.PoNumber = _CardInfo.OrderNo;
                    requestData.ClientID = "12345";
                    requestData.AddressLine1 = "";
                    requestData.Zip = "";
                    requestData.Cardholder = _CardInfo.CardHolder;
                    if (_CardCompanyInfo.ForceDuplicate == "True")
                    {
                        requestData.ForceDuplicate = true;
                    }
                    else
                    {
                        requestData.ForceDuplicate = false;
                    }
                    requestData.CustomerCode = "0001";
                    requestData.TaxAmount = 0.00m;
                    break;

                case "ADJUST":
                    requestData.InvoiceNumber = _CardInfo.OrderNo.Trim().Trim();
                    requestData.Token = _CardInfo.AuthCode;
                    // Sends the approved amount plus the tip as one total: ApprovedAmt '20.00' and
                    // Gratuity '3.50' give 23.50m, sent as '23.50' in a culture that uses '.' as
                    // the decimal point.
                    requestData.Amount = (Convert.ToDecimal(_CardInfo.ApprovedAmt) + Convert.ToDecimal(_CardInfo.Gratuity)).ToString();
                    requestData.RegisterNumber = _CardCompanyInfo.PosID;
                    requestData.TransactionId = _CardInfo.OrderNo.Trim();
                    break;
                case "VOID":
                    // A void sends no amount; the token and the trimmed order number are all that
                    // name the transaction.
                    requestData.Token = _CardInfo.AuthCode;
                    requestData.RegisterNumber = _CardCompanyInfo.PosID;
                    requestData.TransactionId = _CardInfo.OrderNo.Trim();
                    break;

                case "RETURN":
                    requestData.InvoiceNumber = _CardInfo.OrderNo;
                    requestData.Token = _CardInfo.AuthCode;
                    // A return sends PurchaseAmt as its amount, not ApprovedAmt.
                    requestData.Amount = _CardInfo.PurchaseAmt;
                    requestData.RegisterNumber = _CardCompanyInfo.PosID;
                    requestData.TransactionId = _CardInfo.OrderNo.Trim();
                    break;

                // These reassign the settings, trimmed the same way as the values set above.
                // Stray spaces in the stored settings therefore do not reach a settlement request.
                case "SETTLEMENT":
                    requestData.MerchantName = _CardCompanyInfo.MerchantName.Trim();
                    requestData.MerchantSiteID = _CardCompanyInfo.MerchantID.Trim();
                    requestData.MerchantKey = _CardCompanyInfo.MerchantKey.Trim();
                    break;
                case "STATUSCHECK":
                    requestData.IP = _CardCompanyInfo.IPAddress1.Trim();
                    requestData.Port = _CardCompanyInfo.TCPPort.Trim();
                    break;
                default:
                    break;
            }
            string requestXML = "";
            string responseXML = "";
            // No try block surrounds this call, so an exception propagates and leaves
            // responseData, RequestXML and ResponseXML at their previous values.
            responseData = cayan.ProcessTransaction(requestData, out requestXML, out responseXML);
            RequestXML = requestXML;
            ResponseXML = responseXML;

        }

        private void txtCardNo_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void chkWebSwipe_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkWebKeyin_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
