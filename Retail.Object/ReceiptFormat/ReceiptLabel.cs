namespace Retail.Object
{
    /// <summary>
    /// One label of a receipt layout: a piece of text, a line, a barcode or an image at a place of
    /// the page. Positions and sizes are in layout units (pixels of the layout designer).
    /// </summary>
    public class ReceiptLabel
    {
        public ReceiptFormat.LabelType LabelType { get; set; }

        /// <summary>Page, then line group (a printed line of the text layout), then Top, then Left order the labels.</summary>
        public int PageNumber { get; set; }
        public int GroupIndex { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>The label's text (for data labels the value filled in; for barcodes the code; for file images the path).</summary>
        public string Text { get; set; }
        /// <summary>Text printed before and after the value of a ParamsText/Data label.</summary>
        public string FirstText { get; set; }
        public string LastText { get; set; }

        public ReceiptFormat.LabelHAlign HAlign { get; set; }
        public ReceiptFormat.CommandFontType ComFontType { get; set; }
        public float FontSize { get; set; } = 10f;
        public bool IsBold { get; set; }
        public bool IsUnderline { get; set; }
        public bool IsReverse { get; set; }

        public ReceiptFormat.LineType LineType { get; set; }

        /// <summary>Barcode symbology by name (CODE128, EAN13, ...).</summary>
        public string BarcodeType { get; set; }
        public ReceiptFormat.CodePosition CodePostion { get; set; }

        public ReceiptFormat.ImageType ImageType { get; set; }
        public byte[] ImageBytes { get; set; }
        public int NVImageIndex { get; set; }

        /// <summary>The paper is cut here (text layout).</summary>
        public bool CutLine { get; set; }

        /// <summary>Left and Width are printer points already, not layout units to scale.</summary>
        public bool DontConvertPointsToNative { get; set; }

        /// <summary>Repeated at the top / bottom of every page when the printer pages.</summary>
        public bool IsHeaderElement { get; set; }
        public bool IsFooterElement { get; set; }
    }
}
