using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// The till's sale session: the mode its sale screen runs in, the price level it sells at,
    /// its databases by role, its business day and closing settings.
    /// </summary>
    public partial class LoginPOS
    {
        /// <summary>When the till warns that the business day is still open.</summary>
        public enum E_WorkEndOption
        {
            OnShiftEnd,
            OnWeekEnd,
            OnMonthEnd,
            LastDayWarning,
        }

        public E_POSMode POSMode { get; private set; }

        public string priceLevel { get; set; }

        /// <summary>The mode is changed for one action and goes back after it.</summary>
        public bool IsTempModeChange { get; set; }

        /// <summary>The last bill was saved.</summary>
        public bool SavePOSHCompleted { get; set; }

        /// <summary>The BackOffice's database was reached for the last BackOffice function.</summary>
        public bool IsBackofficeState { get; private set; }

        /// <summary>The open business day and the last change of employee on the till (PB_WORKChange).</summary>
        public WORKChange WorkEnd { get; set; }
        public WORKChange EmployeeChange { get; set; }
        public E_WorkEndOption WorkEndOption { get; set; }
        public int WorkEndHour { get; set; }
        public bool EmployeeChangeOption { get; set; }
        public bool EmployeeChangeCheck { get; set; }

        /// <summary>The card batch the till's payments go into.</summary>
        public string BatchNumber { get; set; }

        /// <summary>The account (PB_Account.ACCOUNT_CODE) each payment type is booked to.</summary>
        public Dictionary<string, string> PaymentAccountList { get; set; } = new Dictionary<string, string>();

        public void ChangePOSMode(E_POSMode posMode)
        {
            POSMode = posMode;
        }

        /// <summary>The database of a role: the till's own (Local, POS) where there is one, else the BackOffice's.</summary>
        public IAccessLayer GetAccessLayer(E_AccessLayerState state)
        {
            switch (state)
            {
                case E_AccessLayerState.Local:
                case E_AccessLayerState.POS:
                    return GetAccessLayer();
                default:
                    return BackofficeAccessLayer;
            }
        }

        /// <summary>The till writes into the BackOffice's database (it has none of its own).</summary>
        public bool IsDatabaseSame
        {
            get { return POSAccessLayer == null || ReferenceEquals(POSAccessLayer, BackofficeAccessLayer); }
        }

        /// <summary>Readies a function run against the BackOffice's database; false when the till has none.</summary>
        public bool RunBackofficeFunction()
        {
            IsBackofficeState = BackofficeAccessLayer != null;
            return IsBackofficeState;
        }

        /// <summary>The bill date (yyyyMMdd) of a bill made now.</summary>
        public string GetBillHDATE()
        {
            return BizUtil.Instance.MakeBillDate();
        }

        public string GetBatchNumber()
        {
            return BatchNumber ?? string.Empty;
        }

        /// <summary>The account a payment type is booked to; empty when none is set.</summary>
        public string PaymentToAccount(string paymentType)
        {
            string account;
            return paymentType != null && PaymentAccountList.TryGetValue(paymentType, out account) ? account : string.Empty;
        }
    }
}
