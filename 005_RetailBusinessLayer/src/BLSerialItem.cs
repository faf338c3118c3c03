/*
 * Passes serial item lookups by store, item and warehouse straight to a new data-layer object.
 */
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public class BLSerialItem
    {
        public object GetData(string storeCode, string itemCode, string warehouseCode)
        {
            try
            {
                return new DLSerialItem().GetData(storeCode, itemCode, warehouseCode);
            }
            catch
            {
                throw;
            }
        }
    }
}
