/*
 * Saves layaway bills. SaveLayawayBill checks the current POSH and then calls SavePOSH. When
 * IsTempModeChange is set, it hands off to function action 100427 instead. SavePOSH sums the
 * payments as this installment and records it as a Layaway row. It then adds one Layaway row per
 * item quantity: the full quantities for a new bill, or only the changes against POSHOriginal when
 * an existing layaway is resumed. Last, the detail lines are reset as new rows and the bill goes
 * to the base save.
 */
using System;
using System.Collections.Generic;
using Retail.Util;
using Retail.Object;

namespace Retail.BusinessLayer {
    public class BLPOSMainHLayaway : BLPOSMainHAbstract {
        public BLPOSMainHLayaway(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz) {
        }

        /// <summary>
        /// A zero total throws. Any other failed check shows a message and returns false. The
        /// checks run in this order: zero total, temp-mode hand-off, empty new bill, minimum
        /// deposit, customer name. The empty-bill check applies only when POSHOriginal is null, so
        /// a resumed layaway with no lines passes it.
        /// </summary>
        public override bool SaveLayawayBill() {
            try {
                if (ConvertUtil.Instance.ToDecimal(POSH.Total) == 0.0M) {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("4367"));
                }

                if (LoginPOS.Instance.IsTempModeChange) {
                    return SaveLayawayBill_ShowMultiPayments();
                }

                if (base.POSHOriginal == null && POSH.POSDList.Count < 1) {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5954"), LoginLanguage.Instance.GetValue("4574"), POSMessageBox.E_MessageType.Information);
                    return false;
                }
                if (!BLPOSPaymentInfo.CheckOrderMiniumAmount(LoginPOS.E_POSMode.Layaway, POSH.Total, POSH.Deposit, POSH.OrderMiniumPercnet)) {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("6141"), LoginLanguage.Instance.GetValue("5338"), POSMessageBox.E_MessageType.Information);
                    return false;
                }

                // With no customer name set, InputOrderCustomerInfo is called. If it returns false
                // the save stops; otherwise the code goes on to SavePOSH.
                if (ConvertUtil.Instance.ToString(base.IPOSMainBiz.IPOSMainHBiz.POSH.MemberName).Length < 1) {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5597"), LoginLanguage.Instance.GetValue("6267"), POSMessageBox.E_MessageType.Information);
                    if (!base.IPOSMainBiz.IPOSCustomerBiz.InputOrderCustomerInfo()) {
                        return false;
                    }
                }

                SavePOSH(LoginPOS.Instance.POSMode);
                return true;
            }
            catch {
                throw;
            }
        }
		        /// <summary>
		        /// Keeps only the empty-new-bill check and skips the minimum-deposit and customer
		        /// checks. It runs function action 100427 in place of saving here.
		        /// </summary>
		        private bool SaveLayawayBill_ShowMultiPayments() {
            try {
                if (base.POSHOriginal == null && POSH.POSDList.Count < 1) {
                    POSMessageBox.Shows(LoginLanguage.Instance.GetValue("5954"), LoginLanguage.Instance.GetValue("4574"), POSMessageBox.E_MessageType.Information);
                    return false;
                }

                base.IPOSMainBiz.IPOSFunctionBiz.Action("100427");
                return true;
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// The total is checked again because this public method can be called without
        /// SaveLayawayBill.
        /// </summary>
        public override void SavePOSH(LoginPOS.E_POSMode saleMode) {
            try {
                if (ConvertUtil.Instance.ToDecimal(POSH.Total) == 0.0M) {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("4367"));
                }

                // deposit is the sum of this bill's payments, the amount paid now. For example,
                // payments of 30 and 20 give 50.
                decimal deposit = 0;
                POSH.POSACList.ForEach(delegate(POSAC POSAC) {
                    deposit += ConvertUtil.Instance.ToDecimal(POSAC.PayAmount);
                });

                // The Layaway row with SNO 0 carries the rounded payment, not an item.
                POSH.LayawayList.Add(new Layaway 
                    { SNO = 0, Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1), 
                        RowState = E_RowState.Add });

                if (POSHOriginal == null) {
                    POSH.Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    POSH.LayawayList.AddRange(GetLayaway(POSH.POSDList));
                }
                else {
                    // For a resumed layaway, TenderAmount is this payment while Deposit
                    // accumulates. For example, a prior Deposit of 100 plus 50 paid now gives
                    // TenderAmount 50 and Deposit 150.
                    POSH.Store_CODE = LoginPOS.Instance.StoreCode;
                    POSH.POS_CODE = LoginPOS.Instance.POSCode;
                    POSH.BillType = POSH.UnitCodeBillType.LayAway.Value;
                    POSH.TenderAmount = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    POSH.Deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(POSH.Deposit) + deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    POSH.LINK_ID = POSHOriginal.LINK_ID;
                    POSH.RowState = E_RowState.Add;
                    // Must run before the line reset below, because it matches lines on LINK_ID
                    // and that reset clears LINK_ID.
                    AddChangedPOSDinLayaway(POSH.POSDList, POSHOriginal.POSDList);
                }

                // Lines are renumbered from 1, unlinked, given status 7 and marked Add.
                var loop = 1;
                POSH.POSDList.ForEach(P => { P.LINK_ID = ""; P.HNO = ""; P.SNO = loop++; P.Status = "7"; P.RowState = E_RowState.Original; P.RowState = E_RowState.Add; });
                InitPOSHBeforeSave(POSH);
                base.SavePOSH(saleMode);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// quantity is negative for a removed line. It is rounded to QuantityPointCount using
        /// RountType1.
        /// </summary>
        private Layaway GetLayaway(POSD posd, decimal quantity) {
            try {
                return new Layaway {
                    SNO = posd.SNO,
                    Warehouse_CODE = posd.Warehouse_CODE,
                    Item_CODE = posd.Item_CODE,
                    Quantity = ConvertUtil.Instance.RoundAmount(quantity, LoginSystem.Instance.QuantityPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1), RowState = E_RowState.Add
                };

            }
            catch {
                throw;
            }
        }

        private List<Layaway> GetLayaway(List<POSD> posdlist) {
            try {
                List<Layaway> layawayList = new List<Layaway>();
                posdlist.ForEach(P => {
                    // Quantity goes through ToDecimal here, so a fractional quantity is kept
                    // until the quantity rounding in GetLayaway.
                    layawayList.Add(GetLayaway(P, ConvertUtil.Instance.ToDecimal(P.Quantity)));
                });
                return layawayList;
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Matches lines on Item_CODE and LINK_ID; Find takes the first match, and newposd is the
        /// line from the old list. Example: old A 3 and B 1, new A 5 and C 2, gives rows A +2, C +2
        /// and B -1. An unchanged quantity adds no row.
        /// </summary>
        private void AddChangedPOSDinLayaway(List<POSD> newposdlist, List<POSD> oldposdlist) {
            try {
                foreach (POSD posd in newposdlist) {
                    POSD newposd = oldposdlist.Find(D => D.Item_CODE == posd.Item_CODE && D.LINK_ID == posd.LINK_ID);
                    if (newposd == null) {
                        POSH.LayawayList.Add(GetLayaway(posd, ConvertUtil.Instance.ToDecimal(posd.Quantity)));
                    }
                    else {
                        decimal quantity = ConvertUtil.Instance.ToDecimal(posd.Quantity) - ConvertUtil.Instance.ToDecimal(newposd.Quantity);
                        if (quantity != 0) {
                            POSH.LayawayList.Add(GetLayaway(posd, quantity));
                        }
                    }
                }

                foreach (POSD posd in oldposdlist) {
                    POSD newposd = newposdlist.Find(D => D.Item_CODE == posd.Item_CODE && D.LINK_ID == posd.LINK_ID);
                    if (newposd == null) {
                        POSH.LayawayList.Add(GetLayaway(posd, ConvertUtil.Instance.ToDecimal(posd.Quantity) * -1));
                    }
                }
            }
            catch {
                throw;
            }
        }
    }
}
