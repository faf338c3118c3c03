/*
 * Fetches inventory shortage rows filtered by store, item, and large, middle and small category.
 * Each GetData call creates its own DLInventoryShortage and returns its result unchanged as
 * object.
 */
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLInventory
    {
        private DLInventory m_DLInventory;

        public BLInventory()
        {
            try
            {
                m_DLInventory = new DLInventory();
            }
            catch { throw; }
        }

        public object GetData(string storeCode, string itemCode, string largeCategory, string middleCategory, string smallCategory)
        {
            try
            {
                DLInventoryShortage dl = new DLInventoryShortage();

                return dl.GetData(storeCode, itemCode, largeCategory, middleCategory, smallCategory);
            }
            catch { throw; }
        }
    }
}
