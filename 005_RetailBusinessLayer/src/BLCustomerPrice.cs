/*
 * Forwards customer price queries and saves to one DLCustomerPrice created in the constructor.
 * Queries must use the overloads that take store, customer and item values, because the
 * parameterless GetData and NewItem throw NotImplementedException.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using System;
    using System.Collections.Generic;

    public class BLCustomerPrice : IBizLayer
    {
        private DLCustomerPrice m_DLCustomerPrice;

        public BLCustomerPrice()
        {
            try
            {
                this.m_DLCustomerPrice = new DLCustomerPrice();
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            throw new NotImplementedException();
        }

        public object GetData(string Store_CODE, string Customer_CODE, string item_Code)
        {
            try
            {
                // The cast checks that the data layer's result is a List<CustomerPrice> and throws
                // InvalidCastException otherwise; the list is still returned as object.
                return (List<CustomerPrice>)this.m_DLCustomerPrice.GetData(Store_CODE, Customer_CODE, item_Code);
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string Store_CODE, string Customer_CODE, string item_Code, string language)
        {
            try
            {
                return (List<CustomerPrice>)this.m_DLCustomerPrice.GetData(Store_CODE, Customer_CODE, item_Code, language);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same cast as the other queries, but the item argument goes to the data layer's list
        /// query as itemparam.
        /// </summary>
        public object GetDataList(string Store_CODE, string Customer_CODE, string itemparam, string language)
        {
            try
            {
                return (List<CustomerPrice>)this.m_DLCustomerPrice.GetDataList(Store_CODE, Customer_CODE, itemparam, language);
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
                // obj must be a whole List<CustomerPrice>; passing a single CustomerPrice throws
                // InvalidCastException before anything reaches the data layer.
                List<CustomerPrice> customerPriceList = (List<CustomerPrice>)obj;
                this.m_DLCustomerPrice.SaveData(customerPriceList);
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            throw new NotImplementedException();
        }
    }
}
