/*
 * Records cash tendered for the current sale, in the default or a foreign currency. Payment
 * resolves the amount from the pressed button or the typed input. It takes one of two routes. One
 * opens the main form's cash dialog when a cash approval already exists on the header or no amount
 * was resolved. The other builds the POSAC directly using the currency's rate, running a refund
 * cash approval first when the total is negative. Both routes finish with
 * BLPOSPaymentInfo.AddOnePOSAC. Cancel reverses approval-backed cash lines through BLCashApproval.
 */
using System;
using System.Collections.Generic;
using Retail.Object;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Instance that used to manage cash in of receive details
    /// </summary>
    public class BLPOSPaymentCash : IPOSPayment, IPOSMainBaseBiz
    {
        /// <summary>
        /// Helper bound to the same main business object. It reports already-tendered amounts and
        /// adds lines to the sale.
        /// </summary>
        private BLPOSPaymentInfo m_BLPOSPaymentInfo;

        /// <summary>
        /// Instance for blank
        /// </summary>
        public BLPOSPaymentCash() { }

        /// <summary>
        /// Instance Initialize
        /// </summary>
        /// <param name="iposmainbiz">POS Main business layer interface</param>
        public BLPOSPaymentCash(IPOSMainBiz iposmainbiz, POSButton posbutton)
            : this()
        {
            try
            {
                IPOSMainBiz = iposmainbiz;
                POSButton = posbutton;

                // POSACList starts empty here and is not the header's list. Lines reach the sale
                // only through AddOnePOSAC.
                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(IPOSMainBiz);
                POSACList = new List<POSAC>();
            }
            catch
            {
                throw;
            }
        }
        private POSButton POSButton { get; set; }

        #region IPOSMainBaseBiz,IPOSPayment Members
        /// <summary>
        /// POS Main business layer interface
        /// </summary>
        public IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// Static, so it is shared by every instance. It is set to the instance's main business
        /// object after each successful cash payment.
        /// </summary>
        public static IPOSMainBiz IPOSMainBiz2 { get; set; }
        #endregion
        public void CreateEvents()
        {
        }

        /// <summary>
        /// Arrived amount of currency lists
        /// </summary>
        /// <returns>List Object</returns>
        #region IPOSPayment Members
        public List<POSAC> POSACList { get; set; }
        #endregion
        /// <summary>
        /// Cash Payment
        /// </summary>
        /// <param name="inputamount">Get input-amount</param>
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
        /// Arrived amount of currency balance
        /// </summary>
        #region IPOSPayment Members
        public bool Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                POSAC posac;
                // A star button means pay the full remaining balance, another button value is a
                // fixed note, and no button means the typed amount.
                decimal amount = GetAmount(totalamount, tenderamount, inputamount);

                // An existing cash approval on the header, or a zero amount (for example empty or
                // non-numeric input with no button), sends the cashier to the cash dialog instead
                // of booking directly.
                if (IPOSMainBiz.IPOSMainHBiz.POSH.CashApprovalAmount != "" || amount == 0)
                {
                    // Cash already tendered in the default currency is taken out of the tender
                    // total before it is passed to the dialog as the paid amount.
                    decimal paidamount = (tenderamount - m_BLPOSPaymentInfo.GetTenderAmount(POSAC.UnitCodePaymentType.Cash.Value, LoginSystem.Instance.DefaultCurrencyBAS));

                    posac = (POSAC)IPOSMainBiz.IPOSMainFormBiz.PaymentCash(totalamount.ToString(), paidamount.ToString());
                }
                else
                {
                    string doname = (POSButton == null ? "" : POSButton.ButtonText);

                    // The button text names the currency. An unknown text or a missing button
                    // falls back to the default currency.
                    if (VarObject.g_BasInfo.GetBASD(doname) == null) doname = LoginSystem.Instance.DefaultCurrencyBAS;
                    
                    BASD basd = VarObject.g_BasInfo.GetBASD(doname);
                    
                    // The configured cash limit is checked before any line is built. The call is
                    // expected to throw to stop the payment.
                    BLPOSPaymentInfo.CheckLimitPayingAmount(POSAC.UnitCodePaymentType.Cash.Value, amount);
                    
                    // Field3 is used as the exchange rate and Field7 as the currency's decimal
                    // count. For example, 20 units at rate "1.5" gives PayAmount RoundAmount(30)
                    // and CurrencyAmount 20.
                    posac = new POSAC()
                        {
                            PayAmount = Util.ConvertUtil.Instance.RoundAmount(amount * Util.ConvertUtil.Instance.ToDecimal(basd.Field3)
                                                                            , LoginSystem.Instance.AmountPointCount
                                                                            , LoginSystem.Instance.RountType1)
                            , CurrencyBAS = doname
                            , CurrencyAmount = Util.ConvertUtil.Instance.RoundAmount(amount, Util.ConvertUtil.Instance.ToInt32(basd.Field7)
                                                                                   , LoginSystem.Instance.RountType1)
                            , ApplyCurrencyRate = basd.Field3
                        };

                    // A negative total is a refund. The original sale's cash approval must be
                    // refunded first, and a failed refund aborts the payment.
                    if (totalamount < 0)
                    {
                        if(!RefundCashApproval(posac)) return false;
                    }
                }

                posac.PaymentType = POSAC.UnitCodePaymentType.Cash.Value;
                // The currency code is passed along so the helper can book the line against that
                // currency's balance.
                m_BLPOSPaymentInfo.AddOnePOSAC(posac, this, posac.CurrencyBAS);     //Currency Balance

                IPOSMainBiz2 = IPOSMainBiz;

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
        #region IPOSPayment Members
        public bool Cancel(POSAC posac)
        {
            try
            {
                // Only lines carrying an approval type "1" or "2" need an approval reversal. Any
                // other cash line cancels without further work.
                if (posac.AppType != "1" && posac.AppType != "2")
                {
                    return true;
                }

                BLCashApproval blcashapproval = new BLCashApproval();

                // Type "1" is cancelled as a cash approval and type "2" as a refund cash approval.
                VANBase.E_ApprovalType apptype = (posac.AppType == "1" ? VANBase.E_ApprovalType.CashApprovalApply : VANBase.E_ApprovalType.RefundCashApprovalApply);

                blcashapproval.Cancel(posac, apptype);
                
                if (!blcashapproval.CheckResult())
                {
                    POSMessageBox.ShowsError(blcashapproval.ErrorMSG);
                }

                // The result is checked again after the error box, so a failed reversal both shows
                // its message and blocks the cancel.
                return blcashapproval.CheckResult();
            }
            catch
            {
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Get Amount
        /// </summary>
        /// <param name="tenderamount">Tender amount</param>
        /// <param name="totalamount">total amount</param>
        /// <param name="inputamount">input amount</param>
        /// <returns>decimal</returns>
        private decimal GetAmount(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                if (POSButton == null || string.IsNullOrEmpty(POSButton.ButtonValueExtend))
                {
                    // Blank or non-numeric input becomes 0, which later routes the payment to the
                    // cash dialog.
                    return Util.ConvertUtil.Instance.ToDecimal(inputamount.Trim().Equals("") || !Util.ConvertUtil.Instance.IsNumeric(inputamount) ? "0" : inputamount.Trim());
                }

                // A star in the button's extended value means exactly the outstanding balance
                // (total minus tendered).
                if (POSButton.ButtonValueExtend.Trim().Equals("*"))
                {
                    return totalamount - tenderamount;
                }
                
                // Any other extended value is read as a fixed denomination amount.
                return Util.ConvertUtil.Instance.ToDecimal(POSButton.ButtonValueExtend);
            }
            catch
            {
                throw;
            }
        }
        private bool RefundCashApproval(POSAC posac)
        {
            try
            {
                // Looks in the original transaction for a cash line with approval type "1".
                // Without one, there is nothing to refund and the payment proceeds.
                POSAC posacoriginal = IPOSMainBiz.IPOSMainHBiz.POSHOriginal.POSACList.Find(P => P.PaymentType == POSAC.UnitCodePaymentType.Cash.Value && P.AppType == "1");

                if (posacoriginal == null) return true;

                string cancelreason = LoginDevice.Instance.VANBase.POSDevice.String1;

                // When the device setting is "4", the cashier chooses the cancel reason in a
                // dialog. Otherwise the setting itself is sent as the reason.
                if (cancelreason == "4") cancelreason = IPOSMainBiz.IPOSMainFormBiz.SelectCashApprovalCancelReason();

                BLCashApproval blcashapproval = new BLCashApproval();

                blcashapproval.Refund(posac, posacoriginal, cancelreason, IPOSMainBiz.IPOSMainHBiz.POSH);

                return blcashapproval.CheckResult();

            }
            catch
            {
                throw;
            }

        }
    }
}
