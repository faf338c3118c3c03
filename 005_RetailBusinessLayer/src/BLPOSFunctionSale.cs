/*
 * Sale handler for function buttons; it only adds the in-store-use flow, which rewrites the
 * current bill's lines and saves the bill.
 */
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件
    /// </summary>
    public class BLPOSFunctionSale : BLPOSFunctionAbstract
    {
        public BLPOSFunctionSale(IPOSMainBiz iposmainbiz)
            : base(iposmainbiz)
        {
        }

        #region  거점재고사용중인 상품 : 前台
        protected override void UsingItemInStore()
        {
            try
            {
                base.UsingItemInStore();

                List<POSD> posdList = IPOSMainBiz.IPOSMainHBiz.POSH.POSDList;
                if (posdList == null || posdList.Count < 1) { return; }

                if (!POSMessageBox.ShowsQuestion("6779", "")) { return; }

                // The snapshot is taken before any line is changed, and it is marked status 5 as a
                // whole.
                IPOSMainBiz.IPOSMainHBiz.POSHOriginal = ObjectUtil.Instance.CopyObject(IPOSMainBiz.IPOSMainHBiz.POSH) as POSH;
                IPOSMainBiz.IPOSMainHBiz.POSHOriginal.Status = "5";

                // For each line: set status 5 and discount 0, set the default price to the current
                // sales price, then select the line and set its sales price to zero through the
                // item object.
                posdList.ForEach(delegate (POSD P)
                {
                    P.Status = "5";
                    P.DiscountAmount = "0";
                    P.DefaultPrice = P.SalesPrice;
                    IPOSMainBiz.IPOSItemBiz.SelectPOSD = P;
                    IPOSMainBiz.IPOSItemBiz.ChangeSalesPrice(decimal.Zero);
                });

                //更改单据为保存打印单
                IPOSMainBiz.IPOSMainHBiz.POSH.IsNoPrint = false;
                //强制和后台交互
                IPOSMainBiz.IPOSMainHBiz.SavePOSH();
            }
            catch { throw; }
        }
        #endregion
    }
}
