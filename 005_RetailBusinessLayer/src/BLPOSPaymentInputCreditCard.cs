/*
 * Records a keyed-in credit card tender on the current sale. Payment(decimal, decimal, string)
 * first calls CheckSimple to pick a path. On the simple path PaymentInputCreditCardSimple builds
 * the POSAC locally; on the other path the amount goes to the main form layer's
 * PaymentInputCreditCard. A returned POSAC with a non-empty PayAmount is stamped with payment
 * type, account, default currency and rate, then numbered and appended to
 * IPOSMainBiz.IPOSMainHBiz.POSH.POSACList. IPOSMainBiz must be set, as the public constructor
 * does, before Payment is called.
 */
using System;
using Retail.Object;
using Retail.Util;
using Retail.Device;

using System.Collections.Generic;

using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentInputCreditCard : IPOSPayment, IPOSMainBaseBiz
    {
        #region Construct

        private BLPOSPaymentInputCreditCard()
        {
        }

        public BLPOSPaymentInputCreditCard(IPOSMainBiz iposmainbiz)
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

        #endregion Construct

        #region Interface
        #region Properties

        public IPOSMainBiz IPOSMainBiz
        {
            get;
            set;
        }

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
        /// The single-argument overload always returns false and records nothing.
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

        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                // A positive total that the tenders already cover needs no card line: total 100
                // with tender 100 returns true and adds nothing.
                if (totalamount > decimal.Zero && totalamount <= tenderamount)
                    return true;

                POSAC pos;

                if (CheckSimple(totalamount))
                {
                    pos = PaymentInputCreditCardSimple(totalamount, tenderamount);
                    decimal typedamount;
                    // A typed amount that parses replaces the computed balance; it is stored as
                    // the raw input string, unrounded. Empty or non-numeric input keeps the
                    // balance.
                    if (inputamount != "" && decimal.TryParse(inputamount, out typedamount))
                        pos.PayAmount = inputamount;
                }
                else
                {
                    string amount;
                    decimal parsedamount;
                    if (inputamount != "" && decimal.TryParse(inputamount, out parsedamount))
                        amount = inputamount;
                    else
                        amount = ConvertUtil.Instance.RoundAmount((totalamount - tenderamount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);

                    pos = IPOSMainBiz.IPOSMainFormBiz.PaymentInputCreditCard(amount);
                }

                // A null result or an empty PayAmount means nothing was entered, so no row is
                // added and false is returned.
                if (pos == null || pos.PayAmount.Equals(""))
                {
                    return false;
                }
                else
                {
                    pos.PaymentType = POSAC.UnitCodePaymentType.InputCreditCard.Value;
                    pos.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(POSAC.UnitCodePaymentType.InputCreditCard.Value);
                    pos.CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS;
                    pos.CurrencyAmount = pos.PayAmount;
                    pos.ApplyCurrencyRate = ConvertUtil.Instance.ToString(LoginSystem.Instance.DefaultCurrencyRate);

                    pos.RowState = E_RowState.Insert;
                    // SNO is one past the current row count, so rows are numbered in append order;
                    // the third row gets 3.
                    pos.SNO = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count + 1;
                    IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Add(pos);
                    return true;
                }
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
        /// Returns true for the local, form-free path in two cases. Either configuration entry
        /// A0202 exists with Field5 "1", or the total is zero or negative, an original sale is
        /// loaded and the first InputCreditCard payment found on it has an empty Appno.
        /// </summary>
        private bool CheckSimple(decimal totalamount)
        {
            try
            {
                BASD basd = VarObject.g_BasInfo.GetBASD("A0202");

                if(basd !=null && basd.Field5 =="1")
                    return true;

                if (totalamount <= decimal.Zero && IPOSMainBiz.IPOSMainHBiz.POSHOriginal != null)
                {
                    POSAC creditpayment = IPOSMainBiz.IPOSMainHBiz.POSHOriginal.POSACList.Find(
                        delegate(POSAC P)
                        {
                            return P.PaymentType == POSAC.UnitCodePaymentType.InputCreditCard.Value;
                        });

                    if (creditpayment != null)
                    {
                        if (ConvertUtil.Instance.ToString(creditpayment.Appno) == "")
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        private POSAC PaymentInputCreditCardSimple(decimal totalamount, decimal tenderamount)
        {
            try
            {
                POSAC posac = new POSAC();
                posac.PayAmount = ConvertUtil.Instance.RoundAmount((totalamount - tenderamount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                // AppType is "4" for a negative total and "3" otherwise, zero included.
                posac.AppType = ConvertUtil.Instance.ToDecimal(totalamount) < decimal.Zero ? "4" : "3";
                posac.CardSwipeMethod = "KeyIn";
                return posac;
            }
            catch
            {
                throw;
            }
        }
    }
}
