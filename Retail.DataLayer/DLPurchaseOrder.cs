using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>Purchase orders (PB_PurchaseOrder) with their terms (PB_PurchaseOrderExtend) and lines (PB_PurchaseOrderDetail).</summary>
    public class DLPurchaseOrder : DLBase<PurchaseOrder>
    {
        /// <summary>The order of a store, date and number with its terms and lines; null when none is stored.</summary>
        public PurchaseOrder GetData(string storeCode, string hdate, string hno)
        {
            CommandParameter cm = NewCommand("sp_PB_PurchaseOrder_Get", "@Store_CODE", storeCode, "@HDATE", hdate, "@HNO", hno);
            DataSet ds = GetDataSetProc(ref cm);
            List<PurchaseOrder> list = FillData(ds.Tables.Count > 0 ? ds.Tables[0] : null);
            if (list.Count == 0)
            {
                return null;
            }
            List<PurchaseOrderExtend> extend = FillList<PurchaseOrderExtend>(ds.Tables.Count > 1 ? ds.Tables[1] : null);
            if (extend.Count > 0) list[0].PurchaseOrderExtend = extend[0];
            list[0].PurchaseOrderDetailList = FillList<PurchaseOrderDetail>(ds.Tables.Count > 2 ? ds.Tables[2] : null);
            return list[0];
        }

        /// <summary>The command setting the state of an order alone.</summary>
        public CommandParameter sp_PurchaseOrder_StatusUpdate(PurchaseOrder purchaseOrder)
        {
            return NewCommand("sp_PB_PurchaseOrder_StatusUpdate", "@Store_CODE", purchaseOrder.Store_CODE, "@HDATE", purchaseOrder.HDATE,
                "@HNO", purchaseOrder.HNO, "@Status", purchaseOrder.Status);
        }
    }

    /// <summary>Quotations taken as purchase orders (PB_QuotationPurchaseOrder).</summary>
    public class DLQuotationPurchaseOrder : DLBase<QuotationPurchaseOrder>
    {
        /// <summary>The command setting the state of a quotation order alone.</summary>
        public CommandParameter sp_PurchaseOrder_StatusUpdate(QuotationPurchaseOrder quotationPurchaseOrder)
        {
            return NewCommand("sp_PB_QuotationPurchaseOrder_StatusUpdate", "@Store_CODE", quotationPurchaseOrder.Store_CODE, "@HDATE", quotationPurchaseOrder.HDATE,
                "@HNO", quotationPurchaseOrder.HNO, "@Status", quotationPurchaseOrder.Status);
        }
    }
}
