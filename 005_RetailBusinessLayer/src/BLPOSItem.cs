/*
 * Applies item-level sales rules to POS lines. It returns coupon usage to the sale's voucher list
 * when a line's coupons are removed, and it blocks barcodes that the UPSS product check rejects.
 * It also builds, values, detects and clears customer commissions. Commission entries come from
 * MakePOSDCommission and are valued by GetCommissionAmount; CheckCommission and ClearCommission
 * find them on each line's POSDCommissionList under section "C". The UPSS flag and client belong
 * to each instance, so a failed client setup disables the check only for that instance.
 */
using System;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Net.NetworkInformation;
using UPSSClient;


namespace Retail.BusinessLayer
{
    public class BLPOSItem
    {
        /// <summary>
        /// Set in the constructor from basic setting A0202 (true when Field1 is "1"), and turned
        /// off by CheckUPSS if the client cannot be created.
        /// </summary>
        private bool IsUPSS { get; set; }
        /// <summary>
        /// Created on the first CheckUPSS call that passes the country and flag test, and left null
        /// if construction fails.
        /// </summary>
        private DataTrans m_UPSS = null;
        public BLPOSItem()
        {
            try
            {
                IsUPSS = VarObject.g_BasInfo.GetBASD("A0202").Field1 == "1";
            }
            catch
            {
                throw;
            }
        }
        public void RemoveCoupon(POSH posh, POSD posd)
        {
            try
            {
                // Only discounts with a serial number are matched to header vouchers. Each one is
                // compared with every type "C" voucher that has the same code, so a voucher code
                // listed twice is reduced once per entry.
                foreach (POSDiscount posdis in posd.POSDiscountList.FindAll(P => P.SerialNo != ""))
                {
                    foreach (VoucherEntry voucher in posh.VoucherEntryList)
                    {
                        if (voucher.Voucher_CODE == posdis.SerialNo && voucher.VoucherType == "C")
                        {
                            decimal useAmount = ConvertUtil.Instance.ToDecimal(voucher.UseAmount) - ConvertUtil.Instance.ToDecimal(posdis.DiscountApplyAmount);
                            // The count drops by one in size and takes the sign of the new amount,
                            // so returned sales stay negative. Example: Quantity -3, UseAmount
                            // -300 and DiscountApplyAmount -100 give useAmount -200, and qty goes
                            // from 2 to -2.
                            decimal qty = Math.Abs(ConvertUtil.Instance.ToDecimal(voucher.Quantity)) - 1;
                            if (useAmount < 0)
                            {
                                qty *= -1;
                            }
                            voucher.UseAmount = ConvertUtil.Instance.ToString(useAmount);
                            //禮卷使用量
                            if (voucher.GiftCardType == "Y")
                            {
                                // Only gift-card vouchers get the new count written back; for
                                // other vouchers qty is computed but Quantity is left unchanged.
                                voucher.Quantity = ConvertUtil.Instance.ToString(qty);
                            }
                            //如您有兩筆POSD，用了 5 張優惠卷,都是優惠 100=500,假設第一筆 POSD 要移除優惠卷(自己用手動)移除,我要算出第一PD的 POSDiscount.DiscountApplyAmount=100 要備回,5 張優惠卷只退 1 張,剩餘 4 張
                            //Voucher 的數量 5, 移除第一筆之後的數量變為 4,而優惠卷的使用量變  (500-100)/1=>4,最後金額要變 400,也就是說移除後減去此量
                        }
                    }

                }
                // Scans the whole voucher list, not only the entries changed above, and drops
                // every voucher whose count or amount is now zero.
                posh.VoucherEntryList.RemoveAll(p => ConvertUtil.Instance.ToDecimal(p.Quantity) == 0 || ConvertUtil.Instance.ToDecimal(p.UseAmount) == 0);

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Throws JalvaNiaException with an empty message when the product check reply starts with
        /// "1", which stops the caller. It does nothing unless the login country is VN and the UPSS
        /// flag is on.
        /// </summary>
        public void CheckUPSS(POSD posd)
        {
            try
            {
                if (LoginSystem.Instance.National != E_Language.VN || !IsUPSS)
                {
                    return;
                }
                if (m_UPSS == null)
                {
                    try
                    {
                        m_UPSS = new UPSSClient.DataTrans();
                    }
                    catch
                    {
                        m_UPSS = null;
                        // Clearing the flag makes every later call return at the first test, so
                        // construction is never retried.
                        IsUPSS = false;
                    }
                }
                if (posd.Item.Barcode == "" || m_UPSS == null)
                {
                    return;
                }
                string result = m_UPSS.Check_Product(posd.Item.Barcode);
                // Only the first character of the reply is read; an empty reply passes.
                if (result.Length > 0 && result.Substring(0, 1) == "1")
                {
                    throw new JalvaNiaException("");
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 以Customer的佣金設定產生，如果沒有代表不計算
        /// </summary>
        public POSDCommission MakePOSDCommission(POSD posd, Customer customer)
        {
            try
            {
                // CommissionProcessType picks the source. "0" means no commission, "1" copies the
                // customer's CommissionManager rates, and any other value uses the item's own
                // section "C" rates.
                string method = posd.Item.CommissionProcessType;
                if (customer == null || customer.Customer_CODE == "" || method == "0")
                {
                    return null;
                }
                if (customer.Customer_CODE == LoginSystem.Instance.GeneralMemberCode)
                {
                    return null;
                }
                POSDCommission posdcommission;
                if (method == "1")
                {
                    if (customer.CommissionManager == null)
                    {
                        return null;
                    }
                    posdcommission = new POSDCommission();
                    posdcommission.FixAmount = customer.CommissionManager.FixAmount;
                    posdcommission.SaleRate = customer.CommissionManager.SaleRate;
                    posdcommission.ProfitRate = customer.CommissionManager.ProfitRate;
                    posdcommission.MaxAmount = customer.CommissionManager.MaxAmount;
                }
                else
                {
                    posdcommission = MakePOSDCommission(posd.Item, "C");
                    if (posdcommission == null)
                    {
                        return null;
                    }
                }
                //posd固定Commission
                posdcommission.ManageSection = "C";
                // Whatever the source, the entry is stamped with section "C" and the customer's
                // code and name. The line's CommissionCustomerName is also set, even though the
                // entry is only returned here and not added to the line.
                posdcommission.Customer_CODE = customer.Customer_CODE;
                posdcommission.CustomerName = customer.Name;
                posd.CommissionCustomerName = customer.Name; 
                return posdcommission;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根據section抓Item設定的相關佣金
        /// </summary>
        public POSDCommission MakePOSDCommission(Item item, string section)
        {
            try
            {
                // The argument is upper-cased before the lookup. The first ItemCommission with
                // that section is copied, and null is returned when there is none.
                section = section.ToUpper();
                POSDCommission posdcommission = new POSDCommission();
                posdcommission.ManageSection = section;
                ItemCommission icommission = item.ItemCommissionList.Find(C => C.ManageSection == section);
                if (icommission == null)
                {
                    return null;
                }
                posdcommission.FixAmount = icommission.FixAmount;
                posdcommission.SaleRate = icommission.SaleRate;
                posdcommission.ProfitRate = icommission.ProfitRate;
                posdcommission.MaxAmount = icommission.MaxAmount;
                return posdcommission;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Adds a fixed amount per unit, a percentage of the sales amount and a percentage of the
        /// profit. Example: fix 2, qty 3, price 100, cost 60, sale rate 5, profit rate 10 gives 6 +
        /// 15 + 12 = 33.
        /// </summary>
        public decimal GetCommissionAmount(POSD posd, POSDCommission posdcommission)
        {
            try
            {
                decimal commamount = 0, saleamount = 0, profitamount = 0;
                decimal fixamount = Retail.Util.ConvertUtil.Instance.ToDecimal(posdcommission.FixAmount);
                decimal saleRate = Retail.Util.ConvertUtil.Instance.ToDecimal(posdcommission.SaleRate);
                decimal profitRate = Retail.Util.ConvertUtil.Instance.ToDecimal(posdcommission.ProfitRate);
                decimal maxAmount = Retail.Util.ConvertUtil.Instance.ToDecimal(posdcommission.MaxAmount);
                decimal qty = Retail.Util.ConvertUtil.Instance.ToDecimal(posd.Quantity);
                decimal salePrice = Retail.Util.ConvertUtil.Instance.ToDecimal(posd.SalesPrice);
                decimal cost = Retail.Util.ConvertUtil.Instance.ToDecimal(posd.Cost);
                if (saleRate != 0)
                {
                    saleamount = (salePrice * qty) * saleRate / 100;
                }
                if (profitRate != 0)
                {
                    profitamount = ((salePrice * qty) - (cost * qty)) * (profitRate / 100);
                }
                commamount = fixamount * qty + saleamount + profitamount;
                // A MaxAmount of zero means no cap. The cap only lowers totals above it, so a
                // MaxAmount of 30 turns 33 into 30, and negative totals pass unchanged.
                if (maxAmount != 0 && commamount > maxAmount)
                {
                    commamount = maxAmount;
                }
                return commamount;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reports whether any line still has a section "C" commission. With isclear, a single
        /// prompt covers the whole sale; if the user accepts, the entries are removed from every
        /// line and false is returned.
        /// </summary>
        public bool CheckCommission(POSH posh, bool isclear)
        {
            try
            {
                // Passing false stops the per-line overload from prompting for each line.
                bool isexists = posh.POSDList.Exists(P => CheckCommission(P, false));
                if (!isexists)
                {
                    return false;
                }
                if (isclear)
                {
                    if (POSMessageBox.ShowsQuestion("5426", "5427"))
                    {
                        ClearCommission(posh);
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Without isclear this only reports whether an entry exists. With isclear it prompts only
        /// when an entry exists, returning false after a confirmed clear and true if the user
        /// declines.
        /// </summary>
        public bool CheckCommission(POSD posd, bool isclear)
        {
            try
            {
                bool isexists = posd.POSDCommissionList.Exists(P => P.ManageSection == "C");
                if (!isclear)
                {
                    return isexists;
                }
                if (isclear && isexists)
                {
                    if (POSMessageBox.ShowsQuestion("5426", "5427"))
                    {
                        ClearCommission(posd);
                        return false;
                    }
                    return true;
                }
                // Reached only when isclear is set and no entry exists, so this returns false.
                return isexists;
            }
            catch
            {
                throw;
            }
        }
        private void ClearCommission(POSH posh)
        {
            try
            {
                posh.POSDList.ForEach(ClearCommission);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Removes only section "C" entries; commission entries for other sections stay on the
        /// line.
        /// </summary>
        private void ClearCommission(POSD posd)
        {
            try
            {
                posd.POSDCommissionList.RemoveAll(P => P.ManageSection == "C");
            }
            catch
            {
                throw;
            }
        }
    }
}
