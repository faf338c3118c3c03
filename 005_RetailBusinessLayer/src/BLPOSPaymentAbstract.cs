/*
 * Drives the payment step of a POS sale: a payment button press is validated, routed to a payment
 * handler picked by BLPOSPaymentInfo, and the sale's running amounts are refreshed and pushed to
 * listeners and the second display. Once BLPOSPaymentInfo reports the payment complete, change is
 * taken out of a payment line, the sale header is prepared and saved, and the change is shown. A
 * refund sale can then be reloaded as a new sale. CreateEvents wires handlers to the main business
 * object, so IPOSMainBiz and its sub-objects must exist before it is called. Those handlers reset
 * the pending state when the sale is cleared or the customer changes, and cancel every payment
 * line when the sale is cancelled.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public abstract class BLPOSPaymentAbstract : IPOSPaymentBiz, IPOSMainBaseBiz
    {
        /// <summary>
        /// Payment handler chosen for the current button; set in Action and cleared after each
        /// payment and on clear-all.
        /// </summary>
        private IPOSPayment m_IPOSPaymnet;
        /// <summary>
        /// Built in the public constructor from the same IPOSMainBiz; it resolves handlers and
        /// reads tender and input amounts.
        /// </summary>
        protected BLPOSPaymentInfo m_BLPOSPaymentInfo;
        private BLPOSPaymentAbstract()
        { }

        public BLPOSPaymentAbstract(IPOSMainBiz iposmainbiz)
            : this()
        {
            try
            {
                this.IPOSMainBiz = iposmainbiz;
                m_BLPOSPaymentInfo = new BLPOSPaymentInfo(this.IPOSMainBiz);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Amount still owed on the sale, from GetTotalAmount; refreshed before and after each
        /// payment so DoChangeAmount sees current values.
        /// </summary>
        protected decimal TotalAmount { get; set; }
        protected decimal TenderAmount { get; set; }

        /// <summary>
        /// Snapshot of the original sale, taken only when a sale with a negative total is saved;
        /// ReSetRefundItems reads it and then clears it.
        /// </summary>
        private POSH POSHofRefund { get; set; }

        public IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// Each call adds another subscription to each of the three events, so it is meant to run
        /// once per instance.
        /// </summary>
        public void CreateEvents()
        {
            try
            {
                this.IPOSMainBiz.OnClearAll += new EventHandler(IPOSMainBiz_OnClearAll);
                this.IPOSMainBiz.IPOSCustomerBiz.OnCustomerChange += new EventHandler(IPOSCustomerBiz_OnCustomerChange);
                this.IPOSMainBiz.IPOSMainHBiz.OnCancelPOSH += new EventHandler(IPOSMainHBiz_OnCancelPOSH);
            }
            catch
            {
                throw;
            }

        }

        public event EventHandler OnPaymentChange;

        /// <summary>
        /// At most one handler Payment call happens per press: the first branch runs when total and
        /// tender differ, and the second only when both are zero, which implies they are equal. If
        /// Payment returns false, nothing after it runs.
        /// </summary>
        public virtual void Action(POSButton posbutton)
        {
            try
            {
                if (!this.CheckValue(posbutton))
                { return; }

                m_IPOSPaymnet = m_BLPOSPaymentInfo.GetPaymentObject(posbutton);
                this.TotalAmount = this.GetTotalAmount();
                this.TenderAmount = m_BLPOSPaymentInfo.GetTenderAmount("");

                if (!TotalAmount.Equals(this.TenderAmount))
                {
                    if (!m_IPOSPaymnet.Payment(this.TotalAmount, this.TenderAmount, m_BLPOSPaymentInfo.GetInputAmount(posbutton)))
                    { return; }
                }

                if (TotalAmount.Equals(decimal.Zero) && this.TenderAmount.Equals(decimal.Zero))
                {
                    // With both amounts zero, a press with this button code skips Payment and goes
                    // straight to the after-payment refresh.
                    if (ConvertUtil.Instance.ToString(posbutton.ButtonValue) != "100427")
                    {
                        if (!m_IPOSPaymnet.Payment(this.TotalAmount, this.TenderAmount, m_BLPOSPaymentInfo.GetInputAmount(posbutton)))
                        { return; }
                    }
                }

                // Recomputes the totals after the handler ran, so the completion check and change
                // below use the updated tender.
                this.ProcessingAfterPayment();

                // This test reads ButtonObject, not ButtonValue; when it matches, the sale is
                // refreshed but not completed or saved.
                if (ConvertUtil.Instance.ToString(posbutton.ButtonObject).Equals("100427")) { return; }
                if (!m_BLPOSPaymentInfo.CheckCompletedPayment(LoginPOS.Instance.POSMode, this.TotalAmount, this.TenderAmount)) { return; }

                // Order matters: change is taken out of a payment line before the pre-save step
                // and SavePOSH, so the saved lines and ChangeAmount agree.
                decimal changeamount = this.DoChangeAmount();
                this.ProcessingBeforePaymentSave();
                this.IPOSMainBiz.IPOSMainHBiz.SavePOSH(LoginPOS.Instance.POSMode);
                this.ViewChangeAmount(changeamount);
                this.ReSetRefundItems();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Listeners get null EventArgs; the second display gets a copy of the sale header, so
        /// later edits to the live header do not reach the displayed object.
        /// </summary>
        public void RaisePaymentChange()
        {
            try
            {
                if (this.OnPaymentChange != null)
                {
                    this.OnPaymentChange(this, null);
                }

                if (LoginDevice.Instance.SecondDisplay != null)
                {
                    LoginDevice.Instance.SecondDisplay.ShowHalfDisplay();
                    LoginDevice.Instance.SecondDisplay.DisplayData(Util.ObjectUtil.Instance.CopyObject(this.IPOSMainBiz.IPOSMainHBiz.POSH) as POSH);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Iterates over a copy so lines can be removed from the live list inside the loop. Each
        /// copied line is matched back to its live line by store, POS, date, bill type, bill number
        /// and sequence. The live line is removed only when its handler's Cancel succeeds. Returns
        /// true only when no lines remain; the finally block refreshes listeners even when an
        /// exception is thrown.
        /// </summary>
        public bool CancelAllPayment()
        {
            try
            {
                List<POSAC> originalPOSACList = this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList;
                List<POSAC> canceledPOSACList = Util.ObjectUtil.Instance.CopyObject(originalPOSACList) as List<POSAC>;

                // A null copy stops the cancel at once and reports failure.
                if (canceledPOSACList == null)
                { return false; }

                foreach (POSAC originalPOSAC in canceledPOSACList)
                {
                    POSAC posac = originalPOSACList.Find(
                        P => P.Store_CODE == originalPOSAC.Store_CODE
                            && P.POS_CODE == originalPOSAC.POS_CODE
                            && P.HDATE == originalPOSAC.HDATE
                            && P.BillType == originalPOSAC.BillType
                            && P.HNO == originalPOSAC.HNO
                            && P.SNO == originalPOSAC.SNO);
                    IPOSPayment ipospayment = m_BLPOSPaymentInfo.GetPaymentObject(posac.PaymentType);

                    if (ipospayment.Cancel(posac))
                    {
                        originalPOSACList.Remove(posac);
                    }
                }

                return originalPOSACList.Count <= 0;
            }
            catch
            {
                throw;
            }
            finally
            {
                this.RaisePaymentChange();
            }
        }

        /// <summary>
        /// Deposit is subtracted only from a non-negative total: total 100 with deposit 30 gives
        /// 70, while a total of -50 stays -50.
        /// </summary>
        private decimal GetTotalAmount()
        {
            try
            {
                decimal total = ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.Total);
                return total - (total < decimal.Zero ? decimal.Zero : ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.Deposit));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Checks run in order and return false before any side effect: empty button value, a
        /// button fully handled by SupportPaymentAction, or a sale with no detail lines. After
        /// that, CheckTraining can throw to stop the payment, and the payment employee is selected.
        /// </summary>
        protected virtual bool CheckValue(POSButton posbutton)
        {
            try
            {
                if (string.IsNullOrEmpty(posbutton.ButtonValue)) { return false; }
                if (this.SupportPaymentAction(posbutton)) { return false; }
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count < 1) { return false; }

                this.CheckTraining(posbutton);
                this.m_BLPOSPaymentInfo.CheckUseablePaymentType(posbutton.ButtonValue);
                this.IPOSMainBiz.IPOSMainFormBiz.SelectPaymentEmployee(true);

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Besides refreshing amounts, it drops the handler, clears the input box, notifies
        /// listeners, and copies the customer's remaining store credit onto the header as the
        /// previous value.
        /// </summary>
        protected virtual void ProcessingAfterPayment()
        {
            try
            {
                TotalAmount = this.GetTotalAmount();
                TenderAmount = m_BLPOSPaymentInfo.GetTenderAmount("");
                m_IPOSPaymnet = null;
                this.IPOSMainBiz.IPOSInputBoxBiz.ClearInputBox();

                this.RaisePaymentChange();

                this.IPOSMainBiz.IPOSMainHBiz.POSH.PreviousStoreCreditValue =
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerSaleTotal.RemainStoreCredit;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// CashCHK becomes "1" when any cash line has a non-empty Appno. Every line's IsPaid gets
        /// "1" if a credit amount exists, otherwise "2" if a store-credit payment exists, otherwise
        /// "0", so credit takes precedence. The first signature image found is copied to the header
        /// before the expansion hook runs.
        /// </summary>
        private void ProcessingBeforePaymentSave()
        {
            try
            {
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Exists(
                    P => P.PaymentType == POSAC.UnitCodePaymentType.Cash.Value && P.Appno != ""))
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.CashCHK = "1";
                }

                string check = "0";
                if (ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.CreditAmount) != decimal.Zero)
                {
                    check = "1";
                }
                else if (ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.StoreCreditPayment) != decimal.Zero)
                {
                    check = "2";
                }
                this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.ForEach(P => P.IsPaid = check);               

                POSAC posac = this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Find(P => P.SignImage != "");
                if (posac != null)
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.SignImage = posac.SignImage;
                }

                this.IPOSMainBiz.POSExpansion.ProcessAfterPayment(this.IPOSMainBiz.IPOSMainHBiz.POSH);

                // A negative total marks a refund: the original header is snapshotted for
                // ReSetRefundItems, and Deposit is blanked on both the snapshot and the live
                // header.
                if (ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.Total) < decimal.Zero)
                {
                    this.POSHofRefund = Util.ObjectUtil.Instance.CopyObject(this.IPOSMainBiz.IPOSMainHBiz.POSHOriginal) as POSH;
                    if (this.POSHofRefund == null) { return; }

                    this.POSHofRefund.Deposit = "";
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.Deposit = "";
                }
            }
            catch
            {
                // On failure the whole header is written as indented JSON to the sales log before
                // the exception is rethrown.
                LoginSystem.Instance.WriteSalesLog(this.IPOSMainBiz.IPOSMainHBiz.POSH, Newtonsoft.Json.JsonConvert.SerializeObject(this.IPOSMainBiz.IPOSMainHBiz.POSH, Newtonsoft.Json.Formatting.Indented));
                throw;
            }
        }

        private decimal DoChangeAmount()
        {
            try
            {
                // Change is positive only when something was tendered and tender exceeds the
                // total: total 100, tender 120 gives 20; tender 90 or 0 gives 0.
                decimal changeAmount =
                    this.TenderAmount.Equals(decimal.Zero)
                    || (this.TenderAmount - this.TotalAmount) <= decimal.Zero
                    ? decimal.Zero
                    : this.TenderAmount - this.TotalAmount;

                if (changeAmount.Equals(decimal.Zero))
                {
                    return decimal.Zero;
                }

                bool IsChange = false;
                // First choice is a default-currency cash line that stays positive after the
                // change is taken out: with change 20, a line of 50 becomes 30, while a line of 15
                // (15 - 20 = -5) is skipped.
                foreach (POSAC posac in this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Where(
                    P => P.PaymentType.Equals(POSAC.UnitCodePaymentType.Cash.Value)
                        && P.CurrencyBAS.Equals(LoginSystem.Instance.DefaultCurrencyBAS)))
                {
                    decimal dvalue = ConvertUtil.Instance.ToDecimal(posac.PayAmount) - changeAmount;
                    if (dvalue > decimal.Zero)
                    {
                        posac.PayAmount = ConvertUtil.Instance.RoundAmount(dvalue,
                            LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                        posac.CurrencyAmount = posac.PayAmount;
                        IsChange = true;
                        break;
                    }
                }

                if (!IsChange)
                {
                    // Fallback takes the first foreign-currency line. The later OrderByDescending
                    // decides the order, and stable sorting keeps SNO-descending order among equal
                    // PayAmount values. No positivity check is made here. CurrencyAmount is the
                    // reduced amount divided by the line's applied rate, e.g. 30 at rate 2 gives
                    // 15.
                    foreach (POSAC posac in this.IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Where(
                            P => !P.CurrencyBAS.Equals(LoginSystem.Instance.DefaultCurrencyBAS))
                                .OrderByDescending(P => P.SNO)
                                .OrderByDescending(P => P.PayAmount))
                    {
                        decimal dvalue = ConvertUtil.Instance.ToDecimal(posac.PayAmount) - changeAmount;
                        posac.PayAmount = ConvertUtil.Instance.RoundAmount(dvalue,
                            LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                        posac.CurrencyAmount = ConvertUtil.Instance.RoundAmount(
                            (dvalue / ConvertUtil.Instance.ToDecimal(posac.ApplyCurrencyRate)),
                            LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                        IsChange = true;
                        break;
                    }
                }

                if (IsChange)
                {
                    this.IPOSMainBiz.IPOSMainHBiz.POSH.ChangeAmount = ConvertUtil.Instance.RoundAmount(changeAmount,
                        LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                }
                else
                {
                    // No line could absorb the change, so completion is stopped with a localized
                    // error; the catch below logs the header first.
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5558"));
                }

                return changeAmount;
            }
            catch
            {
                LoginSystem.Instance.WriteSalesLog(this.IPOSMainBiz.IPOSMainHBiz.POSH, Newtonsoft.Json.JsonConvert.SerializeObject(this.IPOSMainBiz.IPOSMainHBiz.POSH, Newtonsoft.Json.Formatting.Indented));
                throw;
            }
        }

        /// <summary>
        /// Only positive change is announced, formatted with the default currency's Field2 and the
        /// rounded amount.
        /// </summary>
        protected virtual void ViewChangeAmount(decimal changeamount)
        {
            try
            {
                if (changeamount <= decimal.Zero)
                {
                    return;
                }

                string message = string.Format(
                    LoginLanguage.Instance.GetValue("4133"),
                    VarObject.g_BasInfo.GetBASD(LoginSystem.Instance.DefaultCurrencyBAS).Field2,
                    ConvertUtil.Instance.RoundAmount(changeamount,
                        LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));

                this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Outside training mode nothing happens. In training mode the four listed button codes are
        /// rejected with an exception, and every other payment shows an information box and
        /// proceeds.
        /// </summary>
        protected virtual void CheckTraining(POSButton posbutton)
        {
            try
            {
                if (!LoginPOS.Instance.IsTraningMode) { return; }
                string paymenttype = posbutton.ButtonValue;
                if (paymenttype == "100426" ||
                    paymenttype == "100424" ||
                    paymenttype == "100425" ||
                    paymenttype == "100441")
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6140"));
                }

                POSMessageBox.ShowsInfomation("6123", "6122");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The listed code runs the payment-checking step on the form and returns true, which makes
        /// CheckValue stop the payment action.
        /// </summary>
        protected virtual bool SupportPaymentAction(POSButton posbutton)
        {
            try
            {
                if (posbutton.ButtonValue == "100606")
                {
                    this.IPOSMainBiz.IPOSMainFormBiz.PaymentCheckingCheck();
                    return true;
                }

                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs only when a refund snapshot exists and the user answers yes. The live header is
        /// replaced by a copy of the snapshot, LINK_ID is blanked, commissions are cleared on every
        /// detail line, and the replacement is initialised. The finally block drops the snapshot
        /// whatever the answer, so it is used for one sale at most.
        /// </summary>
        private void ReSetRefundItems()
        {
            try
            {
                if (this.POSHofRefund == null) { return; }
                if (!POSMessageBox.ShowsQuestion("6958", "6949")) { return; }

                this.IPOSMainBiz.IPOSMainHBiz.POSH = Util.ObjectUtil.Instance.CopyObject(this.POSHofRefund) as POSH;
                this.IPOSMainBiz.IPOSMainHBiz.POSH.LINK_ID = "";
                this.IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.ForEach(P => P.POSDCommissionList.Clear());
                this.IPOSMainBiz.IPOSMainHBiz.InitReplacePOSH();
            }
            catch
            {
                throw;
            }
            finally
            {
                this.POSHofRefund = null;
            }
        }

        /// <summary>
        /// Resets pending payment state only while a sale header exists; errors are shown to the
        /// user rather than thrown out of the event.
        /// </summary>
        private void IPOSMainBiz_OnClearAll(object sender, EventArgs e)
        {
            try
            {
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH == null) { return; }

                this.TenderAmount = decimal.Zero;
                m_IPOSPaymnet = null;
            }
            catch (Exception exception)
            {
                UMessageBox.NotifyErrorStatus(exception);
            }
        }

        private void IPOSCustomerBiz_OnCustomerChange(object sender, EventArgs e)
        {
            try
            {
                // A customer change is handled exactly like clear-all.
                IPOSMainBiz_OnClearAll(null, null);
            }
            catch (Exception exception)
            {
                UMessageBox.NotifyErrorStatus(exception);
            }
        }

        private void IPOSMainHBiz_OnCancelPOSH(object sender, EventArgs e)
        {
            try
            {
                // If any payment line could not be cancelled, an exception with an empty message
                // is thrown and caught below, so the failure is reported through
                // NotifyErrorStatus.
                if (this.IPOSMainBiz.IPOSPaymentBiz.CancelAllPayment()) { return; }
                throw new JalvaNiaException(string.Empty);
            }
            catch (Exception exception)
            {
                UMessageBox.NotifyErrorStatus(exception);
            }
        }
    }
}
