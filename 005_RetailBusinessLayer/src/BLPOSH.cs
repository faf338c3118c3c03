/*
 * Saves a POSH object through a new DLPOSH on each call; GetData returns null and NewItem is not
 * supported.
 */
using System;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLPOSH: IBizLayer
    {
        #region IBizLayer 멤버

        public object GetData()
        {
            try
            {
                return null;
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
                // The as cast gives null for any object that is not a POSH, and that null is what
                // reaches the data layer.
                POSH _RealtionCategorItemPop = obj as POSH;

                DLPOSH _DLPOSH = new DLPOSH();
                _DLPOSH.SaveData(_RealtionCategorItemPop);
                
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
