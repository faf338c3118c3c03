/*
 * Passes vendor ledger reads and purchase bill saves to data-layer objects created anew on each
 * call, keeping no state of its own.
 */
using System;
using Retail.DataAccess;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public class BLVendorLedger
    {
        public object GetData(string Store_CODE, string Customer_CODE, string startDate, string endDate)
        {
            try
            {
                DLVendorLedger DLVendorLedger = new DLVendorLedger();
                // The store code, customer code and date range are passed through unchanged, and
                // the data layer's result is returned as it is.
                return DLVendorLedger.GetData(Store_CODE, Customer_CODE, startDate, endDate);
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
                // The parameterless read returns null rather than data.
                return null;
	        }
            catch
            {
                throw;
            }
        }

        public void SaveData(Retail.Object.PurchaseBill valueobject)
        {
            try 
	        {
                DLPurchaseBill dlpurchasebill = new DLPurchaseBill();
                dlpurchasebill.SaveData(valueobject);
	        }
	        catch
	        {		
		        throw;
	        }
        }
    }
}
