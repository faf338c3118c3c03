/*
 * Turns a card request from the retail layer into a NETePay request, runs it through
 * ProcessNETePay, and keeps the exchanged XML in RequestXML and ResponseXML. ProcessCard picks the
 * fields by TranType. Sales, returns, adjustments and voids by record number go to
 * ProcessTransaction, while batch summary, close and clear go to the matching batch calls.
 * FindHostName supplies the host list to every branch, and ComboBoxItem is a sortable text-value
 * pair.
 */
using PrinoLix.NETePay;
using PrinoLix.App_Code;
using System;


namespace Retail.BusinessLayer
{
    class clsNETePay
    {
        #region ComboBoxItem
        /// <summary>
        /// Text-value pair whose CompareTo orders by Text alone, using culture-sensitive string
        /// comparison. A sorted list of these comes out ordered by Text, and Value plays no part.
        /// </summary>
        public class ComboBoxItem : IComparable<ComboBoxItem>
        {
            private string m_Text = "";
            public string Text
            {
                get { return this.m_Text; }
                set { this.m_Text = value; }
            }
            private string m_Value = "";
            public string Value
            {
                get { return this.m_Value; }
                set { this.m_Value = value; }
            }

            public int CompareTo(ComboBoxItem cbi)
            {
                return this.Text.CompareTo(cbi.Text);
            }
        }
        #endregion

        /// <summary>
        /// Both properties are set at the end of every ProcessCard call from the NETePay out
        /// parameters. They are empty strings when TranType matched no branch.
        /// </summary>
        public string RequestXML { get; set; }
        public string ResponseXML { get; set; }

        /// <summary>
        /// TranCode is matched with exact case against the listed values. An unmatched TranCode
        /// makes no NETePay call and returns an empty ResponseData.
        /// </summary>
        public ResponseData ProcessCard(CardInfo _CardInfo, PrinoLix.App_Code.CardTrack cardTrackData, CardCompanyInfo _CardCompanyInfo)
        {
            PrinoLix.NETePay.RequestData RequestData = new PrinoLix.NETePay.RequestData(); ;
            PrinoLix.NETePay.ResponseData ResponseData = new PrinoLix.NETePay.ResponseData(); 
            PrinoLix.NETePay.ProcessNETePay ProcessNETePay = new PrinoLix.NETePay.ProcessNETePay();
            string txRes = string.Empty;
            string tx = string.Empty;
            RequestData.TranCode = _CardInfo.TranType;
            if (RequestData.TranCode == "Sale" || RequestData.TranCode == "Return" || RequestData.TranCode == "AdjustByRecordNo" || RequestData.TranCode == "VoidSaleByRecordNo")
            {
                RequestData.HostName = FindHostName(_CardCompanyInfo);
                RequestData.MerchantID = _CardCompanyInfo.MerchantID.Trim();
                RequestData.SecureDeviceID = _CardCompanyInfo.Device;
                RequestData.ComPort = _CardCompanyInfo.SerialPort.Trim();
                RequestData.PadType = _CardCompanyInfo.PadType.Trim();
                RequestData.TerminalID = _CardCompanyInfo.TerminalID.Trim();
                RequestData.TerminalName = _CardCompanyInfo.TerminalName.Trim();
                RequestData.ProductName = _CardCompanyInfo.ProductName.Trim();
                RequestData.ProductVersion = _CardCompanyInfo.ProductVersion.Trim();
                
                // KeyIn of "true" in any letter case makes the device prompt for a keyed card, and
                // any other value expects a secure-device swipe. The chosen mode is written back
                // onto _CardInfo as EntryMethod and, further down, as POS_ENTRY_MODE.
                if (_CardInfo.KeyIn.ToUpper() == "TRUE")
                {
                    RequestData.EntryMethod = "Prompt";
                    _CardInfo.EntryMethod = "KEYIN";
                }
                else
                {
                    RequestData.EntryMethod = "SecureDevice";
                    _CardInfo.EntryMethod = "SWIPE";
                }

                RequestData.OperatorID = _CardInfo.CurrentServer;
                RequestData.TranType = "Credit";
                RequestData.Frequency = "OneTime";
                RequestData.Memo = _CardCompanyInfo.ProductName + " " + _CardCompanyInfo.ProductVersion;

                // Voids send the stored approved amount, trimmed. Every other transaction in this
                // branch sends PurchaseAmt as it is.
                if (RequestData.TranCode.ToLower() == "voidsalebyrecordno")
                {
                    RequestData.Amount = _CardInfo.ApprovedAmt.Trim();
                }
                else
                {
                    RequestData.Amount = _CardInfo.PurchaseAmt;
                }


                //****To Set Invoice No For POS s****
                //*******START*******
                if (RequestData.TranCode.ToLower() == "sale" || RequestData.TranCode.ToLower() == "return")
                {
                    // New sales and returns ask for a record number with this fixed value. Voids
                    // and adjustments instead resend the stored RecordNO along with the original
                    // reference, auth code, gratuity and card type.
                    RequestData.RecordNo = "RecordNumberRequested";
                    RequestData.InvoiceNo = _CardInfo.OrderNo;
                }
                if (RequestData.TranCode.ToLower() == "voidsalebyrecordno" || RequestData.TranCode.ToLower() == "adjustbyrecordno")
                {
                    RequestData.CardType = _CardInfo.CardIssuer;
                    RequestData.InvoiceNo = _CardInfo.OrderNo;
                    RequestData.RefNo = _CardInfo.RefNO;
                    RequestData.Gratuity = _CardInfo.Gratuity;
                    RequestData.AuthCode = _CardInfo.AuthCode;
                    RequestData.RecordNo = _CardInfo.RecordNO;
                }
                //---------END----------

                _CardInfo.POS_ENTRY_MODE = RequestData.EntryMethod;

                ResponseData = ProcessNETePay.ProcessTransaction(RequestData, out tx, out txRes);
            }
            else if (RequestData.TranCode == "BatchSummary")
            {
                RequestData.HostName = FindHostName(_CardCompanyInfo);
                RequestData.MerchantID = _CardCompanyInfo.MerchantID.Trim();
                RequestData.OperatorID = _CardCompanyInfo.OperatorID.Trim();
                RequestData.TranType = "Administrative";
                RequestData.SecureDeviceID = _CardCompanyInfo.Device;
                RequestData.ComPort = _CardCompanyInfo.SerialPort.Trim();
                RequestData.TerminalName = _CardCompanyInfo.TerminalName.Trim();
                ResponseData = ProcessNETePay.GetBatchSummary(RequestData, out tx, out txRes);
            }
            else if (RequestData.TranCode == "BatchClose")
            {
                RequestData.HostName = FindHostName(_CardCompanyInfo);
                RequestData.MerchantID = _CardCompanyInfo.MerchantID.Trim();
                RequestData.OperatorID = _CardCompanyInfo.OperatorID.Trim();
                RequestData.TranType = "Administrative";
                RequestData.SecureDeviceID = _CardCompanyInfo.Device;
                RequestData.ComPort = _CardCompanyInfo.SerialPort.Trim();
                RequestData.TerminalName = _CardCompanyInfo.TerminalName.Trim();

                // Closing runs a summary first and copies its operator, batch number, counts and
                // totals into the close request.
                RequestData.TranCode = "BatchSummary";
                ResponseData = ProcessNETePay.GetBatchSummary(RequestData, out tx, out txRes);

                // The close is sent only when the summary succeeded and reported a non-empty item
                // count. Otherwise the summary response is returned.
                if (ResponseData.CmdStatus == "Success")
                {
                    RequestData.OperatorID = ResponseData.OperatorID;
                    RequestData.BatchNo = ResponseData.BatchNo;
                    RequestData.BatchItemCount = ResponseData.BatchItemCount;
                    RequestData.NetBatchTotal = ResponseData.NetBatchTotal;
                    RequestData.CreditPurchaseCount = ResponseData.CreditPurchaseCount;
                    RequestData.CreditPurchaseAmount = ResponseData.CreditPurchaseAmount;
                    RequestData.CreditReturnCount = ResponseData.CreditReturnCount;
                    RequestData.CreditReturnAmount = ResponseData.CreditReturnAmount;
                    RequestData.DebitPurchaseCount = ResponseData.DebitPurchaseCount;
                    RequestData.DebitPurchaseAmount = ResponseData.DebitPurchaseAmount;
                    RequestData.DebitReturnCount = ResponseData.DebitReturnCount;
                    RequestData.DebitReturnAmount = ResponseData.DebitReturnAmount;

                    if (!string.IsNullOrEmpty(RequestData.BatchItemCount))
                    {
                        RequestData.TranCode = "BatchClose";
                        ResponseData = ProcessNETePay.CloseBatch(RequestData, out tx, out txRes);
                    }
                }
            }
            else if (RequestData.TranCode == "BatchClear")
            {
                RequestData.HostName = FindHostName(_CardCompanyInfo);
                RequestData.MerchantID = _CardCompanyInfo.MerchantID.Trim();
                RequestData.OperatorID = _CardCompanyInfo.OperatorID.Trim();
                RequestData.SecureDeviceID = _CardCompanyInfo.Device;
                RequestData.ComPort = _CardCompanyInfo.SerialPort.Trim();
                RequestData.TerminalName = _CardCompanyInfo.TerminalName.Trim();
                ResponseData = ProcessNETePay.ClearBatch(RequestData, out tx, out txRes);

            }



            // tx and txRes hold the XML of the last NETePay call, so after a batch close they
            // describe the close, not the summary.
            RequestXML = tx;
            ResponseXML = txRes;

            return ResponseData;
        }

        private void txtCardNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {

        }

        private void dboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Joins the trimmed host names with a semicolon. "a" and "b" give "a;b", only the second
        /// gives "b", and both empty give an empty string.
        /// </summary>
        private string FindHostName(CardCompanyInfo _CardCompanyInfo)
        {
            string hostName = string.Empty;

            string HostName1 = _CardCompanyInfo.HostName1.Trim();
            string HostName2 = _CardCompanyInfo.HostName2.Trim();

            if (!string.IsNullOrEmpty(HostName1))
            {
                hostName = HostName1;
            }
            if (!string.IsNullOrEmpty(HostName2))
            {
                if (!string.IsNullOrEmpty(HostName1))
                {
                    hostName += ";";
                }
                hostName += HostName2;
            }
            return hostName;
        }
    }
}
