/*
 * Item handler for rental documents. Item actions, rental item checks and deletions are refused
 * while the current document has status "2". Every rented item other than a gift card must belong
 * to a rental section, and it receives the document's due date and its own rental type.
 */
namespace Retail.BusinessLayer
{
    using System;
    using System.Windows.Forms;
    using Retail.Util;
    using Retail.Object;

    public class BLPOSItemRental : BLPOSItemAbstract
    {
        #region 构造 析构

        /// <summary>
        /// IPOSItem
        /// </summary>
        /// <param name="iposmainbiz"></param>
        public BLPOSItemRental(IPOSMainBiz iposmainbiz) : base(iposmainbiz)
        {
        }
        #endregion 构造 析构

        #region Action处理
        /// <summary>
        /// 商品类单据操作
        /// </summary>
        /// <param name="posbutton"></param>
        public override void Action(POSButton posbutton)
        {
            try
            {
                // The status check runs first, so none of the base action runs on a blocked
                // document.
                this.CheckRentalReturn();

                base.Action(posbutton);
            }
            catch
            {
                throw;
            }
        }
        #endregion Action处理

        #region 子程序

        /// <summary>
        /// 检查需要租赁的物品是否满足条件
        /// </summary>
        /// <param name="posd"></param>
        protected override void CheckRentalItem(POSD posd)
        {
            try
            {
                // Gift card lines skip all rental checks, including the status check.
                if(posd.ItemKind == POSD.E_ItemKind.Giftcard)
                {
                    return;
                }
                this.CheckRentalReturn();

                // An item whose rental section is "0" is rejected with message 6272.
                if(posd.Item.RentalSection.Equals("0"))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("6272"));
                }
                // The return date is taken from the document's sale due date.
                posd.Rental.ReturnDate = this.IPOSMainBiz.IPOSMainHBiz.POSH.SaleDueDate;
                posd.Rental.RentalType = posd.Item.RentalType;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除POSD
        /// </summary>
        protected override void DeleteItem()
        {
            try
            {
                // Deletion is refused on a blocked document before the base removes anything.
                this.CheckRentalReturn();

                base.DeleteItem();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查单据是否为还物品单据
        /// </summary>
        private void CheckRentalReturn()
        {
            try
            {
                // Status "2" raises message 6375 and then throws an exception with an empty
                // message, which aborts the calling operation.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.Status == "2")
                {
                    this.IPOSMainBiz.IPOSMessageBiz.RaiseMessage(LoginLanguage.Instance.GetValue("6375"));
                    throw new JalvaNiaException("");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion 子程序
    }
}
