/*
 * Passes inventory adjustment queries and saves to a fresh DLInventoryAdjustmentRegister created
 * on each call, so no state is kept between calls. One query takes a store, a start and end date
 * and a type; the other takes a store, a language field name and a bill section. The parameterless
 * GetData throws NotImplementedException.
 */
using Retail.DataLayer;
using Retail.Object;
using System;

namespace Retail.BusinessLayer
{
    public class BLInventoryAdjustmentRegister : IBizLayer
    {
        public object GetData()
        {
            throw new NotImplementedException();
        }

        public object GetData(string storeCode, string startDate, string endDate, string type)
        {
            try
            {
                DLInventoryAdjustmentRegister dlInventoryAdjustmentRegister = new DLInventoryAdjustmentRegister();

                return dlInventoryAdjustmentRegister.GetData(storeCode, startDate, endDate, type);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// billSection is passed on as object, untouched, so any type check is left to the data
        /// layer.
        /// </summary>
        public object GetData(string storeCode, string LanguageFieldName, object billSection)
        {
            try
            {
                DLInventoryAdjustmentRegister dlInventoryAdjustmentRegister = new DLInventoryAdjustmentRegister();

                return dlInventoryAdjustmentRegister.GetData(storeCode, LanguageFieldName, billSection);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                DLInventoryAdjustmentRegister dlInventoryAdjustmentRegister = new DLInventoryAdjustmentRegister();

                dlInventoryAdjustmentRegister.SaveData(obj);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an empty InventoryTrans with its RowState left at the type's default; nothing is
        /// saved or cached.
        /// </summary>
        public object NewItem()
        {
            try
            {
                return new InventoryTrans();
            }
            catch
            {
                throw;
            }
        }
    }
}
