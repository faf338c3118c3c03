/*
 * Fetches day receiving totals by building a new DLDayReceivingTotal on each call and passing the
 * store, start and end date strings, customer, large category and item filters through unchanged.
 * The parameterless GetData returns null, SaveData does nothing and NewItem throws
 * NotImplementedException.
 */
using Retail.DataLayer;
using System;
using System.Windows.Forms;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLDayReceivingTotal : IBizLayer
    {
        public object GetData(string Store_CODE, string Start_Date, string End_Date,string Customer_CODE, string LargeCategory, string Item_CODE)
        {
            try
            {
                DLDayReceivingTotal DLDayReceivingTotal = new DLDayReceivingTotal();
                return DLDayReceivingTotal.GetData(Store_CODE, Start_Date, End_Date, Customer_CODE, LargeCategory, Item_CODE);
            }
            catch
            {
                throw;
            }
        }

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
            throw new NotImplementedException();
        }
    }
}
