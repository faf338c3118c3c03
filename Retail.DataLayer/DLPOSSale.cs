using System.Collections.Generic;
using System.Data;
using System.Text;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>What the till's item screen reads of items: their type, stock and customer prices.</summary>
    public partial class DLPOSMain
    {
        /// <summary>The item type (PB_Item.ItemType) of an item; empty when there is no such item.</summary>
        public string GetItemType(string item_CODE)
        {
            List<Item> items = FillList<Item>(GetItemTable(item_CODE, string.Empty));
            return items.Count > 0 ? items[0].ItemType ?? string.Empty : string.Empty;
        }

        /// <summary>Writes one change made to a bill line (PB_LOGMODIFY).</summary>
        public void SaveLogModify(LOGMODIFY logModify)
        {
            SaveLogModify(new List<LOGMODIFY> { logModify });
        }

        /// <summary>The stock of an item in the till's store (sp_PB_POSMain_GetItemInventoryQty); "0" when none.</summary>
        public string GetItemInventoryQty(string item_CODE)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSMain_GetItemInventoryQty");
            cm.AddParameter("@Store_CODE", LoginPOS.Instance.StoreCode);
            cm.AddParameter("@Item_CODE", item_CODE);
            DataTable table = GetDataTableProc(cm);
            return table.Rows.Count > 0 ? ConvertUtil.Instance.ToString(table.Rows[0][0]) : "0";
        }

        /// <summary>The prices a customer buys items at (sp_PB_POSMain_GetCustomerPrice): Code the item, Value the price; itemCodes comma-separated.</summary>
        public List<CodeNameValue> GetCustomerPrice(string customer_CODE, string itemCodes)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSMain_GetCustomerPrice");
            cm.AddParameter("@Customer_CODE", customer_CODE);
            cm.AddParameter("@ItemCodes", itemCodes);
            return FillList<CodeNameValue>(GetDataTableProc(cm));
        }
    }

    /// <summary>The bill lines the till makes without an item: a credit received.</summary>
    public partial class DLPOSD
    {
        /// <summary>The line receiving an amount from a customer (paying off credit, topping up store credit), of the kind given.</summary>
        public POSD GetReceiveCredit(string customer_CODE, string amount, string billType, POSD.E_ItemKind itemKind)
        {
            POSD posd = new POSD
            {
                Item_CODE = customer_CODE,
                ItemName = itemKind.ToString(),
                ItemKind = itemKind,
                BillType = billType,
                Quantity = "1",
                DefaultPrice = amount,
                SalesPrice = amount,
                SalesFullPrice = amount,
                Amount = amount,
                TotalAmount = amount,
                Tax = "0",
                DiscountAmount = "0",
                ReturnCHK = "0",
                RowState = E_RowState.Added,
            };
            posd.Item.Item_CODE = customer_CODE;
            posd.Item.ItemName = posd.ItemName;
            return posd;
        }
    }

    /// <summary>The sold quantities of the promotions.</summary>
    public partial class DLPromotion
    {
        /// <summary>Reads how many were sold under each promotion (sp_PB_Promotion_SaleQuantity), trying the database up to tries times.</summary>
        public void RefreshPromotionSaleQuantity(List<Promotion> promotionList, int tries)
        {
            for (int i = 0; i < tries; i++)
            {
                try
                {
                    CommandParameter cm = new CommandParameter("sp_PB_Promotion_SaleQuantity");
                    cm.AddParameter("@Store_CODE", LoginPOS.Instance.StoreCode);
                    foreach (Promotion sold in GetList(cm))
                    {
                        promotionList.FindAll(p => p.PromotionCode == sold.PromotionCode).ForEach(p => p.SaleQuantity = sold.SaleQuantity);
                    }
                    return;
                }
                catch (System.Exception ex)
                {
                    if (i == tries - 1) LoginSystem.Instance.WriteErrorLog(ex);
                }
            }
        }
    }

    /// <summary>SQL text put together by the business layer and run as it is.</summary>
    public partial class DLSqlExcute
    {
        private readonly StringBuilder m_Sql = new StringBuilder();

        public void Append(string sql)
        {
            m_Sql.Append(sql);
        }

        /// <summary>The result sets of the SQL appended so far.</summary>
        public DataSet GetSqlData()
        {
            CommandParameter cm = new CommandParameter(m_Sql.ToString());
            return AccessLayer.GetSqlParam(ref cm);
        }
    }

    /// <summary>The store's own prices of items (PB_StoreItem).</summary>
    public partial class DLStoreItem
    {
        /// <summary>The store item row setting a bill line's item to a price in the till's store.</summary>
        public StoreItem FillData(POSD posd, string outPrice)
        {
            return new StoreItem { Store_CODE = LoginPOS.Instance.StoreCode, Item_CODE = posd.Item_CODE, OutPrice = outPrice, RowState = E_RowState.Modified };
        }

        /// <summary>The commands saving the store item prices (sp_PB_StoreItem_SavePrice).</summary>
        public List<CommandParameter> GetSaveParam(List<StoreItem> storeItemList)
        {
            List<CommandParameter> list = new List<CommandParameter>();
            foreach (StoreItem storeItem in storeItemList)
            {
                CommandParameter cm = new CommandParameter("sp_PB_StoreItem_SavePrice");
                cm.AddParameter("@Store_CODE", storeItem.Store_CODE);
                cm.AddParameter("@Item_CODE", storeItem.Item_CODE);
                cm.AddParameter("@OutPrice", storeItem.OutPrice);
                list.Add(cm);
            }
            return list;
        }
    }

    /// <summary>The sales tax codes, read with the other commands of a batch.</summary>
    public partial class DLTaxSalesH
    {
        /// <summary>The command reading the sales tax codes (its first table: the codes).</summary>
        public CommandParameter Param_Select()
        {
            return new CommandParameter("sp_PB_TaxSales_Get");
        }
    }

    /// <summary>The items of the till's database.</summary>
    public partial class DLItem
    {
        public DLItem()
        {
        }

        public DLItem(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The items of a style (their ParentsItemCode) in a store.</summary>
        public List<Item> GetDataList(string store_CODE, string parentsItemCode)
        {
            CommandParameter cm = new CommandParameter("sp_PB_Item_GetByParent");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@ParentsItemCode", parentsItemCode);
            return GetList(cm);
        }
    }

    /// <summary>The prices of items by customer and by price level (PB_CustomerLevelPrice).</summary>
    public class DLCustomerLevelPrice : CDataLayerBase
    {
        /// <summary>The item's price at the contract's price level; the item's out price when the level has none.</summary>
        public string LevelPrice(string item_CODE, CustomerPolicy customerPolicy, Item item)
        {
            CommandParameter cm = new CommandParameter("sp_PB_CustomerLevelPrice_Get");
            cm.AddParameter("@Item_CODE", item_CODE);
            cm.AddParameter("@ContractLevel", customerPolicy.ContractLevel);
            DataTable table = GetDataTableProc(cm);
            return table.Rows.Count > 0 ? ConvertUtil.Instance.ToString(table.Rows[0]["Price"]) : item.OutPrice;
        }

        /// <summary>The price a customer (of a customer type) buys an item at; "0" when none is set.</summary>
        public string CustomerLevelPrice(string customer_CODE, string item_CODE, string customerType)
        {
            CommandParameter cm = new CommandParameter("sp_PB_CustomerLevelPrice_GetByCustomer");
            cm.AddParameter("@Customer_CODE", customer_CODE);
            cm.AddParameter("@Item_CODE", item_CODE);
            cm.AddParameter("@Type", customerType);
            DataTable table = GetDataTableProc(cm);
            return table.Rows.Count > 0 ? ConvertUtil.Instance.ToString(table.Rows[0]["Price"]) : "0";
        }
    }
}
