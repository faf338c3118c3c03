using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>What customers have left to spend and owe (PB_CustomerSaleTotal).</summary>
    public class DLCustomerSaleTotal : DLBase<CustomerSaleTotal>
    {
        public DLCustomerSaleTotal()
        {
        }

        public DLCustomerSaleTotal(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The totals of a customer; null when the customer has none.</summary>
        public ISVOB GetData(string customer_CODE)
        {
            CommandParameter cm = new CommandParameter("sp_PB_CustomerSaleTotal_Get");
            cm.AddParameter("@Customer_CODE", customer_CODE);
            List<CustomerSaleTotal> list = GetList(cm);
            return list.Count > 0 ? list[0] : null;
        }
    }
}
