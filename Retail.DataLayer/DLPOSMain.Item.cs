using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>The items the till sells, as it reads them to make bill lines.</summary>
    public partial class DLPOSMain
    {
        /// <summary>
        /// A bill line of one of an item (sp_PB_POSMain_GetItem: the item of the till's store, at
        /// the customer's price); null when there is no such item. The extension object is the
        /// caller's and is not read here.
        /// </summary>
        public POSD CreatePOSDByItemCode(string item_CODE, string customer_CODE, object extentionObject)
        {
            List<Item> items = FillList<Item>(GetItemTable(item_CODE, customer_CODE));
            if (items.Count == 0)
            {
                return null;
            }
            Item item = items[0];
            return new POSD
            {
                Store_CODE = LoginPOS.Instance.StoreCode,
                POS_CODE = LoginPOS.Instance.POSCode,
                Item = item,
                Item_CODE = item.Item_CODE,
                ItemName = item.ItemName,
                ItemType = item.ItemType,
                UnitName = item.UnitCodeName,
                ItemKind = POSD.E_ItemKind.Item,
                Quantity = "1",
                Rental = new Rental(),
                DefaultPrice = item.OutPrice,
                SalesPrice = item.OutPrice,
                SalesFullPrice = item.OutPrice,
                Amount = item.OutPrice,
                Cost = item.InPrice,
                Tax = "0",
                DiscountAmount = "0",
                TaxSalesH_CODE = item.OutRateBracket ?? string.Empty,
                ReturnCHK = "0",
                RowState = E_RowState.Added,
            };
        }

        /// <summary>Sets the item's out price to the one the customer buys it at (sp_PB_POSMain_GetItem); unchanged when none is found.</summary>
        public void GetItemOutPrice(Item item, string customer_CODE)
        {
            DataTable table = GetItemTable(item.Item_CODE, customer_CODE);
            if (table.Rows.Count > 0 && table.Columns.Contains("OutPrice"))
            {
                item.OutPrice = ConvertUtil.Instance.ToString(table.Rows[0]["OutPrice"]);
            }
        }

        private DataTable GetItemTable(string item_CODE, string customer_CODE)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSMain_GetItem");
            cm.AddParameter("@Store_CODE", LoginPOS.Instance.StoreCode);
            cm.AddParameter("@Item_CODE", item_CODE);
            cm.AddParameter("@Customer_CODE", customer_CODE ?? string.Empty);
            return GetDataTableProc(cm);
        }
    }
}
