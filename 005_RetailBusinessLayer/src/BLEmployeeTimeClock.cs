/*
 * Fetches employee time clock records through DLEmployeeTimeClock, filtered by start and end date,
 * bill serial number and employee code. Each GetData or SaveData call creates a new data-layer
 * object in the field. SaveData does nothing beyond that, and the parameterless GetData and
 * NewItem return null.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;

    public class BLEmployeeTimeClock : IBizLayer
    {
        /// <summary>
        /// Null until the first GetData or SaveData call; no state carries between calls.
        /// </summary>
        private DLEmployeeTimeClock m_DLEmployeeTimeClock;

        public object GetData(string starthdate, string endhdate, string billSerialNo, string employee_CODE)
        {
            try
            {
                this.m_DLEmployeeTimeClock = new DLEmployeeTimeClock();
                return this.m_DLEmployeeTimeClock.GetData(starthdate, endhdate, billSerialNo, employee_CODE);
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
                this.m_DLEmployeeTimeClock = new DLEmployeeTimeClock();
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
