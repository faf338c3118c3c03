/*
 * Records a loyalty point tender for the current sale's customer. The constructor reads the
 * available point amount once from the back office through BLPOSPaymentInfo. Payment reuses that
 * cached value both to validate and to compute the remaining balance it stores. With no typed
 * amount the main form layer returns the POSAC; with a typed amount Checking_Balance validates it
 * and Payment builds the POSAC itself. Either way the POSAC gets customer details and goes to
 * BLPOSPaymentInfo.AddOnePOSAC.
 */
using System;
using Retail.Object;
using Retail.Device;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentPoint : IPOSPayment, IPOSMainBaseBiz
    {
        #region Construct

        private BLPOSPaymentPoint()
        {
        }

        public BLPOSPaymentPoint(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(IPOSMainBiz);
                AvailableAmount = m_BLPOSPaymentInfo.GetAvailableAmountFromBackOffice(POSAC.UnitCodePaymentType.Point.Value);
            }
            catch
            {
                throw;
            }
        }

        #endregion Construct

        #region Interface
        #region Properties

        /// <summary>
        /// Set once at construction; Payment reads it but never refreshes it.
        /// </summary>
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
                m_BLPOSPaymentInfo.CheckingMember();
                POSAC pos;
                // Point tenders already on the sale are added back, so the balance is what points
                // may cover: total 100 and tender 60, of which 20 is points, gives 100 - 40 = 60.
                decimal balance = totalamount - (tenderamount - m_BLPOSPaymentInfo.GetTenderAmount(POSAC.UnitCodePaymentType.Point.Value));

                if (ConvertUtil.Instance.ToDecimal(inputamount) == decimal.Zero)
                {
                    // Here the balance and available amount are rounded with round type 0, while a
                    // typed amount is rounded with RountType1.
                    pos = IPOSMainBiz.IPOSMainFormBiz.PaymentPoint(ConvertUtil.Instance.RoundAmount(balance, LoginSystem.Instance.AmountPointCount, 0), ConvertUtil.Instance.RoundAmount(AvailableAmount, LoginSystem.Instance.AmountPointCount, 0));
                }
                else
                {
                    Checking_Balance(balance, ConvertUtil.Instance.ToDecimal(inputamount));
                    pos = new POSAC();
                    pos.PayAmount = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(inputamount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                }

                // AppAmount holds the points left after this payment: 500 available with 60 paid
                // gives 440.
                pos.AppAmount = ConvertUtil.Instance.RoundAmount(AvailableAmount - ConvertUtil.Instance.ToDecimal(pos.PayAmount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                pos.IDNo = BLPOSPaymentInfo.ReplaceIDNoX(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.IDNO, "");
                pos.CardCustomerName = IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Name;
                pos.PaymentType = POSAC.UnitCodePaymentType.Point.Value;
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

        /// <summary>
        /// Throws message 5536 when CheckPaying rejects the amount against the remaining balance,
        /// and stops there if the balance is negative. Otherwise it also applies the point payment
        /// limit, then throws message 5538 when nothing is available or the amount exceeds what is
        /// available, as with 50 requested against 30.
        /// </summary>
        private void Checking_Balance(decimal remainamount, decimal amount)
        {
            try
            {
                if (!BLPOSPaymentInfo.CheckPaying(remainamount, amount))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5536"));
                }

                if (remainamount < 0)
                    return;

                BLPOSPaymentInfo.CheckLimitPayingAmount(POSAC.UnitCodePaymentType.Point.Value, amount);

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
