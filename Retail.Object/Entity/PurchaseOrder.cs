using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_PurchaseOrder: an order of goods from a vendor, received into goods receipts.</summary>
    public class PurchaseOrder : EntityBase
    {
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Customer_CODE { get; set; }
        /// <summary>"P" + store code + order date + order number.</summary>
        public string PONumber { get; set; }
        /// <summary>"A"/"P" while goods are still to come, "C" closed.</summary>
        public string Status { get; set; }

        public PurchaseOrderExtend PurchaseOrderExtend { get; set; } = new PurchaseOrderExtend();
        public List<PurchaseOrderDetail> PurchaseOrderDetailList { get; set; } = new List<PurchaseOrderDetail>();
    }

    /// <summary>PB_PurchaseOrderExtend: the further terms of a purchase order.</summary>
    public class PurchaseOrderExtend : EntityBase
    {
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
    }

    /// <summary>PB_PurchaseOrderDetail: an item ordered, how many and how many were received.</summary>
    public class PurchaseOrderDetail : EntityBase
    {
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string INO { get; set; }
        public string Item_CODE { get; set; }
        public string ItemType { get; set; }
        public string OrderQuantity { get; set; }
        public string InQty { get; set; }
    }

    /// <summary>PB_QuotationPurchaseOrder: a vendor's quotation taken as an order.</summary>
    public class QuotationPurchaseOrder : EntityBase
    {
        public string Store_CODE { get; set; }
        public string HDATE { get; set; }
        public string HNO { get; set; }
        public string Status { get; set; }
    }
}
