/*
 * Saves rental bills and rental returns. SavePOSH sends a bill with Status 2 to RentalReturnSave,
 * which marks each line's Rental as returned and saves in Return mode. Other bills are saved as
 * rentals: deposits accumulate onto a resumed POSHOriginal and missing rental dates are filled in.
 * For a Status 2 bill, SaveExtraPOSH builds a second bill through PartialReturn and
 * SavePOSHLeftOrder. That bill holds what remains of POSHOriginal after the returned quantities
 * and takes any deposit above the current total.
 */
using System;
using System.Collections.Generic;
using Retail.Util;
using Retail.Object;

namespace Retail.BusinessLayer {
    public class BLPOSMainHRental : BLPOSMainHAbstract {
        public BLPOSMainHRental(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz) {
        }

        /// <summary>
        /// Status 2 bills skip the rental path and are saved as a return.
        /// </summary>
        public override void SavePOSH(LoginPOS.E_POSMode saleMode) {
            try
            {
                if (POSH.Status == "2")
                {
                    RentalReturnSave();
                }
                else
                {
                    // A new bill's deposit is this payment. A resumed bill keeps its LINK_ID,
                    // records this payment as TenderAmount and adds it to Deposit.
                    decimal deposit = 0;
                    POSH.POSACList.ForEach(delegate(POSAC POSAC)
                    {
                        deposit += ConvertUtil.Instance.ToDecimal(POSAC.PayAmount);
                    });

                    if (POSHOriginal == null)
                    {
                        POSH.Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    }
                    else
                    {
                        POSH.Store_CODE = LoginPOS.Instance.StoreCode;
                        POSH.POS_CODE = LoginPOS.Instance.POSCode;
                        POSH.BillType = POSH.UnitCodeBillType.Rental.Value;
                        POSH.TenderAmount = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                        POSH.Deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(POSH.Deposit) + deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                        POSH.LINK_ID = POSHOriginal.LINK_ID;
                        POSH.RowState = E_RowState.Add;
                    }

                    // Lines lose their link and bill number and get status 7. Only the Rental row
                    // state is set to Add here.
                    POSH.POSDList.ForEach(P =>
                                              {
                                                  P.LINK_ID = "";
                                                  P.HNO = "";
                                                  P.Status = "7";
                                                  P.Rental.RowState = E_RowState.Original;
                                                  P.Rental.RowState = E_RowState.Add;
                                                  // An empty RentalDate gets the bill's Reg_Date when
                                                  // BillNumber is empty, and otherwise the current
                                                  // time, in 24-hour format. Dates already set are
                                                  // kept.
                                                  if (string.IsNullOrEmpty(P.Rental.RentalDate))
                                                  {
                                                      var fnowTime = POSH.BillNumber == "" ? DateUtil.Instance.ToDateTime(POSH.Reg_Date) : DateTime.Now;
                                                      P.Rental.RentalDate = DateUtil.Instance.GetFormatString(fnowTime, DateUtil.DateTimeFormat.Hour24);
                                                  }
                                              });

                    InitPOSHBeforeSave(POSH);
                    base.SavePOSH(saleMode);
                }
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Does nothing without POSHOriginal, or when IPOSMainFormBiz.RentalReturn returns false.
        /// </summary>
        protected override void RentalReturn()
        {
            try
            {
                if (POSHOriginal == null) { return; }

                if (!base.IPOSMainBiz.IPOSMainFormBiz.RentalReturn()) { return; }
									RentalReturnSave();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null unless Status is 2. In that case it returns the remaining-order bill from
        /// PartialReturn, prepared with InitPOSHBeforeSave.
        /// </summary>
        protected override POSH SaveExtraPOSH()
        {
            try
            {
                POSH returnPOSH = null;
                if (POSH.Status == "2")
                {
                    returnPOSH = PartialReturn();
                    InitPOSHBeforeSave(returnPOSH);
                }

                return returnPOSH;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds this payment to Deposit, clears HNO, takes a new batch number and sets ReturnCHK to
        /// 1. It then stamps each line's Rental with status 2 and the current time as ReturnDate.
        /// The save always uses E_POSMode.Return, whatever mode SavePOSH was called with.
        /// </summary>
        private void RentalReturnSave() {
            try {
                decimal deposit = 0;
                POSH.POSACList.ForEach(delegate(POSAC POSAC) {
                    deposit += ConvertUtil.Instance.ToDecimal(POSAC.PayAmount);
                });

                POSH.Deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(POSH.Deposit) + deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                POSH.HNO = "";
                POSH.BatchNumber = LoginPOS.Instance.GetBatchNumber();
                POSH.ReturnCHK = "1";


                POSH.POSDList.ForEach(delegate(POSD posd) {
                    posd.Rental.Status = "2";
                    posd.Rental.ReturnDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    posd.Rental.RowState = E_RowState.Original;
                    posd.Rental.RowState = E_RowState.Add;
                });

                InitPOSHBeforeSave(POSH);
                base.SavePOSH(LoginPOS.E_POSMode.Return);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Builds the bill for what is left after a partial return, starting from the object
        /// CopyObject returns for POSHOriginal; it returns null if that is not a POSH. Each line is
        /// matched to the current POSH on Item_CODE and LINK_ID, and the amount left is the
        /// original quantity minus the current quantity. Lines with nothing left are dropped along
        /// with their POSTAX rows. Lines with no match stay unchanged.
        /// </summary>
        private POSH PartialReturn() {
            try {
                POSH lastPOSH = ObjectUtil.Instance.CopyObject(POSHOriginal) as POSH;
                if (lastPOSH == null) { return null; }

                List<POSD> delPOSD = new List<POSD>();
                foreach (POSD posd in lastPOSH.POSDList) {
                    POSD curPOSD = POSH.POSDList.Find(D => D.Item_CODE == posd.Item_CODE && D.LINK_ID == posd.LINK_ID);
                    if (curPOSD != null) {
                        decimal quantity = ConvertUtil.Instance.ToDecimal(posd.Quantity) - ConvertUtil.Instance.ToDecimal(curPOSD.Quantity);
                        if (quantity <= 0) {
                            delPOSD.Add(posd);
                            continue;
                        }

                        // Tax, amount and discount are scaled to the quantity left. Example:
                        // quantity 5, Tax 10, DiscountAmount 5, SalesPrice 20 and current quantity
                        // 2 give 3 left, Tax 6, Amount 60 and DiscountBeforeAmount 6 + 60 + 3 =
                        // 69.
                        decimal taxPerOne = Get_AmountOfOneItem(ConvertUtil.Instance.ToDecimal(posd.Tax), ConvertUtil.Instance.ToDecimal(posd.Quantity));
                        decimal discountPerOne = Get_AmountOfOneItem(ConvertUtil.Instance.ToDecimal(posd.DiscountAmount), ConvertUtil.Instance.ToDecimal(posd.Quantity));
                        posd.Tax = ConvertUtil.Instance.RoundAmount(quantity * taxPerOne, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                        posd.Quantity = ConvertUtil.Instance.ToString(quantity);
                        posd.Amount = ConvertUtil.Instance.RoundAmount(quantity * ConvertUtil.Instance.ToDecimal(posd.SalesPrice), LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                        decimal discountAmount = quantity * discountPerOne;
                        posd.DiscountBeforeAmount = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(posd.Tax) + ConvertUtil.Instance.ToDecimal(posd.Amount) + discountAmount, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    }
                }
                // Removal waits until after the loop, because removing from POSDList inside the
                // foreach over it would throw. Tax rows are matched on the line's store, POS,
                // HDATE, bill type, HNO and SNO.
                delPOSD.ForEach(D => {
                    lastPOSH.POSTAXList.RemoveAll(P => P.Store_CODE == D.Store_CODE && P.POS_CODE == D.POS_CODE && P.HDATE == D.HDATE 
                                                            && P.BillType == D.BillType && P.HNO == D.HNO && P.SNO == D.SNO);
                    lastPOSH.POSDList.Remove(D);
                });

                // A bill with no lines left gets status 1 and a zero ship amount; otherwise it
                // gets status 0.
                if (lastPOSH.POSDList.Count < 1) {
                    lastPOSH.ShipAmount = "0";
                    lastPOSH.Status = "1";
                }
                else {
                    lastPOSH.Status = "0";
                }

                SavePOSHLeftOrder(lastPOSH);

                return lastPOSH;
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Stamps the left-over bill with this store, POS, bill date and a new batch number as a
        /// new row. It then clears its payments and passes it to ChangePOSH.
        /// </summary>
        private void SavePOSHLeftOrder(POSH posh) {
            try {
                posh.Store_CODE = LoginPOS.Instance.StoreCode;
                posh.POS_CODE = LoginPOS.Instance.POSCode;
                posh.HDATE = LoginPOS.Instance.GetBillHDATE();
                posh.BatchNumber = LoginPOS.Instance.GetBatchNumber();

                posh.RowState = E_RowState.Original;
                posh.RowState = E_RowState.Add;

                // Deposit above the current total moves to the left-over bill, and the current
                // bill's Deposit is cut to its Total with zero change. For example, Deposit 150
                // and Total 100 leave 50 on the new bill. Otherwise the new bill starts with a
                // deposit of 0.
                decimal deposit = ConvertUtil.Instance.ToDecimal(POSH.Deposit) - ConvertUtil.Instance.ToDecimal(POSH.Total);

                if (deposit > 0)
                {
                    posh.Deposit = ConvertUtil.Instance.RoundAmount(deposit, LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    POSH.Deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(POSH.Total), LoginSystem.Instance.AmountPointCount, (LoginSystem.E_RoundType)LoginSystem.Instance.RountType1);
                    POSH.ChangeAmount = "0";
                }
                else
                {
                    posh.Deposit = "0";
                }

                // Its lines lose their bill numbers and are also marked returned, with Rental
                // status 2 and the current time.
                posh.POSDList.ForEach(P => {
                                          P.HNO = "";
                                          P.Rental.HNO = "";
                                          P.Rental.Status = "2";
                                          P.Rental.ReturnDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                          P.Rental.RowState = E_RowState.Original;
                                          P.Rental.RowState = E_RowState.Add;
                });

                posh.POSACList.Clear();
                ChangePOSH(posh);
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// Gives the per-unit share of amount. A zero quantity makes the decimal division throw
        /// DivideByZeroException, which is caught so the result is 0.
        /// </summary>
        private decimal Get_AmountOfOneItem(decimal amount, decimal quantity) {
            try {
                return amount / quantity;
            }
            catch {
                return 0;
            }
        }

    }
}
