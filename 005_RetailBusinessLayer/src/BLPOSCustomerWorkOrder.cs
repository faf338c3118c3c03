/*
 * Work-order customer handling that keeps the base operations and overrides only DepositCustomer,
 * passing the current POSH header to the form layer's DepositCustomer instead of throwing the mode
 * error.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;

    /// <summary>
    /// BLPOSCustomerWorkOrder
    /// </summary>
    public class BLPOSCustomerWorkOrder : BLPOSCustomerAbstract
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerWorkOrder(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }

        /// <summary>
        /// 고객 디파짓
        /// </summary>
        protected override void DepositCustomer()
        {
            #region [[고객 디파짓]]
            try
            {
                IPOSMainBiz.IPOSMainFormBiz.DepositCustomer(IPOSMainBiz.IPOSMainHBiz.POSH);
            }
            catch
            {
                throw;
            }
            #endregion
        }
    }
}
