/*
 * Splits a work-order or pick-up bill when only part of it is collected in a sale. SearchBill
 * records the mode in which a bill was found. SaveExtraPOSH uses that mode, after renumbering the
 * current lines, to build a leftover bill from a copy of POSHOriginal that keeps only the
 * quantities not taken now. PartialPickUp shrinks or drops lines and writes negative layaway rows,
 * and SavePOSHLeftOrder moves any surplus deposit between the two bills. PickUpMode is cleared
 * after a split, after a failed search and on clear-all, so a loaded bill is split at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.Object;
using static Retail.Object.LoginPOS;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSMainHSale : BLPOSMainHAbstract
    {
        public BLPOSMainHSale(IPOSMainBiz iposmainbiz) : base(iposmainbiz)
        {
        }

        /// <summary>
        /// Mode of the last bill found by SearchBill, or 0 when none is loaded. Only WorkOrder and
        /// PickUp trigger a split, and WorkOrder also stops Set_Layaway from adding per-line
        /// layaway rows.
        /// </summary>
        private E_POSMode PickUpMode;

        public override void SavePOSH(E_POSMode saleMode)
        {
            try
            {
                // Sale-specific validation runs before the base save.
                SaveValidatePOSH();
                base.SavePOSH(saleMode);
            }
            catch
            {
                throw;
            }
        }

        public override bool SearchBill(E_POSMode posmode, POSH pOSH = null)
        {
            try
            {
                bool result = base.SearchBill(posmode, pOSH);
                // A failed search clears the mode, so a later save does not split a bill that is
                // no longer loaded.
                if (result == false)
                {
                    PickUpMode = 0;
                }
                else
                {
                    PickUpMode = posmode;
                }
                return result;
            }
            catch
            {
                throw;
            }
        }

        protected override POSH SaveExtraPOSH()
        {
            try
            {
                POSH lastPOSH = null;
                // Any other mode returns null, meaning there is no leftover bill.
                if (PickUpMode == E_POSMode.WorkOrder || PickUpMode == E_POSMode.PickUp)
                {
                    // Current lines are renumbered 1, 2, 3 and marked for insertion. PartialPickUp
                    // matches lines by Item_CODE and LINK_ID, so the new numbers do not affect
                    // that matching.
                    int sno = 1;
                    POSH.POSDList.ForEach(delegate (POSD POSD)
                    {
                        POSD.SNO = sno++;
                        POSD.RowState = E_RowState.None;
                        POSD.RowState = E_RowState.Insert;
                    });

                    // PartialPickUp builds the leftover bill, which is then prepared like a normal
                    // bill. The mode is reset so that a second save does not split again.
                    lastPOSH = this.PartialPickUp();
                    this.InitPOSHBeforeSave(lastPOSH);
                    PickUpMode = 0;
                }

                return lastPOSH;
            }
            catch
            {
                throw;
            }
        }

        private POSH PartialPickUp()
        {
            try
            {
                // Works on a copy so that POSHOriginal keeps the original quantities; a null copy
                // means there is nothing to split.
                POSH lastPOSH = ObjectUtil.Instance.CopyObject(POSHOriginal) as POSH;
                if (lastPOSH == null)
                {
                    return null;
                }

                List<POSD> list = new List<POSD>();
                // Each original line is compared with the current line that has the same Item_CODE
                // and LINK_ID. Original lines with no match stay unchanged in the leftover.
                foreach (POSD posd in lastPOSH.POSDList)
                {
                    POSD posd_ = POSH.POSDList.Find(
                        delegate (POSD D)
                        {
                            return (D.Item_CODE == posd.Item_CODE && D.LINK_ID == posd.LINK_ID);
                        }
                        );
                    if (posd_ != null)
                    {
                        // sub is what remains after this collection; for example, 5 ordered and 2
                        // taken leaves 3.
                        decimal sub = ConvertUtil.Instance.ToDecimal(posd.Quantity) - ConvertUtil.Instance.ToDecimal(posd_.Quantity);
                        // Everything was taken, or more: a layaway row takes off the full original
                        // quantity, and the line is queued for removal from the leftover.
                        if (sub <= 0)
                        {
                            this.Set_Layaway(lastPOSH, posd, ConvertUtil.Instance.ToDecimal(posd.Quantity) * (-1), 0);
                            list.Add(posd);
                        }
                        else
                        {
                            // Partly taken: the layaway row takes off only the collected quantity,
                            // and the line is scaled down to sub. With tax 10 on 5 units, the tax
                            // per unit is 2, so the remaining 3 units carry 6.
                            this.Set_Layaway(lastPOSH, posd, ConvertUtil.Instance.ToDecimal(posd_.Quantity) * (-1), 0);

                            decimal stax = this.Get_AmountOfOneItem(ConvertUtil.Instance.ToDecimal(posd.Tax), ConvertUtil.Instance.ToDecimal(posd.Quantity));

                            posd.Tax = ConvertUtil.Instance.RoundAmount(
                                sub * stax,
                                LoginSystem.Instance.AmountPointCount,
                                LoginSystem.Instance.RountType1);

                            posd.Quantity = ConvertUtil.Instance.ToString(sub);

                            posd.Amount = ConvertUtil.Instance.RoundAmount(
                                sub * ConvertUtil.Instance.ToDecimal(posd.SalesPrice),
                                LoginSystem.Instance.AmountPointCount,
                                LoginSystem.Instance.RountType1);

                            // The discount is divided by the original quantity, rebuilt as sub plus
                            // the quantity taken, since posd.Quantity has already become sub.
                            decimal loopamount = sub * this.Get_AmountOfOneItem(ConvertUtil.Instance.ToDecimal(posd.DiscountAmount), sub + ConvertUtil.Instance.ToDecimal(posd_.Quantity));
                            // DiscountBeforeAmount is rebuilt as the scaled tax plus the scaled
                            // amount plus the remaining share of the discount.
                            posd.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount(
                                (ConvertUtil.Instance.ToDecimal(posd.Tax) + ConvertUtil.Instance.ToDecimal(posd.Amount) + loopamount),
                                LoginSystem.Instance.AmountPointCount,
                                LoginSystem.Instance.RountType1);
                        }
                    }
                }

                // Each fully taken line loses its tax rows, matched on store, POS, date, bill
                // type, HNO and SNO, and is then removed from the leftover.
                list.ForEach(delegate (POSD D)
                {
                    lastPOSH.POSTAXList.RemoveAll(delegate (Object.POSTAX P)
                    {
                        return (
                            P.Store_CODE == D.Store_CODE &&
                            P.POS_CODE == D.POS_CODE &&
                            P.HDATE == D.HDATE &&
                            P.BillType == D.BillType &&
                            P.HNO == D.HNO &&
                            P.SNO == D.SNO);
                    });

                    lastPOSH.POSDList.Remove(D);
                });

                // When no lines are left, the leftover bill ships nothing and gets Status "1".
                if (lastPOSH.POSDList.Count < 1)
                {
                    lastPOSH.ShipAmount = "0";
                    lastPOSH.Status = "1";
                }

                this.SavePOSHLeftOrder(lastPOSH);
                return lastPOSH;
            }
            catch
            {
                throw;
            }
        }

        private void SavePOSHLeftOrder(POSH posh)
        {
            try
            {
                posh.Store_CODE = LoginPOS.Instance.StoreCode;
                posh.POS_CODE = LoginPOS.Instance.POSCode;
                posh.HDATE = LoginPOS.Instance.GetBillHDATE();
                posh.BatchNumber = LoginPOS.Instance.GetBatchNumber();
                posh.RowState = E_RowState.None;
                posh.RowState = E_RowState.Insert;

                // Surplus of the deposit over the current bill's total. It is read before
                // POSH.Deposit is capped below; for example, deposit 100 and total 70 leave 30.
                decimal leftAmount = ConvertUtil.Instance.ToDecimal(POSH.Deposit) - ConvertUtil.Instance.ToDecimal(POSH.Total);

                if (leftAmount > 0)
                {
                    // The current bill keeps only what it costs. If nothing was paid on it now,
                    // the 30 stays as a deposit on the leftover; otherwise the leftover gets no
                    // deposit and the 30 is returned as change.
                    POSH.Deposit = POSH.Total;

                    if (POSH.POSACList.Sum(AC => ConvertUtil.Instance.ToDecimal(AC.PayAmount)).Equals(0))
                    {
                        posh.Deposit = ConvertUtil.Instance.RoundAmount(
                            leftAmount,
                            LoginSystem.Instance.AmountPointCount,
                            LoginSystem.Instance.RountType1
                            );

                        POSH.ChangeAmount = "0";
                    }
                    else
                    {
                        posh.Deposit = "0";

                        POSH.ChangeAmount = ConvertUtil.Instance.ToString(leftAmount);
                    }
                }
                else
                {
                    // With no surplus, the leftover starts with no deposit.
                    posh.Deposit = "0";
                }//if

                // Adds a layaway row holding the negated sum of the current deposit and change;
                // for example, 70 and 0 give -70.
                this.Set_Layaway(posh, null, 0, (ConvertUtil.Instance.ToDecimal(POSH.Deposit) + ConvertUtil.Instance.ToDecimal(POSH.ChangeAmount)));

                // Leftover lines lose their bill number, are renumbered from 1 and marked for
                // insertion. The copied payments are dropped before ChangePOSH.
                int loop = 1;
                posh.POSDList.ForEach(delegate (POSD P)
                {
                    P.HNO = "";
                    P.SNO = loop++;
                    P.RowState = E_RowState.None;
                    P.RowState = E_RowState.Insert;
                });

                posh.POSACList.Clear();
                this.ChangePOSH(posh);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Share per unit; for example, 10 over 4 gives 2.5. A zero quantity makes the decimal
        /// division throw, and the catch turns that into 0.
        /// </summary>
        private decimal Get_AmountOfOneItem(decimal amount, decimal quantity)
        {
            try
            {
                return (amount / quantity);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// With posd null, adds a deposit row with SNO 0 that holds the negated deposit. Otherwise
        /// adds an item row whose quantity is rounded to the quantity precision, except in
        /// WorkOrder mode, where nothing is added.
        /// </summary>
        private void Set_Layaway(POSH posh, POSD posd, decimal quantity, decimal deposit)
        {
            try
            {
                if (posd == null)
                {
                    posh.LayawayList.Add(
                        new Layaway()
                        {
                            SNO = 0,
                            Deposit = ConvertUtil.Instance.RoundAmount(
                        (deposit * (-1)),
                        LoginSystem.Instance.AmountPointCount,
                        LoginSystem.Instance.RountType1),
                            RowState = E_RowState.Insert
                        });
                }
                else
                {
                    if (PickUpMode == E_POSMode.WorkOrder)
                        return;
                    posh.LayawayList.Add(
                        new Layaway()
                        {
                            SNO = posd.SNO,
                            Warehouse_CODE = posd.Warehouse_CODE,
                            Item_CODE = posd.Item_CODE,
                            Quantity = ConvertUtil.Instance.RoundAmount(
                        quantity,
                        LoginSystem.Instance.QuantityPointCount,
                        LoginSystem.Instance.RountType1),
                            RowState = E_RowState.Insert,
                        });
                }
            }
            catch
            {
                throw;
            }
        }

        protected override void IPOSMainBiz_OnClearAll(object sender, EventArgs e)
        {
            try
            {
                // Clearing the screen forgets the mode of the loaded bill. Errors here are shown
                // to the user instead of being rethrown.
                PickUpMode = 0;
                base.IPOSMainBiz_OnClearAll(sender, e);
            }
            catch (Exception e1)
            {
                UMessageBox.NotifyErrorStatus(e1);
            }
        }
    }
}
