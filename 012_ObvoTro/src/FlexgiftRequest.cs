/*
 * Carries the fields of one Flexgift request as strings. DialupTransactionAPI reads every readable
 * property by reflection and sends each non-empty one as a code/value pair. Only values travel, so
 * the property names themselves are the contract: any property given a value must match a member
 * of Utility.FlexgiftRequestField.
 */
using System;

namespace ObvoTro
{
    public class FlexgiftRequest
    {
        /// <summary>
        /// These fields start as String.Empty and the others start as null. convertRequest skips
        /// both cases, so a field that is never set is simply omitted from the request.
        /// </summary>
        private string _cardNo = String.Empty;
        private string _expDate = String.Empty;
        private string _magData = String.Empty;
        private string _isSwiped = String.Empty;
        private string _amount = String.Empty;
        private string _point = String.Empty;
        private string _empNo = String.Empty;
        private string _invNo = String.Empty;
        private string _refNo = String.Empty;
        private string _isProcessPoint = String.Empty;
        

        /// <summary>
        /// Renaming a property changes the enum member it is looked up by, so a renamed property
        /// holding a value makes convertRequest fail. Backing fields can be renamed freely.
        /// </summary>
        private string userName;
        public string UserName {
            get { return userName; }
            set { this.userName = value; }
        }

        private string userPwd;
        public string UserPwd
        {
            get { return userPwd; }
            set { this.userPwd = value; }
        }
 
        private string pCID;
        public string CID
        {
            get { return pCID; }
            set { this.pCID = value; }
        }

        private string pMID;
        public string MID
        {
            get { return pMID; }
            set { this.pMID = value; }
        }

        private string pTID;
        public string TID
        {
            get { return pTID; }
            set { this.pTID = value; }
        }

        private string key;
        public string Key
        {
            get { return key; }
            set { this.key = value; }
        }

        private string transactionType;
        public string TransactionType
        {
            get { return transactionType; }
            set { this.transactionType = value; }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        public string ExpDate
        {
            get { return _expDate; }
            set { _expDate = value; }
        }

        public string MagData
        {
            get { return _magData; }
            set { _magData = value; }
        }

        /// <summary>
        /// Flags such as this one and IsProcessPoint are free text. No value set is checked here,
        /// and whatever string is given is sent as is.
        /// </summary>
        public string IsSwiped
        {
            get { return _isSwiped; }
            set { _isSwiped = value; }
        }

        /// <summary>
        /// Amount and Point are sent exactly as the given string; this path applies no numeric
        /// format or scaling.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        public string Point
        {
            get { return _point; }
            set { _point = value; }
        }

        public string EmpNo
        {
            get { return _empNo; }
            set { _empNo = value; }
        }

        public string InvNo
        {
            get { return _invNo; }
            set { _invNo = value; }
        }

        public string RefNo
        {
            get { return _refNo; }
            set { _refNo = value; }
        }

        public string IsProcessPoint
        {
            get { return _isProcessPoint; }
            set { _isProcessPoint = value; }
        }

        /// <summary>
        /// FromDate, ToDate and RecordCount are plain strings, and this class enforces no format on
        /// them.
        /// </summary>
        private string fromDate;
        public string FromDate
        {
            get { return fromDate; }
            set { this.fromDate = value; }
        }
        
        private string toDate;
        public string ToDate
        {
            get { return toDate; }
            set { this.toDate = value; }
        }

        private string recordCount;

        public string RecordCount
        {
            get { return recordCount; }
            set { recordCount = value; }
        }

    }
}
