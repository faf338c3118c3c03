/*
 * Records a store credit tender for the current sale's customer. The available store credit is
 * fetched once from the back office at construction and cached. With no typed amount, Payment
 * refuses the tender if the sale already carries a store credit payment, and otherwise asks the
 * main form layer for a POSAC. With a typed amount, Checking_Balance validates it and Payment
 * builds the POSAC itself. Both paths fill in customer details and pass the row to
 * BLPOSPaymentInfo.AddOnePOSAC.
 */
using System;
using Retail.Object;
using Retail.Device;
using Retail.Util;

using System.Collections.Generic;


namespace Retail.BusinessLayer
{
    public class BLPOSPaymentStoreCredit : IPOSPayment, IPOSMainBaseBiz
    {
        #region Construct

        private BLPOSPaymentStoreCredit()
        {
        }

        public BLPOSPaymentStoreCredit(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(IPOSMainBiz);
                AvailableAmount = m_BLPOSPaymentInfo.GetAvailableAmountFromBackOffice(POSAC.UnitCodePaymentType.StoreCredit.Value);
            }
            catch
            {
                throw;
            }
        }

        #endregion Construct

        #region Interface
        #region Properties

        private decimal AvailableAmount
        {
            get;
            set;
        }

        public IPOSMainBiz IPOSMainBiz
        {
            get;
            set;
        }

        private BLPOSPaymentInfo m_BLPOSPaymentInfo;

        #endregion Properties

        #region Method

        public void CreateEvents()
        {
           
        }

        #endregion Method
        #endregion Interface

        #region IPOSPayment 메시지

        #region Propertiees

        public List<POSAC> POSACList
        {
            get;
            set;
        }

        #endregion Propertiees

        #region 특정 결제 Method


        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool Payment(String inputamount)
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

        public bool Payment(decimal totalamount, decimal tenderamount, String inputamount)
        {
            try
            {
                // The member check runs before any amount is computed.
                m_BLPOSPaymentInfo.CheckingMember();
                POSAC pos;
                // Store credit already tendered is added back, so the balance is what store credit
                // may cover: total 200 and tender 150, of which 50 is store credit, gives 100.
                decimal balance = totalamount - (tenderamount - m_BLPOSPaymentInfo.GetTenderAmount(POSAC.UnitCodePaymentType.StoreCredit.Value));
                if (ConvertUtil.Instance.ToDecimal(inputamount) == decimal.Zero)
                {
                    // Only the no-input path checks this. A positive StoreCreditPayment on the
                    // sale shows message 7825 and returns false without adding a row.
                    if (ConvertUtil.Instance.ToDecimal(IPOSMainBiz.IPOSMainHBiz.POSH.StoreCreditPayment) > decimal.Zero)
                    {
                        UMessageBox.ErrorMessage("7825");
                        return false;
                    }
                    // The balance and the available amount are both rounded with RountType1 before
                    // going to the form.
                    pos = IPOSMainBiz.IPOSMainFormBiz.PaymentStoreCredit(ConvertUtil.Instance.RoundAmount(balance, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1), ConvertUtil.Instance.RoundAmount(AvailableAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));
                }
                else
                {
                    Checking_Balance(balance, ConvertUtil.Instance.ToDecimal(inputamount));
                    pos = new POSAC();
                    pos.PayAmount = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(inputamount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                }

                // AppAmount stores the credit left after this payment: 300 available with 100 paid
                // leaves 200.
                pos.AppAmount = ConvertUtil.Instance.RoundAmount(AvailableAmount - ConvertUtil.Instance.ToDecimal(pos.PayAmount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                pos.IDNo = BLPOSPaymentInfo.ReplaceIDNoX(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.IDNO, "");
                pos.CardCustomerName = IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Name;
                pos.PaymentType = POSAC.UnitCodePaymentType.StoreCredit.Value;
                m_BLPOSPaymentInfo.AddOnePOSAC(pos, this);
                return true;
            }
            catch
            {
                throw;
            }
        }

        public bool Cancel(POSAC posac)
        {
            return true;
        }

        #endregion 특정 결제 Method

        #endregion IPOSPayment 메시지

        private void Checking_Balance(decimal remainamount, decimal amount)
        {
            try
            {
                if (!BLPOSPaymentInfo.CheckPaying(remainamount, amount))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5536"));
                }

                // A negative remaining balance skips the limit check and the availability check
                // below.
                if (remainamount < 0)
                    return;

                BLPOSPaymentInfo.CheckLimitPayingAmount(POSAC.UnitCodePaymentType.StoreCredit.Value, amount);

                // Rejects with message 5538 when no credit is available or the amount exceeds what
                // is available.
                if (AvailableAmount.Equals(decimal.Zero) || AvailableAmount < amount)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5538"));
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
