/*
 * Item handler for work order documents; it adds nothing to BLPOSItemAbstract beyond passing the
 * main POS object to the base constructor.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using Retail.Util;

    public class BLPOSItemWorkOrder : BLPOSItemAbstract
    {
        #region 构造 析构
        public BLPOSItemWorkOrder(IPOSMainBiz iposmainbiz) : base(iposmainbiz)
        {
        }
        #endregion 构造 析构
    }
}
