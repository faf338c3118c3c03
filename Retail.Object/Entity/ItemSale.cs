using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_Item: what the till reads of an item to sell it.</summary>
    public partial class Item
    {
        /// <summary>The weight types of an item: sold by the scale's code (weighed on the scale).</summary>
        public static class UintWeightType
        {
            public const string ScaleCode = "1";
        }

        public string WeightType { get; set; } = string.Empty;
        public string ParentsItemCode { get; set; }
        /// <summary>The quantity of a box item (how many its barcode stands for).</summary>
        public string BarcodePrintQty { get; set; }
        public string MinimumOutPrice { get; set; }
        public decimal OutPricedecimal { get; set; }
        public string StoreOutPrice { get; set; }
        /// <summary>"1" (UnitCodeItemSection.Yes): the item is rented out, of RentalType.</summary>
        public string RentalSection { get; set; } = string.Empty;
        public string RentalType { get; set; }
        /// <summary>"1": the item is sold in the BackOffice only.</summary>
        public string SaleInBackOfficeOnly { get; set; }
        /// <summary>The item's stock was read for this bill.</summary>
        public bool DidSetInventoryQty { get; set; }
        /// <summary>An expired batch was let through for this sale.</summary>
        public bool expiryAddSall { get; set; }

        public StoreItemPromotion StoreItemPromotion { get; set; }
    }

    /// <summary>PB_StoreItemPromotion: a store's own price for an item (ApplyKB "1": in force).</summary>
    public class StoreItemPromotion : EntityBase
    {
        public string Item_CODE { get; set; }
        public string ApplyKB { get; set; }
        /// <summary>"1" a price, "2" an amount off, else a rate off.</summary>
        public string PriceType { get; set; }
        public string ApplyPrice { get; set; }
    }

    /// <summary>PB_SubstitutesItem: the item sold in place of another, and how many of it.</summary>
    public partial class SubstitutesItem
    {
        public string SubItem { get; set; }
        public string SubQty { get; set; }
    }

    /// <summary>PB_LockerH: the locker picked on it.</summary>
    public partial class LockerH
    {
        public LockerD SelectedLockerD { get; set; }
    }

    public partial class Rental
    {
        public string RentalType { get; set; }
    }

    /// <summary>A code with its name and a value (an item's price for a customer, a cash key's amount).</summary>
    public class CodeNameValue
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The item types the till treats apart (PB_Item.ItemType).</summary>
    public static class UnitCodeItemType
    {
        public sealed class ItemTypeCode
        {
            public ItemTypeCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        public static readonly ItemTypeCode ScaleItem = new ItemTypeCode("I0102");
        public static readonly ItemTypeCode SerialItem = new ItemTypeCode("I0103");
        public static readonly ItemTypeCode Subscription = new ItemTypeCode("I0109");
        public static readonly ItemTypeCode LockerService = new ItemTypeCode("I0110");
        public static readonly ItemTypeCode Reservation = new ItemTypeCode("I0112");
    }

    /// <summary>A yes/no column of an item ("1" yes).</summary>
    public static class UnitCodeItemSection
    {
        public const string Yes = "1";
        public const string No = "0";
    }

    /// <summary>A yes/no in Field2 of a base code ("1" yes).</summary>
    public static class UnitCodeBASDField2
    {
        public const string Yes = "1";
    }

    /// <summary>The shipping states of a bill line.</summary>
    public static class UnitCodePOSDShipStatus
    {
        public const string NoShip = "0";
    }

    /// <summary>The values of base codes the till's sale screens test.</summary>
    public static class UnitCodeVarObject
    {
        public static class BASD
        {
            /// <summary>A0133: what a return asks for.</summary>
            public static class A0133
            {
                public const string ReturnsNeedInputReasonCode = "1";
            }
        }
    }

    /// <summary>The sample items a promotion lets the customer pick.</summary>
    public class PromotionEventArgs : EventArgs
    {
        public List<POSD> SelectedSampleItemList { get; } = new List<POSD>();
    }

    public partial class LoginSystem
    {
        /// <summary>A number shown with the decimal places of its kind (amount, quantity, points, ...).</summary>
        public string PointFormatString(string value, E_NumericPoint numericPoint)
        {
            int points;
            switch (numericPoint)
            {
                case E_NumericPoint.Quantity: points = QuantityPointCount; break;
                case E_NumericPoint.MemberPoint: points = MemberPointCount; break;
                default: points = AmountPointCount; break;
            }
            return Retail.Util.ConvertUtil.Instance.ToDecimal(value).ToString("F" + points, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Sounds the beep of a key the till will not take.</summary>
        public void SoundBeep()
        {
            System.Media.SystemSounds.Beep.Play();
        }
    }
}

namespace Retail.Object
{
    /// <summary>
    /// The item functions of the till's keys. Where the menu ID of a function is not known
    /// here, it carries its own name, which the till's key settings (PB_POSButton) name.
    /// </summary>
    public partial class POSButton
    {
        public static class UnitCodeMenuID
        {
            public const string BoxItem = "BoxItem";
            public const string CommissionItem = "CommissionItem";
            public const string GiftCardInformation = "GiftCardInformation";
            public const string ItemDefaultPrice = "ItemDefaultPrice";
            public const string ItemRefund = "ItemRefund";
            public const string LockersSales = "LockersSales";
            public const string NewOrder = "NewOrder";
            public const string NoTaxItem = "NoTaxItem";
            public const string PausingSubscription = "PausingSubscription";
            public const string PointsToVoucher = "PointsToVoucher";
            public const string QuantityGain = "QuantityGain";
            public const string QuantityLoss = "QuantityLoss";
            public const string ReasonCodeTransaction = "ReasonCodeTransaction";
            public const string RechargeGift = "RechargeGift";
            public const string SaveDefaultPrice = "SaveDefaultPrice";
            public const string SearchItem = "SearchItem";
            public const string SearchItemBack = "SearchItemBack";
            public const string SearchItemWithPriceLevel = "SearchItemWithPriceLevel";
            public const string SelectLocker = "SelectLocker";
            public const string SelectReservation = "SelectReservation";
            public const string SelectSubscription = "SelectSubscription";
            public const string StyleItem = "StyleItem";
            /// <summary>The coupon function (100571) that the input box sends.</summary>
            public const string UseCoupon = "100571";
            public const string ViewItemMessage = "ViewItemMessage";
        }

        public static class UnitData
        {
            public const string ChangeTax = "ChangeTax";
            public const string IssueGift = "IssueGift";
            public const string ItemDelete = "ItemDelete";
            public const string ItemDiscount = "ItemDiscount";
            /// <summary>The quantity function (100392) that the input box sends.</summary>
            public const string ItemQuantity = "100392";
            public const string ItemSubstitutes = "ItemSubstitutes";
            public const string NewItem = "NewItem";
            /// <summary>The sale cancel function (100410).</summary>
            public const string POSVoid = "100410";
            public const string SearchSerialItem = "SearchSerialItem";
            public const string UpdateItem = "UpdateItem";
            public const string ViewItem = "ViewItem";
        }
    }
}
