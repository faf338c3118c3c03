/*
 * Passes company reads and saves straight to DLCompany. SaveData casts to Company, so any other
 * object throws InvalidCastException, and NewItem is not supported.
 */
using Retail.DataLayer.DAL;
using Retail.Object;
using System;

namespace Retail.BusinessLayer
{
    public class BLCompany : IBizLayer
    {
        /// <summary>
        /// Created once in the constructor and shared by every call.
        /// </summary>
        DLCompany dLCompany;

        public BLCompany()
        {
            dLCompany = new DLCompany();
        }

        public object GetData()
        {
            return this.dLCompany.GetData();
        }

        public object NewItem()
        {
            throw new NotImplementedException();
        }

        public void SaveData(object obj)
        {
            try
            {
                Company company = (Company)obj;
                this.dLCompany.SaveData(company);
            }
            catch
            {
                throw;
            }
        }
    }
}
