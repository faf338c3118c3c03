/*
 * Saves a work-order bill, either as a new order or as a further payment on a loaded order.
 * SaveWorkOrderBill checks the bill in a fixed order (temporary mode, non-empty bill, minimum
 * deposit, customer name) and stops with a message at the first failure. SavePOSH then totals this
 * bill's payments into a deposit layaway row and links the bill to POSHOriginal when one is
 * loaded. It resets every line to work-order status before handing off to the base save.
 */
using System;
using Retail.Object;
using static Retail.Object.LoginPOS;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSMainHWorkOrder : BLPOSMainHAbstract
    {
        public BLPOSMainHWorkOrder(IPOSMainBiz iposmainbiz) : base(iposmainbiz)
        {
        }

        public override bool SaveWorkOrderBill()
        {
            try
            {
                //临时模式
                if (LoginPOS.Instance.IsTempModeChange)
                {
                    // In temporary mode the checks below are skipped; only the empty-bill check
                    // runs before the payment function is invoked.
                    return this.SaveWorkOrder_ShowMultiPayments();
                }

                // A new bill with no lines cannot be saved. Message texts come from LoginLanguage
                // keys.
                if (POSHOriginal == null && POSH.POSDList.Count < 1)
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5954"), LoginLanguage.Instance.GetValue("4574"), POSMessageBox.E_MessageType.OK);
                    return false;
                }

                // The deposit must reach the order's minimum share of the total, as judged by
                // BLPOSPaymentInfo.
                if (BLPOSPaymentInfo.CheckOrderMiniumAmount(E_POSMode.WorkOrder, POSH.Total, POSH.Deposit, POSH.OrderMiniumPercnet) == false)
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("6141"), LoginLanguage.Instance.GetValue("3070"), POSMessageBox.E_MessageType.OK);
                    return false;
                }

                // Without a member name, the user is asked to enter customer details. If that
                // entry returns false, the save stops.
                if (ConvertUtil.Instance.ToString(this.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length < 1)
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5597"), LoginLanguage.Instance.GetValue("6267"), POSMessageBox.E_MessageType.OK);
                    if (this.IPOSMainBiz.IPOSCustomerBiz.InputOrderCustomerInfo() == false)
                    {
                        return false;
                    }
                }

                this.SavePOSH(LoginPOS.Instance.POSMode);
                return true;
            }
            catch
            {
                throw;
            }
        }

        private bool SaveWorkOrder_ShowMultiPayments()
        {
            try
            {
                if (POSHOriginal == null && POSH.POSDList.Count < 1)
                {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5954"), LoginLanguage.Instance.GetValue("4574"), POSMessageBox.E_MessageType.OK);
                    return false;
                }

                // Hands off to the function action with code "100427" instead of saving here.
                this.IPOSMainBiz.IPOSFunctionBiz.Action("100427");
                return true;
            }
            catch
            {
                throw;
            }
        }

        public override void SavePOSH(E_POSMode saleMode)
        {
            try
            {
                // deposit is the sum of every payment on this bill; for example, 20 and 30 give
                // 50. It is stored in a layaway row with SNO 0.
                decimal deposit = new decimal();
                POSH.POSACList.ForEach(delegate (POSAC POSAC)
                {
                    deposit += ConvertUtil.Instance.ToDecimal(POSAC.PayAmount);
                });

                POSH.LayawayList.Add(new Layaway()
                {
                    SNO = 0,
                    Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    RowState = E_RowState.Insert
                });

                // A new order takes this payment as its whole deposit.
                if (POSHOriginal == null)
                {
                    POSH.Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                }
                else
                {
                    // For a further payment on a loaded order, TenderAmount is this payment and
                    // Deposit adds it to the earlier one, so 50 before plus 30 now gives 80.
                    // LINK_ID ties the bill to the original.
                    POSH.Store_CODE = LoginPOS.Instance.StoreCode;
                    POSH.POS_CODE = LoginPOS.Instance.POSCode;
                    POSH.BillType = POSH.UnitCodeBillType.Order.Value;
                    POSH.TenderAmount = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    POSH.Deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(POSH.Deposit) + deposit, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    POSH.LINK_ID = POSHOriginal.LINK_ID;
                    POSH.RowState = E_RowState.Insert;

                    // Shipping details are carried over only when the original has them. The
                    // current lines are attached and the times are reformatted for the database.
                    if (POSHOriginal.SHIPINFOMATION.HNO != "")
                    {
                        POSH.SHIPINFOMATION = POSHOriginal.SHIPINFOMATION;
                        POSH.SHIPINFOMATION.POSDList = POSH.POSDList;
                        POSH.SHIPINFOMATION.ReservationTime = ConvertDateStringForDB(POSH.SHIPINFOMATION.ReservationTime);
                        POSH.SHIPINFOMATION.StartTime = ConvertDateStringForDB(POSH.SHIPINFOMATION.StartTime);
                        POSH.SHIPINFOMATION.FinishTime = ConvertDateStringForDB(POSH.SHIPINFOMATION.FinishTime);
                        POSH.SHIPINFOMATION.RowState = E_RowState.None;
                        POSH.SHIPINFOMATION.RowState = E_RowState.Insert;
                    }
                }

                // Lines are unlinked, lose their bill number and are renumbered from 1 before
                // saving.
                int loop = 1;
                POSH.POSDList.ForEach(delegate (POSD P)
                {
                    P.LINK_ID = "";
                    P.HNO = "";
                    P.SNO = loop++;
                    P.Status = "7"; // 工单
                    P.RowState = E_RowState.None;
                    P.RowState = E_RowState.Insert;
                });

                this.InitPOSHBeforeSave(POSH);
                base.SavePOSH(saleMode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Empty text stays empty; anything else is reformatted in the long-time format.
        /// </summary>
        private string ConvertDateStringForDB(string datestring)
        {
            try
            {
                if (ConvertUtil.Instance.ToString(datestring) == "")
                {
                    return "";
                }

                return DateUtil.Instance.GetFormatString(datestring, DateUtil.DateTimeFormat.LongTime);
            }
            catch
            {
                throw;
            }
        }
    }
}
