using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_Item: the columns and parts of an item the BackOffice maintains.</summary>
    public partial class Item
    {
        /// <summary>A value of PB_Item.PublicItem.</summary>
        public sealed class PublicItemCode
        {
            public PublicItemCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>Whether an item is shared by every store (made by the head office, store "1000").</summary>
        public static class UnitCodePublicItem
        {
            public static readonly PublicItemCode Use = new PublicItemCode("1");
            public static readonly PublicItemCode NoUse = new PublicItemCode("0");
        }

        public string ItemType { get; set; }
        public string Standard { get; set; }
        public string UnitCodeName { get; set; }
        public string SerialMultiSection { get; set; }
        public string DESC1 { get; set; }
        public string DESC2 { get; set; }
        public string DESC3 { get; set; }
        public string expiryAddReceiving { get; set; }
        public string InPrice { get; set; }
        public string OutPrice { get; set; }
        public string InQty { get; set; }
        public string MemberQty { get; set; }
        public string InventoryQty { get; set; }
        public string PublicItem { get; set; }
        /// <summary>The store that keeps the item.</summary>
        public string AdminStore { get; set; }

        public ItemImage ItemImage { get; set; } = new ItemImage();
        public StyleItem StyleItem { get; set; } = new StyleItem();
        public List<SetItem> SetItemList { get; set; } = new List<SetItem>();
        public List<StyleItem> StyleItemList { get; set; } = new List<StyleItem>();
        public List<BoxItem> BoxItemList { get; set; } = new List<BoxItem>();
        public List<ItemAlias> ItemAliasList { get; set; } = new List<ItemAlias>();
        public List<SerialItem> SerialItemList { get; set; } = new List<SerialItem>();
        public List<SubstitutesItem> SubstitutesItemList { get; set; } = new List<SubstitutesItem>();
        public List<BatchExpiry> Batches { get; set; } = new List<BatchExpiry>();
    }

    /// <summary>PB_ItemImage: the picture of an item.</summary>
    public class ItemImage : EntityBase
    {
        public string Item_CODE { get; set; }
        public byte[] Image { get; set; }
    }

    /// <summary>PB_StyleItem: an item of a style (size/colour) group.</summary>
    public class StyleItem : EntityBase
    {
        public string Item_CODE { get; set; }
        public string StyleItem_CODE { get; set; }
    }

    /// <summary>PB_SetItem: an item sold as part of a set.</summary>
    public class SetItem : EntityBase
    {
        public string Item_CODE { get; set; }
        public string SetItem_CODE { get; set; }
    }

    /// <summary>PB_BoxItem: an item sold by the box.</summary>
    public class BoxItem : EntityBase
    {
        public string Item_CODE { get; set; }
        public string BoxItem_CODE { get; set; }
    }

    /// <summary>PB_ItemAlias: another code (barcode) of an item.</summary>
    public class ItemAlias : EntityBase
    {
        public string Item_CODE { get; set; }
        public string Alias { get; set; }
    }

    /// <summary>PB_SerialItem: a serial number of an item in stock.</summary>
    public class SerialItem : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Warehouse_CODE { get; set; }
        public string Item_CODE { get; set; }
        public string SerialNo { get; set; }
    }

    public partial class SerialItemTransaction
    {
        public string BillNumber { get; set; }
        public string BillSection { get; set; }
        public string HDATE { get; set; }
        public string Store_CODE { get; set; }
        public string Warehouse_CODE { get; set; }
        public string Target_Store { get; set; }
        public string Target_Warehouse { get; set; }
        public string Item_CODE { get; set; }
        public string SerialNo { get; set; }
        public string Status { get; set; }
    }

    /// <summary>PB_ItemLocation: where an item stands in a store.</summary>
    public class ItemLocation : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Item_CODE { get; set; }
        public string Location { get; set; }
    }

    /// <summary>PB_ItemMessage: a message shown when an item is sold.</summary>
    public class ItemMessage : EntityBase
    {
        public string MessageCode { get; set; }
        public string Message { get; set; }
    }

    /// <summary>A large category of items, as a list control binds it.</summary>
    public class BindingItem
    {
        public string ItemCategoryCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>A large category of items.</summary>
    public class LargeItemCategory : EntityBase
    {
        public string ItemCategoryCode { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_CustomerPrice: the price a customer pays for an item.</summary>
    public class CustomerPrice : EntityBase
    {
        public string Store_CODE { get; set; }
        public string Customer_CODE { get; set; }
        public string Item_CODE { get; set; }
        public string Price { get; set; }
        public string Rate { get; set; }
        public string RateBracket { get; set; }
    }
}
