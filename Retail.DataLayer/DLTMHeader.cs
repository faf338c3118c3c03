using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The vendor heading a printed document (its header block).</summary>
    public class DLTMHeader : DLBase<Vendor>
    {
        /// <summary>The vendor kept under the customer code; a vendor holding only that code when none is.</summary>
        public Vendor MakeVendor(string customerCode)
        {
            return GetList("sp_PB_Vendor_Get", "@SearchText", customerCode).Find(v => v.Customer_CODE == customerCode)
                ?? new Vendor { Customer_CODE = customerCode };
        }
    }
}
