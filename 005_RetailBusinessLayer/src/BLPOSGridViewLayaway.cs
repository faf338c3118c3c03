/*
 * Layaway grid handler; it adds nothing and takes all its row and sort behaviour from
 * BLPOSGridViewAbstract.
 */
namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSGridViewLayaway : BLPOSGridViewAbstract
    {
        public BLPOSGridViewLayaway(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }
    }
}
