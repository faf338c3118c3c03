/*
 * Holds top-selling item data: a name-and-total list, and a detail list that adds quantity and a
 * percentage.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class TopSalesItem
    {
        public class TopSalesItemSubmission
        {
            public List<Items> Items { get; set; }
            public List<ItemSalesDetails> ItemSalesDetails { get; set; }
        }
        public class Items
        {
            public string Name { get; set; }
            public decimal TotalAmount { get; set; }
        }
        public class ItemSalesDetails
        {
            public string Name { get; set; }
            public decimal Quantity { get; set; }
            public decimal TotalAmount { get; set; }
            /// <summary>
            /// Percentage is a plain settable decimal; the type fixes no scale, so 25 percent could
            /// be held as 25 or 0.25 depending on the producer.
            /// </summary>
            public decimal Percentage { get; set; }
        }
    }
}
