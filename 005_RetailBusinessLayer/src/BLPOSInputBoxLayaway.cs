/*
 * Input box handler for layaway documents: it only passes the main POS object to the base class
 * and inherits all key, scan and hotkey handling.
 */
namespace Retail.BusinessLayer
{
    using DevExpress.XtraEditors;
    using Retail.Object;
    using Retail.Util;
    using Retail.DataLayer;

    public class BLPOSInputBoxLayaway: BLPOSInputBoxAbstract
    {
        #region 构造 析构

        /// <summary>
        /// 从IPOSMainBiz构造
        /// </summary>
        /// <param name="iposmainbiz"></param>
        public BLPOSInputBoxLayaway(IPOSMainBiz iposmainbiz)
            :base(iposmainbiz)
        {
        }
        #endregion 构造 析构
    }
}
