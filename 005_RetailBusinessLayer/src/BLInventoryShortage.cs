/*
 * Read-only pass-through: only the overload with store, item and large, middle and small category
 * filters works, and it builds a new DLInventoryShortage per call. The parameterless GetData,
 * SaveData and NewItem throw NotImplementedException.
 */
using Retail.DataLayer;
using Retail.Object;
using System;

namespace Retail.BusinessLayer
{
    public class BLInventoryShortage : IBizLayer
    {
        public object GetData()
        {
            throw new NotImplementedException();
        }

        public object GetData(string storeCode, string itemCode, string largeCategory, string middleCategory, string smallCategory)
        {
            try
            {
                DLInventoryShortage dlInventoryShortage = new DLInventoryShortage();
                return dlInventoryShortage.GetData(storeCode, itemCode, largeCategory, middleCategory, smallCategory);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            throw new NotImplementedException();
        }

        public object NewItem()
        {
            throw new NotImplementedException();
        }
    }
}
