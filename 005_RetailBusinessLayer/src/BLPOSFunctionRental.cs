/*
 * Rental handler for function buttons; it adds nothing, so every press follows
 * BLPOSFunctionAbstract.
 */
namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSFunctionRental : BLPOSFunctionAbstract
    {
        public BLPOSFunctionRental(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
