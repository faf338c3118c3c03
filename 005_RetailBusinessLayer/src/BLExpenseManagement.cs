/*
 * Reads expense data for a period given as a yyyymm string and saves it through DLExpense,
 * creating a new data-layer object on each call. SaveData passes obj on untyped, so checking its
 * type is left to the data layer. The parameterless GetData and NewItem return null.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;

    public class BLExpenseManagement : IBizLayer
    {
        private DLExpense m_DLExpense;

        public object GetData(string yyyymm)
        {
            try
            {
                this.m_DLExpense = new DLExpense();
                return this.m_DLExpense.GetData(yyyymm);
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
            try
            {
                this.m_DLExpense = new DLExpense();
                this.m_DLExpense.SaveData(obj);
            }
            catch
            {
                throw;
            }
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
