/*
 * Records an "extra" payment line for the current sale. Payment returns immediately when a
 * positive total is already covered. Otherwise it asks the main form for the extra payment against
 * the rounded outstanding balance. It then stamps the returned POSAC with the extra type, account
 * code, default currency and rate. Finally it appends the POSAC to the header's POSACList with the
 * next sequence number. Cancel needs no action.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Used to manage receive details
    /// </summary>
    public class BLPOSPaymentExtra : IPOSPayment, IPOSMainBaseBiz
    {
        /// <summary>
        /// Blank Instance
        /// </summary>
        private BLPOSPaymentExtra() { }

        /// <summary>
        /// Instance Initialize
        /// </summary>
        /// <param name="iposmainbiz">POS Main Business layer interface</param>
        public BLPOSPaymentExtra(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
            }
            catch
            {
                throw;
            }
        }

        #region IPOSMainBaseBiz,IPOSPayment Members
        /// <summary>
        /// POS Main business layer interface
        /// </summary>
        public IPOSMainBiz IPOSMainBiz { get; set; }
        #endregion
        
        #region IPOSPayment Members
        public List<POSAC> POSACList { get; set; }

        public void CreateEvents()
        {
        }
        #endregion
        /// <summary>
        /// Payment
        /// </summary>
        /// <param name="inputamount">Get input amount</param>
        #region IPOSPayment Members
        public bool Payment(string inputamount)
        {
            try
            {
                // This overload always reports failure, so the three-argument Payment must be
                // used.
                return false;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Arrived the amount of extra payment
        /// </summary>
        #region IPOSPayment Members
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // Reports success without adding a line when a positive total is already fully
                // tendered. For example, total 100 with tender 100 or 120 does this. Zero or
                // negative totals always go on to the dialog.
                if (totalamount > 0 && totalamount <= tenderamount) return true;

                // The form is offered total minus tendered, rounded to the system's amount
                // decimals, together with the typed input.
                POSAC posac = IPOSMainBiz.IPOSMainFormBiz.PaymentExtra(Util.ConvertUtil.Instance.RoundAmount(totalamount - tenderamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1), inputamount);

                // A cancelled dialog or an empty PayAmount adds nothing and reports failure.
                if (posac == null || posac.PayAmount.Equals("")) return false;

                posac.PaymentType = POSAC.UnitCodePaymentType.Extra.Value;

                posac.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(POSAC.UnitCodePaymentType.Extra.Value);

                posac.CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS;

                // Extra payments are booked in the default currency, so the currency amount equals
                // the pay amount.
                posac.CurrencyAmount = posac.PayAmount;

                posac.ApplyCurrencyRate = Util.ConvertUtil.Instance.ToString(LoginSystem.Instance.DefaultCurrencyRate);

                posac.RowState = E_RowState.New;

                // SNO follows the current line count. With two lines already on the sale, this one
                // becomes 3.
                posac.SNO = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count + 1;

                IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Add(posac);

                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IPOSPayment Members

        public bool Cancel(POSAC posac)
        {
            // No reversal is needed for an extra line, so cancellation always succeeds.
            return true;
        }
        #endregion
    }
}
