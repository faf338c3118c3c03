/*
 * Business wrapper for purchase and sale totals. Only the three-argument GetData reaches the data
 * layer; the IBizLayer members return null or do nothing.
 */
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
	public class BLPurchaseSaleTotal : IBizLayer
	{
		public BLPurchaseSaleTotal()
		{
		}

        public object GetData(string Store_CODE,string Customer_CODE,string YYYYMM)
        {
            try
            {
                // A new data-layer object is created on every call.
                return new DLPurchaseSaleTotal().GetData(Store_CODE, Customer_CODE, YYYYMM);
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
			try
			{
				return null;
			}
			catch
			{
				throw;
			}
		}
	}
}
