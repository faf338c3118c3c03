using System.Collections.Generic;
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
        public void SaveData(PurchaseBill purchaseBill)
        {
            SaveEntities(purchaseBill, "PurchaseBill");
        }
    }
}
