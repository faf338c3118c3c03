/*
 * Layaway handler for function buttons; it adds nothing and uses all the behaviour of
 * BLPOSFunctionAbstract.
 */
namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSFunctionLayaway : BLPOSFunctionAbstract
    {
        public BLPOSFunctionLayaway(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
