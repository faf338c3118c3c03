/*
 * Records a check tender. Payment asks the main form for check details against the rounded
 * outstanding amount. If the form returns a POSAC, Payment stamps it as a new check payment in the
 * default currency and appends it to the sale's payment list. The constructor takes that list from
 * the header object, so additions land directly in the header's POSACList.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataLayer;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentCheck : IPOSPayment, IPOSMainBaseBiz
    {
        #region Enum
        /// <summary>
        /// Entry modes for a card-style tender.
        /// </summary>
        protected enum EntryMethod
        {
            Swiped,
            Manual
        }
        #endregion
        #region Private properties
        #endregion

        #region 생성자
        protected BLPOSPaymentCheck()
        {
        }

        /// <summary>
        /// BLPOSPayment 생성자
        /// </summary>
        public BLPOSPaymentCheck(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                this.IPOSMainBiz = iposmainbiz;
                // Keeps a reference to the header's list, so no copy is made.
                this.POSACList = this.POSACList = this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 속성
        public IPOSMainBiz IPOSMainBiz { get; set; }

        public void CreateEvents()
        {
        }

        /// <summary>
        /// POSH의 POSACList 
        /// </summary>
        public List<POSAC> POSACList { get; set; }
        #endregion

        #region 메소드
        /// <summary>
        /// Amount-only overload; it always returns false.
        /// </summary>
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

        /// <summary>
        /// 결제
        /// </summary>
        /// <param name="totalamount"></param>
        /// <param name="inputamount"></param>
        /// <returns></returns>
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // Outstanding amount is total minus tender, rounded with the system's decimal
                // count and rounding type, e.g. 100 - 30 = 70.
                POSAC checkPosAC = this.IPOSMainBiz.IPOSMainFormBiz.PaymentCheck(
                                                                    ConvertUtil.Instance.RoundAmount(totalamount - tenderamount,
                                                                    LoginSystem.Instance.AmountPointCount,
                                                                    LoginSystem.Instance.RountType1),
                                                                    inputamount);
                // A null from the form means no check was taken, and nothing is added.
                if (checkPosAC == null)
                {
                    return false;
                }

                checkPosAC.PaymentType = POSAC.UnitCodePaymentType.Check.Value;
                checkPosAC.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(POSAC.UnitCodePaymentType.Check.Value);
                checkPosAC.CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS;
                // The default currency rate is rounded with the same settings as amounts.
                checkPosAC.ApplyCurrencyRate = ConvertUtil.Instance.RoundAmount(LoginSystem.Instance.DefaultCurrencyRate, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                checkPosAC.AppType = "1";
                // Marked as a new row.
                checkPosAC.RowState = E_RowState.Inserted;

                this.POSACList.Add(checkPosAC);

                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Returns true without changing anything.
        /// </summary>
        public bool Cancel(POSAC posac)
        {
            try
            {

                return true;
            }
            catch
            {
                throw;
            }
        }
    }
}
