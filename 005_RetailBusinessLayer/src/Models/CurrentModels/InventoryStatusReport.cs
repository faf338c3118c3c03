/*
 * Holds inventory report data: a submission with a short item-and-quantity list and a fuller list
 * that adds category, unit and memo.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class InventoryStatusReport
    {
        public class InventoryStatusReportSubmission
        {
            public List<InventoryItemBasic> InventoryItemBasicList { get; set; }
            public List<InventoryItemDetails> InventoryItemDetailsList { get; set; }
        }

        public class InventoryItemBasic
        {
            public string Item { get; set; }
            /// <summary>
            /// Quantity is decimal, so fractional stock amounts such as 2.5 are kept exactly; the
            /// unit is named only in the detail row.
            /// </summary>
            public decimal Quantity { get; set; }
        }

        public class InventoryItemDetails
        {
            public string Category { get; set; }
            public string Item { get; set; }
            public decimal Quantity { get; set; }
            public string Unit { get; set; }
            public string Memo { get; set; }
        }
    }
}
