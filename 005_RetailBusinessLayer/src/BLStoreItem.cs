/*
 * Passes store-item queries and saves straight to DLStoreItem, holding no list of its own. GetData
 * forwards nine filter strings and returns the data layer's list, and SaveData saves a whole list
 * at once.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLStoreItem
    {
        private DLStoreItem m_DLStoreItem;

        public BLStoreItem()
        {
            try
            {
                m_DLStoreItem = new DLStoreItem();
            }
            catch { throw; }
        }

        public object GetData(string storecode, string itemcode, string itemgroup, string largecategory, string middlecategory, string smallcategory,
            string manufacture, string quicksearchfield, string quicksearchtext)
        {
            try
            {
                // The cast only checks the returned type; the list goes back as object.
                return (List<StoreItem>)m_DLStoreItem.GetData(storecode, itemcode, itemgroup, largecategory, middlecategory, smallcategory,
                    manufacture, quicksearchfield, quicksearchtext);
            }
            catch { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // A direct cast, so input that is not a List<StoreItem> throws before anything is
                // saved.
                List<StoreItem> storeitemList = (List<StoreItem>)obj;

                m_DLStoreItem.SaveData(storeitemList);
                
            }
            catch { throw; }
        }
    }
}
