/*
 * Quote handler for function buttons; its body only passes the main business object to
 * BLPOSFunctionAbstract.
 */
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSFunctionQuote : BLPOSFunctionAbstract
    {
        public BLPOSFunctionQuote(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
