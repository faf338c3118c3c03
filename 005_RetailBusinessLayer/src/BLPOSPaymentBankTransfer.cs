/*
 * Records a bank-transfer payment line for the current sale. Payment asks the main form for the
 * transfer details against the rounded outstanding balance. It then stamps the returned POSAC with
 * the bank-transfer type, account code, default currency and rate. Finally it appends the POSAC to
 * the header's POSACList with the next sequence number. The string-only Payment and Cancel do no
 * work.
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
    public class BLPOSPaymentBankTransfer : IPOSPayment, IPOSMainBaseBiz
    {
        /// <summary>
        /// Blank Instance
        /// </summary>
        private BLPOSPaymentBankTransfer() { }

        /// <summary>
        /// Instance Initialize
        /// </summary>
        /// <param name="iposmainbiz">POS Main Business layer interface</param>
        public BLPOSPaymentBankTransfer(IPOSMainBiz iposmainbiz)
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
        public void CreateEvents()
        {
        }

        #region IPOSPayment Members
        public List<POSAC> POSACList { get; set; }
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
                // This overload never tenders anything and always reports failure. Callers must
                // use the three-argument Payment.
                return false;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Arrived the amount of Bank Transfer
        /// </summary>
        #region IPOSPayment Members
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // The form is given the remaining balance (total minus already tendered), rounded
                // to the system's amount decimals, plus whatever the cashier typed.
                POSAC posac = IPOSMainBiz.IPOSMainFormBiz.PaymentBankTransfer(Util.ConvertUtil.Instance.RoundAmount(totalamount - tenderamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1), inputamount);

                // A cancelled dialog (null) or an empty PayAmount means nothing was tendered, and
                // the list is left untouched.
                if (posac == null || posac.PayAmount.Equals("")) return false;

                posac.PaymentType = POSAC.UnitCodePaymentType.BankTransfer.Value;

                posac.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(POSAC.UnitCodePaymentType.BankTransfer.Value);

                posac.CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS;

                // Bank transfer is booked only in the default currency, so the currency amount
                // equals the pay amount at the default rate.
                posac.CurrencyAmount = posac.PayAmount;

                posac.ApplyCurrencyRate = Util.ConvertUtil.Instance.ToString(LoginSystem.Instance.DefaultCurrencyRate);

                posac.RowState = E_RowState.New;

                // SNO is the next position in the header's list, so a line with SNO 3 follows two
                // existing lines. This relies on lines only being appended.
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
        /// <summary>
        /// Cancel
        /// </summary>
        /// <param name="posac">POSAC instance</param>
        #region IPOSPayment Members
        public bool Cancel(POSAC posac)
        {
            // There is nothing to reverse for a bank transfer, so cancellation always succeeds.
            return true;
        }
        #endregion    
    }
}
