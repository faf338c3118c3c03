namespace Retail.Device
{
    /// <summary>A piece of a receipt line for IThermalPrinter.Add: text, a barcode or an image.</summary>
    public class ThermalPrinterObject
    {
        public enum LineType
        {
            /// <summary>NormalString as it is (text with the printer's commands).</summary>
            Normal,
            /// <summary>NormalString as a barcode of BarcodeType, Height dots high, its text at Position.</summary>
            BarCode,
            /// <summary>NormalString (the alignment command), then the image file ImageString.</summary>
            Image,
            /// <summary>NormalString (the alignment command), then ImageString (the logo command).</summary>
            NVImage
        }

        public enum LineAlign
        {
            Left,
            Center,
            Right
        }

        /// <summary>Where a barcode's text is printed.</summary>
        public enum LinePosition
        {
            NoShow,
            Above,
            Below
        }

        public LineType Type { get; set; }
        public string NormalString { get; set; }
        public string ImageString { get; set; }
        public string BarcodeType { get; set; }
        public int Height { get; set; }
        public LineAlign Align { get; set; }
        public LinePosition Position { get; set; }
    }
}
