/*
 * Rental customer handling that keeps every base operation and overrides only RentalCustomerInfo,
 * so the rental customer button calls the form layer's RentalCustomerInfo instead of ending in the
 * base class's mode error.
 */
namespace Retail.BusinessLayer
{
    using Retail.Object;

    /// <summary>
    /// BLPOSCustomerRental
    /// </summary>
    public class BLPOSCustomerRental : BLPOSCustomerAbstract
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public BLPOSCustomerRental(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }

        #region [[가상메소드]]

        /// <summary>
        /// 렌탈 고객 이메일 전송.
        /// </summary>
        protected override void RentalCustomerInfo()
        {
            #region [[렌탈 고객 이메일 전송]]
            try
            {
                this.IPOSMainBiz.IPOSMainFormBiz.RentalCustomerInfo();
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
