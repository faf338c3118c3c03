/*
 * Reads and saves a customer's shipping addresses through DLShippingAddress with no cache. Saves
 * take a whole list, and NewItem supplies a new address marked Added for the caller to put in it.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLShippingAddress
    {
        private DLShippingAddress m_DLShippingAddress;

        public BLShippingAddress()
        {
            try
            {
                m_DLShippingAddress = new DLShippingAddress();
            }
            catch { throw; }
        }

        public object GetData(string customercode)
        {
            try
            {
                // The cast throws InvalidCastException if the data layer returns another type.
                return (List<ShippingAddress>)m_DLShippingAddress.GetData(customercode);
            }
            catch { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // as gives null for input that is not a List<ShippingAddress>, and that null goes
                // to the data layer unchanged.
                List<ShippingAddress> customerShippingAddressList = obj as List<ShippingAddress>;

                m_DLShippingAddress.SaveData(customerShippingAddressList);
            }
            catch { throw; }
        }

        public object NewItem()
        {
            try
            {
                ShippingAddress shippingAddress = new ShippingAddress { RowState = E_RowState.Added }; ;

                return shippingAddress;
            }
            catch { throw; }
        }
    }
}
