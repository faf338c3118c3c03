/*
 * Work-order handler for function buttons; it adds nothing, so code 100626 does nothing here.
 */
namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSFunctionWorkOrder : BLPOSFunctionAbstract
    {
        public BLPOSFunctionWorkOrder(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
