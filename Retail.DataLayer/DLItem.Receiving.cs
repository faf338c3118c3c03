using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public partial class DLItem
    {
        /// <summary>The command reading an item of a store, for a batch run with GetDataSetProc.</summary>
        public CommandParameter sp_Item_Get(string storeCode, string itemCode)
        {
            return NewCommand("sp_PB_Item_Get", "@Store_CODE", storeCode, "@Item_CODE", itemCode);
        }

        /// <summary>The items a run sp_Item_Get read.</summary>
        public List<Item> FillData(CommandParameter commandParameter)
        {
            return FillData(commandParameter.DataSet.Tables[0]);
        }
    }
}
