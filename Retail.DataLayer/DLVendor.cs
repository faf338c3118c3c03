using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>Vendors (PB_Vendor).</summary>
    public class DLVendor : DLBase<Vendor>
    {
        public object GetData()
        {
            return GetSearchData("%");
        }

        /// <summary>The vendors whose code or name holds the text.</summary>
        public object GetSearchData(string vendorcode)
        {
            return GetList("sp_PB_Vendor_Get", "@SearchText", vendorcode);
        }

        public void SaveData(Vendor vendor)
        {
            SaveEntities(vendor, "Vendor");
        }
    }

    /// <summary>Goods receipts from vendors (PB_PurchaseBill).</summary>
    public partial class DLPurchaseBill : DLBase<PurchaseBill>
    {
        /// <summary>
        /// Saves the receipt, then its lines, each by its RowState, in one transaction (a new
        /// receipt's lines without a number take its number; deleted lines take their stock back).
        /// </summary>
        public void SaveData(PurchaseBill purchaseBill)
        {
            List<CommandParameter> list = new List<CommandParameter> { SaveCommand(purchaseBill, "PurchaseBill") };
            list.AddRange(purchaseBill.PurchaseBillDetailList.Select(d => SaveCommand(d, "PurchaseBillDetail")));
            list.RemoveAll(cm => cm == null);
            ExecProc(ref list);
            SetSaveParam(purchaseBill);
        }
    }
}
