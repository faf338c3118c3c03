/*
 * Receives the parsed reply of a Flexgift transaction. convertFlexgiftResponse sets each property
 * whose name matches the FlexgiftResponseField member for a code in the reply and leaves the rest
 * null.
 */
namespace ObvoTro
{
    public class FlexgiftResponse
    {
        /// <summary>
        /// Every property is a string, so the parser copies reply tokens verbatim; a balance stays
        /// exactly as the text it arrived as.
        /// </summary>
        private string amountBalance;
        public string AmountBalance
        {
            get { return amountBalance; }
            set { this.amountBalance = value; }
        }

        private string approveNumber;
        public string ApproveNumber
        {
            get { return approveNumber; }
            set { this.approveNumber = value; }
        }

        private string extData;
        public string ExtData
        {
            get { return extData; }
            set { this.extData = value; }
        }

        private string pointBalance;
        public string PointBalance
        {
            get { return pointBalance; }
            set { this.pointBalance = value; }
        }

        private string pointChanged;
        public string PointChanged
        {
            get { return pointChanged; }
            set { this.pointChanged = value; }
        }

        private string refNo;
        public string RefNo
        {
            get { return refNo; }
            set { this.refNo = value; }
        }

        private string responseMessageDetail;
        public string ResponseMessageDetail
        {
            get { return responseMessageDetail; }
            set { this.responseMessageDetail = value; }
        }

        private string responseMessage;
        public string ResponseMessage
        {
            get { return responseMessage; }
            set { this.responseMessage = value; }
        }

        /// <summary>
        /// When any step of the transaction fails, doFlexgiftTransaction returns an otherwise empty
        /// instance with this set to "-100" and the exception text in ResponseMessage.
        /// </summary>
        private string resultCode;
        public string ResultCode
        {
            get { return resultCode; }
            set { this.resultCode = value; }
        }

    }
}
