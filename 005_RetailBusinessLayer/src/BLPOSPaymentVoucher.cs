/*
 * Handles voucher (gift card) tenders. A negative total is treated as a return. After a role check
 * in some cases, configuration entry A0194 decides how the refund is paid. It goes either through
 * the main form layer's PaymentVoucherReturn or as a return voucher made by
 * BLPOSPaymentInfo.MakeReturnVoucher. For a zero or positive total the form layer's PaymentVoucher
 * returns a POSAC, which is stamped as a GiftCard row and appended to the current sale's
 * POSACList.
 */
using System;
using Retail.Object;
using Retail.Device;
using Retail.Util;

using System.Collections.Generic;

using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentVoucher : IPOSPayment, IPOSMainBaseBiz
    {
        private BLPOSPaymentInfo m_BLPOSPaymentInfo;

        #region Construct

        private BLPOSPaymentVoucher()
        {
        }

        public BLPOSPaymentVoucher(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(IPOSMainBiz);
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
                POSAC pos = null;

                if (totalamount < decimal.Zero)
                {
                    // Role 100589 is checked when no original sale is loaded, or when the original
                    // sale included a gift card payment.
                    if (IPOSMainBiz.IPOSMainHBiz.POSHOriginal == null)
                    {
                        IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole("100589");
                    }
                    else if (IPOSMainBiz.IPOSMainHBiz.POSHOriginal.POSACList.Exists(delegate(POSAC P) { return P.PaymentType == POSAC.UnitCodePaymentType.GiftCard.Value; }))
                    {
                        IPOSMainBiz.IPOSFunctionBiz.CheckFunctionRole("100589");
                    }

                    // Field11 "0" sends the refund through the form layer; any other value issues
                    // a return voucher directly.
                    if (VarObject.g_BasInfo.GetBASD("A0194").Field11 == "0")
                    {
                        // The refund amount is the absolute difference: total -80 with tender -20
                        // gives 60.
                        IPOSMainBiz.IPOSMainFormBiz.PaymentVoucherReturn(System.Math.Abs(totalamount - tenderamount), true);
                    }
                    else
                    {
                        string voucherType = VarObject.g_BasInfo.GetBASD("A0194").Field10;

                        // Field10 codes "0", "1" and "2" map to Rechargeable, ReturnPayment and
                        // ReturnClear; any other value is passed on unchanged.
                        if (voucherType == "0")
                            voucherType = Voucher.UnitCodeGiftCardType.Rechargeable.Value;
                        else if (voucherType == "1")
                            voucherType = Voucher.UnitCodeGiftCardType.ReturnPayment.Value;
                        else if (voucherType == "2")
                            voucherType = Voucher.UnitCodeGiftCardType.ReturnClear.Value;

                        m_BLPOSPaymentInfo.MakeReturnVoucher(ConvertUtil.Instance.ToString(System.Math.Abs(totalamount - tenderamount)), voucherType);
                    }

                    // The return path returns true without adding a row to POSACList here.
                    return true;
                }

                // A zero total also reaches this path. The remaining balance, rounded by the login
                // system's settings, goes to the form together with the caller's raw input.
                pos = IPOSMainBiz.IPOSMainFormBiz.PaymentVoucher(ConvertUtil.Instance.RoundAmount((totalamount - tenderamount), LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1), inputamount);

                if (pos == null || pos.PayAmount.Equals(""))
                {
                    return false;
                }
                else
                {
                    pos.PaymentType = POSAC.UnitCodePaymentType.GiftCard.Value;
                    pos.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(POSAC.UnitCodePaymentType.GiftCard.Value);
                    pos.CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS;
                    pos.CurrencyAmount = pos.PayAmount;
                    pos.ApplyCurrencyRate = ConvertUtil.Instance.ToString(LoginSystem.Instance.DefaultCurrencyRate);

                    pos.RowState = E_RowState.Insert;
                    // SNO continues from the current row count, so the new row is numbered after
                    // the existing rows.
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
    }
}
