/*
 * Records an on-account (credit) payment for the customer on the current sale. The construction
 * fetches the customer's available credit once from the back office. Payment requires a member,
 * computes the remaining balance excluding credit already tendered, and chooses a route. With no
 * typed amount it opens the main form's credit dialog. With a typed amount it books that amount
 * directly after balance and limit checks. It then fills approval amount, ID number and customer
 * name, and adds the line through BLPOSPaymentInfo.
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
    public class BLPOSPaymentCredit : IPOSPayment, IPOSMainBaseBiz
    {
        private BLPOSPaymentInfo m_BLPOSPaymentInfo;

        /// <summary>
        /// Blank Instance
        /// </summary>
        private BLPOSPaymentCredit() { }

        /// <summary>
        /// Instance Initialize
        /// </summary>
        /// <param name="iposmainbiz">POS Main Business layer interface</param>
        public BLPOSPaymentCredit(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;

                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(IPOSMainBiz);

                // Available credit is read once here. Later payments on the same instance compare
                // against this snapshot.
                AvailableAmount = m_BLPOSPaymentInfo.GetAvailableAmountFromBackOffice(POSAC.UnitCodePaymentType.Credit.Value);
            }
            catch
            {
                throw;
            }
        }

        private decimal AvailableAmount { get; set; }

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
                return false;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Arrived the amount of credit payment. 
        /// </summary>
        /// <param name="totalamount">Total amount in current transaction</param>
        /// <param name="tenderamount">Tender amount in current transaction</param>
        /// <param name="inputamount">Amount inputted manually</param>
        #region IPOSPayment Members
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // Runs before any amount is read, so a sale without a valid member fails here.
                m_BLPOSPaymentInfo.CheckingMember();

                POSAC posac;
                // Credit already tendered is excluded, so re-entering credit replaces it. For
                // total 100 and tender 60 including 20 credit, amount = 100 - (60 - 20) = 60.
                decimal amount = (totalamount - (tenderamount - m_BLPOSPaymentInfo.GetTenderAmount(POSAC.UnitCodePaymentType.Credit.Value)));

                // Empty or zero input means the cashier wants the credit dialog, offered the
                // remaining balance and the available credit.
                if (Util.ConvertUtil.Instance.ToDecimal(inputamount) == 0)
                {
                    // Only one dialog-based credit payment per sale is allowed. A second is
                    // refused with a message and no line.
                    if (Util.ConvertUtil.Instance.ToDecimal(IPOSMainBiz.IPOSMainHBiz.POSH.CreditAmount) > 0)
                    {
                        UMessageBox.ErrorMessage("7825");           //已经有信用支付，暂不支持多种信用支付
                        return false;
                    }

                    posac = IPOSMainBiz.IPOSMainFormBiz.PaymentCredit(Util.ConvertUtil.Instance.RoundAmount(amount, 
                                                                                                          LoginSystem.Instance.AmountPointCount, 
                                                                                                          LoginSystem.Instance.RountType1)

                                                                           , Util.ConvertUtil.Instance.RoundAmount(AvailableAmount, 
                                                                                                                  LoginSystem.Instance.AmountPointCount, 
                                                                                                                  LoginSystem.Instance.RountType1));
                    // A cancelled credit dialog leaves the sale unchanged.
                    if (posac == null) return false;
                }
                else
                {
                    // Throws when the typed amount is not valid against the balance or the limit.
                    // The exception leaves Payment before a line is created.
                    Checking_Balance(amount, Util.ConvertUtil.Instance.ToDecimal(inputamount));
                    posac = new POSAC();
                    posac.PayAmount = Util.ConvertUtil.Instance.RoundAmount(inputamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                }
                // A configuration flag decides whether the cashier must give a reason code before
                // the credit line is added.
                if (VarObject.g_BasInfo.GetBASD("A0133").Field2.Equals("1")) IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction("B");

                // AppAmount holds the customer's credit from the back office plus this payment,
                // rounded like other amounts.
                posac.AppAmount = Util.ConvertUtil.Instance.RoundAmount(m_BLPOSPaymentInfo.GetCreditAmountFromBackOffice() + Util.ConvertUtil.Instance.ToDecimal(posac.PayAmount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);

                // The ID number is taken from the sale's customer, passed through ReplaceIDNoX
                // with an empty replacement.
                posac.IDNo = BLPOSPaymentInfo.ReplaceIDNoX(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.IDNO, "");

                posac.CardCustomerName = IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Name;

                posac.PaymentType = POSAC.UnitCodePaymentType.Credit.Value;
                m_BLPOSPaymentInfo.AddOnePOSAC(posac, this);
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
            // Credit lines need no external reversal, so cancellation always succeeds.
            return true;
        }
        #endregion
        /// <summary>
        /// Checking Balance
        /// </summary>
        /// <param name="remainamount">reminated amount</param>
        /// <param name="amount">amount</param>
        private void Checking_Balance(decimal remainamount, decimal amount)
        {
            try
            {
                // The amount must pass CheckPaying against the remaining balance, or the localized
                // error is thrown.
                if (!BLPOSPaymentInfo.CheckPaying(remainamount, amount))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5536"));
                }

                // A negative remaining balance (a refund) skips the limit and available-credit
                // checks.
                if (remainamount < 0) return;

                //Check limit info
                BLPOSPaymentInfo.CheckLimitPayingAmount(POSAC.UnitCodePaymentType.Credit.Value, amount);

                // Credit is refused when none is available or when the amount exceeds the snapshot
                // taken at construction.
                if (AvailableAmount.Equals(0) || AvailableAmount < amount)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5545"));
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
