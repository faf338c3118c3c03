/*
 * Reads member and vendor ledger detail for a store, member and date range through
 * DLMemberVendorLedgerDetail; the parameterless GetData and NewItem are not supported, and
 * SaveData does nothing.
 */
using System;
using Retail.DataLayer;

namespace Retail.BusinessLayer
{
    public class BLMemberVendorLedgerDetaii : IBizLayer
    {
        #region IBizLayer 멤버

        public object GetData()
        {
            throw new NotSupportedException();
        }

        public object GetData(string Store_CODE, string Member_CODE, string Start_Date, string End_Date)
        {
            try
            {
                // A new data-layer object is created on each call, so nothing is cached between
                // queries.
                DLMemberVendorLedgerDetail _DLTTT044 = new DLMemberVendorLedgerDetail();
                return _DLTTT044.GetData(Store_CODE, Member_CODE, Start_Date, End_Date);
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
