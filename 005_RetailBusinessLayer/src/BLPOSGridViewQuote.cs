/*
 * Quote grid handler; it adds nothing and takes all its behaviour from BLPOSGridViewAbstract.
 */
namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSGridViewQuote : BLPOSGridViewAbstract
    {
        public BLPOSGridViewQuote(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
