/*
 * Layaway customer handling that inherits every base customer operation and replaces only the
 * deposit action, which hands the current POSH header to the form layer's DepositCustomer instead
 * of throwing the mode error.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;

    /// <summary>
    /// BLPOSCustomerLayaway
    /// </summary>
    public class BLPOSCustomerLayaway : BLPOSCustomerAbstract
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerLayaway(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }

        #region [[가상 메소드]]
        /// <summary>
        /// 고객 디파짓
        /// </summary>
        protected override void DepositCustomer()
        {
            #region [[고객 디파짓]]
            try
            {
                this.IPOSMainBiz.IPOSMainFormBiz.DepositCustomer(this.IPOSMainBiz.IPOSMainHBiz.POSH);
            }
            catch
            {
                throw;
            }
            #endregion
        }
        #endregion
    }
}
