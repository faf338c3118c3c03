using System;
using System.Collections.Generic;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>PB_Promotion: the item a promotion row discounts, how, from which quantity.</summary>
    public partial class Promotion
    {
        public string Item_CODE { get; set; }
        /// <summary>"0" the item sells at DiscountValue, "1" DiscountValue percent off, "2" DiscountValue off each.</summary>
        public string DiscountType { get; set; }
        public string DiscountValue { get; set; }
        /// <summary>The quantity of the item on the bill from which the promotion applies.</summary>
        public string MinQuantity { get; set; }
        /// <summary>How many were sold under the promotion (refreshed from the database).</summary>
        public string SaleQuantity { get; set; }
    }

    /// <summary>
    /// The promotion engine of the till: a promotion (PromotionAll) running today applies to the
    /// lines of its item once the bill holds MinQuantity of it, as a discount (POSDiscount) on
    /// the line; sample (gift) lines are the lines a promotion gives away.
    /// </summary>
    public partial class LoginPromotion
    {
        /// <summary>Raised with the promotion (as sender) that was applied.</summary>
        public event EventHandler OnPromotionCompleted;
        /// <summary>Raised with the promotion (as sender) whose sample items the cashier picks (PromotionEventArgs).</summary>
        public event EventHandler OnSelectSampleItem;

        /// <summary>"1": each scan of an item adds to the line of the item already on the bill; else each scan is its own line.</summary>
        public string ItemQtyDisplayMode { get; set; }

        /// <summary>The line is a sample (gift) line a promotion gave away.</summary>
        public bool CheckSampleItem(POSD posd)
        {
            return posd != null && posd.ItemKind == POSD.E_ItemKind.Gift;
        }

        /// <summary>The line a scan of the item goes to: the item's last line when scans add up (ItemQtyDisplayMode "1"), else the new line.</summary>
        public POSD GetCurrentPOSDByDisplayMode(List<POSD> posdList, POSD newPOSD, string item_CODE, bool isAdd)
        {
            if (ItemQtyDisplayMode != "1")
            {
                return newPOSD;
            }
            POSD last = posdList.FindLast(p => p.Item_CODE == item_CODE && !CheckSampleItem(p));
            return last ?? newPOSD;
        }

        /// <summary>
        /// Applies the promotion of the line's item when the bill holds enough of it at the new
        /// quantity: the line (added to the bill when isAdd and not there yet) takes the quantity
        /// and the promotion's discount. False when no promotion applies.
        /// </summary>
        public bool ApplyPromotion(POSD posd, List<POSD> posdList, Customer customer, decimal quantity, bool isAdd)
        {
            Promotion promotion = FindPromotion(posd.Item_CODE);
            if (promotion == null)
            {
                return false;
            }
            decimal onBill = quantity;
            foreach (POSD p in posdList)
            {
                if (p != posd && p.Item_CODE == posd.Item_CODE && !CheckSampleItem(p)) onBill += ConvertUtil.Instance.ToDecimal(p.Quantity);
            }
            if (onBill < ConvertUtil.Instance.ToDecimal(promotion.MinQuantity))
            {
                return false;
            }
            posd.Quantity = ConvertUtil.Instance.RoundAmount(quantity, LoginSystem.Instance.QuantityPointCount);
            if (isAdd && !posdList.Contains(posd))
            {
                int max = 0;
                posdList.ForEach(p => max = Math.Max(max, p.SNO));
                posd.SNO = max + 1;
                posdList.Add(posd);
            }
            ClearDiscount(posd, true);
            POSDiscount discount = DiscountItem(posd, promotion.PromotionCode, promotion.PromotionName, promotion.DiscountType, string.Empty, ConvertUtil.Instance.ToDecimal(promotion.DiscountValue));
            if (discount == null)
            {
                return false;
            }
            posd.POSDiscountList.Add(discount);
            posd.PromotionCode = promotion.PromotionCode;
            OnPromotionCompleted?.Invoke(promotion, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// The discount on a line: type "0" the unit sells at value, "1" value percent off, "2"
        /// value off each. The line's discount and amount take it; null (and the line unchanged)
        /// when it takes nothing off.
        /// </summary>
        public POSDiscount DiscountItem(POSD posd, string discountCode, string memo, string discountType, string serialNo, decimal value)
        {
            decimal quantity = ConvertUtil.Instance.ToDecimal(posd.Quantity);
            decimal price = ConvertUtil.Instance.ToDecimal(posd.DefaultPrice);
            decimal unitOff;
            switch (discountType)
            {
                case "0": unitOff = price - value; break;
                case "2": unitOff = value; break;
                default: unitOff = price * value / 100m; break;
            }
            decimal off = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(unitOff * quantity, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));
            if (off <= 0m)
            {
                return null;
            }
            decimal target = price * quantity;
            posd.DiscountAmount = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(posd.DiscountAmount) + off);
            posd.Amount = ConvertUtil.Instance.ToString(target - ConvertUtil.Instance.ToDecimal(posd.DiscountAmount));
            return new POSDiscount
            {
                SNO = posd.SNO.ToString(),
                PromotionCode = discountCode,
                SerialNo = serialNo ?? string.Empty,
                DefaultPrice = posd.DefaultPrice,
                DiscountTargetAmount = ConvertUtil.Instance.ToString(target),
                DiscountValue = ConvertUtil.Instance.ToString(value),
                DiscountApplyAmount = ConvertUtil.Instance.ToString(off),
                DiscountBeforeAmount = ConvertUtil.Instance.ToString(target),
                RowState = E_RowState.Added,
            };
        }

        /// <summary>The line follows a new quantity: its amount, and each of its discounts takes off as much per unit as before.</summary>
        public void ChangedDiscountPriceByQuantity(POSD posd, decimal quantity)
        {
            decimal oldQuantity = ConvertUtil.Instance.ToDecimal(posd.Quantity);
            if (oldQuantity == 0m)
            {
                return;
            }
            decimal total = 0m;
            foreach (POSDiscount discount in posd.POSDiscountList)
            {
                if (discount == null) continue;
                decimal off = ConvertUtil.Instance.ToDecimal(discount.DiscountApplyAmount) / oldQuantity * quantity;
                discount.DiscountApplyAmount = ConvertUtil.Instance.RoundAmount(off, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1).Replace(",", "");
                total += ConvertUtil.Instance.ToDecimal(discount.DiscountApplyAmount);
            }
            posd.DiscountAmount = ConvertUtil.Instance.ToString(total);
            posd.Amount = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(posd.DefaultPrice) * quantity - total);
        }

        /// <summary>Applies the promotions again to every line of the bill (after the customer changed).</summary>
        public void RefreshPromotion(List<POSD> posdList, Customer customer)
        {
            foreach (POSD posd in posdList.ToArray())
            {
                if (CheckSampleItem(posd)) continue;
                ApplyPromotion(posd, posdList, customer, ConvertUtil.Instance.ToDecimal(posd.Quantity), false);
            }
        }

        private Promotion FindPromotion(string item_CODE)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            return PromotionAll.Find(p => p.Item_CODE == item_CODE
                && (string.IsNullOrEmpty(p.StartDate) || string.CompareOrdinal(p.StartDate.Substring(0, Math.Min(10, p.StartDate.Length)), today) <= 0)
                && (string.IsNullOrEmpty(p.EndDate) || string.CompareOrdinal(p.EndDate.Substring(0, Math.Min(10, p.EndDate.Length)), today) >= 0));
        }
    }
}
