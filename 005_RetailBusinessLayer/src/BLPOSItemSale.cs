/*
 * Item handler for sale documents. It sells or recharges gift cards by loading the gift access
 * layer, getting a voucher entry from the main form and adding it to the document as a line. It
 * also raises message codes when the quantity of gift card or non-sale lines, or the amount of
 * non-sale lines, is changed, before deferring to the base checks.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using Retail.Util;

    public class BLPOSItemSale : BLPOSItemAbstract
    {
        #region 构造 析构
        public BLPOSItemSale(IPOSMainBiz iposmainbiz) : base(iposmainbiz)
        {
        }
        #endregion 构造 析构

        #region 子程序
        #region 礼券
        /// <summary>
        /// 发行礼券
        /// </summary>
        protected override void IssueGift()
        {
            try
            {
                //判断礼券实例是否已加载，未加载优先加载
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Gift);

                // The gift access layer is requested before the form is used. IssueGiftcardToPOSH
                // rejects a null entry by throwing.
                IssueGiftcardToPOSH(this.IPOSMainBiz.IPOSMainFormBiz.IssueGiftCard());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 充值礼券
        /// </summary>
        protected override void RechargeGift()
        {
            try
            {
                //判断礼券实例是否已加载，未加载优先加载
                LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Gift);
                // Recharge follows the same path as issue, so a recharged card is also added as a
                // new line.
                IssueGiftcardToPOSH(this.IPOSMainBiz.IPOSMainFormBiz.RechargeGiftCard());
            }
            catch
            {
                throw;
            }
        }
        #endregion 礼券

        /// <summary>
        /// 是否允许改变数量
        /// </summary>
        /// <returns></returns>
        protected override bool IsAllowQuantityChange()
        {
            try
            {
                // Item type "I0101" is the gift card type; message 4632 is raised when its
                // quantity is changed.
                if(this.SelectPOSD.ItemType == "I0101")
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4632", true);//礼券出售不允许修改数量
                }
                if(SelectPOSD.ItemKind == POSD.E_ItemKind.NonSale)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4633", true);//非销售物品不允许修改数量
                }

                // The base check runs after any message raised above, and its result is returned.
                return base.IsAllowQuantityChange();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 是否允许改变金额
        /// </summary>
        /// <returns></returns>
        protected override bool IsAllowAmountChange()
        {
            try
            {
                // Message 4635 is raised for non-sale lines, then the base check decides.
                if(SelectPOSD.ItemKind == POSD.E_ItemKind.NonSale)
                {
                    IPOSMainBiz.IPOSMessageBiz.RaiseMessageCode("4635", true);
                }
                return base.IsAllowAmountChange();
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Public so that other callers can add an already-built voucher entry as a line.
        /// </summary>
        public void IssueGiftcardToPOSH(VoucherEntry voucherentry)
        {
            try
            {
                // A null entry throws an exception with an empty message.
                if (voucherentry == null)
                {
                    throw new JalvaNiaException("");
                }
                POSD tr = new DLPOSD().MakePOSDByVoucherEntry(voucherentry);
                tr.VoucherEntry = voucherentry;

                // The entry is added to the document's voucher list before the line.
                // CheckIssuingGiftCard in the input box searches this list to avoid adding the
                // same card twice.
                this.IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Add(voucherentry);
                this.AddPOSD(tr, false);

                // SNO is read only after AddPOSD has run, which links the entry to its line.
                voucherentry.SerialNo = ConvertUtil.Instance.ToString(tr.SNO);
            }
            catch
            {
                throw;
            }
        }

        #endregion 子程序
    }
}
