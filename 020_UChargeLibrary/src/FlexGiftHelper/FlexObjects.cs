/*
 * Holds plain data objects for gift and point transactions: FlexResponse carries the outcome of
 * one transaction, FlexReport carries card-level figures plus a list of FlexTransInfo entries, and
 * FlexTransInfo describes a single transaction. The classes only store values; ResponseCode and
 * TransactionType come from the web-service enums. Most string properties start as empty strings,
 * so callers rarely meet null from them.
 */
using System;
using System.Collections.Generic;
using UChargeLibrary.WebSvrFlexgiftService;

namespace UChargeLibrary.FlexGiftHelper
{
    /// <summary>
    /// Result of a single request; the approval and reference numbers are documented as empty when
    /// the request failed.
    /// </summary>
    public class FlexResponse
    {
        private decimal _amountBalance = 0; //doesn't apply to points

        /// <summary>
        /// Write-only; the stored decimal is read back only through GetAmountBalace, as a rounded
        /// double.
        /// </summary>
        public decimal SetAmountBalance
        {
            set { _amountBalance = value; }
        }


        public double GetAmountBalace
        {
            get
            {
                // _amountBalance is already a decimal, so d equals it unchanged; the rounding that
                // follows works on its double form.
                Decimal d = Convert.ToDecimal(_amountBalance);
                // Rounds to two places with midpoints going away from zero, so 7.125 gives 7.13,
                // -7.125 gives -7.13 and 10.456 gives 10.46.
                return Math.Round(Convert.ToDouble(d), 2, MidpointRounding.AwayFromZero);
            }
        }




        private string _approveNo = string.Empty;

        /// <summary>
        /// empty if has error
        /// </summary>
        public string ApproveNo
        {
            get {
                // The setter accepts null, but the getter maps both null and empty to
                // string.Empty, so this property never returns null; ExtData, Msg, RefNo and
                // ResponseMessage follow the same rule.
                if (!String.IsNullOrEmpty(_approveNo))
                { return _approveNo; }
                else
                { return string.Empty; }
            }
            set { _approveNo = value; }
        }

        private string _extData = string.Empty;

        public string ExtData
        {
            get {
                if (!String.IsNullOrEmpty(_extData))
                { return _extData; }
                else
                { return string.Empty; }
            }
            set { _extData = value; }
        }

        private string _msg = string.Empty;

        public string Msg
        {
            get {
                if (!String.IsNullOrEmpty(_msg))
                { return _msg; }
                else
                { return string.Empty; }
            }
            set { _msg = value; }
        }

        private int _pointBalance;

        public int PointBalance
        {
            get { return _pointBalance; }
            set { _pointBalance = value; }
        }

        private int _pointChanged;

        public int PointChanged
        {
            get { return _pointChanged; }
            set { _pointChanged = value; }
        }

        private string _refNo = string.Empty;

        /// <summary>
        /// Empty if has error
        /// </summary>
        public string RefNo
        {
            get {
                if (!String.IsNullOrEmpty(_refNo))
                { return _refNo; }
                else
                { return string.Empty; }
            }
            set { _refNo = value; }
        }

        private string _rMsg = string.Empty;

        /// <summary>
        /// Response messagee
        /// </summary>
        public string ResponseMessage
        {
            get {
                if (!String.IsNullOrEmpty(_rMsg))
                { return _rMsg; }
                else
                { return string.Empty; }
            }
            set { _rMsg = value; }
        }

        /// <summary>
        /// Until set, this holds the first ResponseCode member, TransactionNotProcessed, not
        /// Approved.
        /// </summary>
        private ResponseCode _responseCode;

        public ResponseCode ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        public string GetResult
        {
            // Returns the enum's numeric value as text, so Approved gives "1" and
            // TransactionNotProcessed gives "0"; reordering ResponseCode members changes these
            // strings.
            get { return ((int)_responseCode).ToString(); }
        }

        /// <summary>
        /// Starts at UnknownType rather than GiftSale, which is the zero value of TransactionType
        /// and would otherwise be the default.
        /// </summary>
        private TransactionType _transType = TransactionType.UnknownType;

        public TransactionType TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }


        /// <summary>
        /// Unlike the other string properties, this one has no null-to-empty mapping, so a null
        /// assigned here is returned as null.
        /// </summary>
        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }


    /// <summary>
    /// Card-level summary: balances, activation details and response code, plus the transactions
    /// collected through AddReport.
    /// </summary>
    public class FlexReport
    {
        /// <summary>
        /// Backs Result; it is an int independent of RespCode and stays 0 until assigned.
        /// </summary>
        private int resultField;

        private decimal _amountBalance = 0; //doesn't apply to points

        public decimal AmountBalance
        {
            set { _amountBalance = value; }
            get { return _amountBalance; }
        }

        private int _pointBalance;
        
        public int PointBalance
        {
            get { return _pointBalance; }
            set { _pointBalance = value; }
        }

        /// <summary>
        /// No initializer, so CardNumber returns null until set, unlike the strings in
        /// FlexResponse.
        /// </summary>
        private string _cardNo;

        public string CardNumber
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        private DateTime _activeDate;

        public DateTime ActivateDate
        {
            get { return _activeDate; }
            set { _activeDate = value; }
        }

        /// <summary>
        /// Defaults to TransactionNotProcessed until set.
        /// </summary>
        private ResponseCode _resCode;

        public ResponseCode RespCode
        {
            get { return _resCode; }
            set { _resCode = value; }
        }

        private int _pointActived;

        public int PointActived
        {
            get { return _pointActived; }
            set { _pointActived = value; }
        }

        private decimal _amountActived = 0;

        public decimal AmountActived
        {
            get { return _amountActived; }
            set { _amountActived = value; }
        }

        private List<FlexTransInfo> _trans = new List<FlexTransInfo>();

        /// <summary>
        /// Yields the live list item by item, so callers cannot cast the result back to a List to
        /// change it; calling AddReport while a caller is still enumerating makes the next step of
        /// that enumeration throw InvalidOperationException.
        /// </summary>
        public IEnumerable<FlexTransInfo> Trans
        {
            get
            {
                foreach (var tr in _trans)
                {
                    yield return tr;
                }
            }
        }

        /// <summary>
        /// Appends with no null or duplicate check; Trans returns entries in the order they were
        /// added.
        /// </summary>
        public void AddReport(FlexTransInfo report)
        {
            _trans.Add(report);
        }



        private bool _actived = false;

        public bool Actived
        {
            get { return _actived; }
            set { _actived = value; }
        }

        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public int Result
        {
            get
            {
                return resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    /// <summary>
    /// Details of one transaction as listed in a FlexReport; the constructor gives every string
    /// field an empty value.
    /// </summary>
    public class FlexTransInfo
    {
        private string _cusLastName;

        public string CustomerLastName
        {
            get { return _cusLastName; }
            set { _cusLastName = value; }
        }

        private string _cusFirstName;

        public string CustomerFirstName
        {
            get { return _cusFirstName; }
            set { _cusFirstName = value; }
        }

        private string _cardNo;

        public string CardNumber
        {
            get { return _cardNo; }
            set { _cardNo = value; }
        }

        private string _comID;

        public string CorporateNumber
        {
            get { return _comID; }
            set { _comID = value; }
        }

        private string _mID;

        public string BranchNumber
        {
            get { return _mID; }
            set { _mID = value; }
        }

        private string _comName;

        public string CorporateName
        {
            get { return _comName; }
            set { _comName = value; }
        }

        private string _mName;

        public string BranchName
        {
            get { return _mName; }
            set { _mName = value; }
        }

        private string _tID;

        public string TerminalID
        {
            get { return _tID; }
            set { _tID = value; }
        }

        private decimal _amount;

        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private int _point;

        public int Point
        {
            get { return _point; }
            set { _point = value; }
        }

        private TransactionType _transType;

        public TransactionType TransactionType
        {
            get { return _transType; }
            set { _transType = value; }
        }

        private string _approveNo;

        public string ApproveNo
        {
            get { return _approveNo; }
            set { _approveNo = value; }
        }

        private string _refNo;

        public string RefNumber
        {
            get { return _refNo; }
            set { _refNo = value; }
        }

        private string _invNo;

        public string InvNumber
        {
            get { return _invNo; }
            set { _invNo = value; }
        }

        private string _empID;

        public string EmpID
        {
            get { return _empID; }
            set { _empID = value; }
        }

        private bool _isSwipe;

        public bool Swiped
        {
            get { return _isSwipe; }
            set { _isSwipe = value; }
        }

        private int _cusID;

        public Int32 CustomerTransID
        {
            get { return _cusID; }
            set { _cusID = value; }
        }

        private DateTime _transDate;

        public DateTime TransDate
        {
            get { return _transDate; }
            set { _transDate = value; }
        }

        /// <summary>
        /// Amount and Point are not set here and stay 0, and Swiped stays false.
        /// </summary>
        public FlexTransInfo()
        {
            this._cusLastName = string.Empty;
            this._cusFirstName = string.Empty;
            this._cardNo = string.Empty;
            this._comID = string.Empty;
            this._mID = string.Empty;
            this._comName = string.Empty;
            this._mName = string.Empty;
            this._tID = string.Empty;
            // Same default as FlexResponse.TransType: UnknownType, not the zero-valued GiftSale.
            this._transType = TransactionType.UnknownType;
            this._approveNo = string.Empty;
            this._refNo = string.Empty;
            this._invNo = string.Empty;
            this._empID = string.Empty;
            // One year after DateTime.MinValue rather than MinValue itself, so a comparison
            // against MinValue does not match a TransDate left unset, unlike
            // FlexReport.ActivateDate.
            this._transDate = DateTime.MinValue.AddYears(1);
        }
    }

   
}
