/*
 * Reads monthly receiving totals for a year, store, customer and customer group through
 * DLMonthReceivingTotal. Only the four-argument GetData returns data; the parameterless one
 * returns null, SaveData does nothing and NewItem is not supported.
 */
using System;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public class BLMonthReceivingTotal: IBizLayer
    {
        public object GetData(string YYYY, string Store_CODE, string Customer_CODE, string CustomerGroupCode)
        {
            try
            {
                // A fresh data-layer object is created per call, and its result is returned as
                // given, without caching.
                DLMonthReceivingTotal _DLTTT044 = new DLMonthReceivingTotal();
                return _DLTTT044.GetData(YYYY, Store_CODE, Customer_CODE, CustomerGroupCode);
            }
            catch
            {
                throw;
            }
        }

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
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
