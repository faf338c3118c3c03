using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>A receipt layout filled with a bill's values, ready to print.</summary>
    public class ReceiptLabelLayout
    {
        public List<ReceiptLabel> ReceiptLabelList { get; set; } = new List<ReceiptLabel>();

        /// <summary>Width of one printed column in layout units (text layout).</summary>
        public int PixelOfOneColumn { get; set; } = 12;

        /// <summary>Width of the whole layout in layout units (graphics layout).</summary>
        public int WidthLayout { get; set; }
    }
}
