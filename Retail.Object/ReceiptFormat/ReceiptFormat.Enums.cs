namespace Retail.Object
{
    /// <summary>
    /// The kinds of a receipt layout's labels; the printing code names them
    /// Retail.Object.ReceiptFormat.X.
    /// </summary>
    public partial class ReceiptFormat
    {
        /// <summary>
        /// What a label prints. NormalText, ParamsText, ExpressionText, BarCode and ImageText are
        /// the text-command layout's kinds; ConstantText, Data, Line, Barcode and Image the graphics layout's.
        /// </summary>
        public enum LabelType
        {
            NormalText,
            ParamsText,
            ExpressionText,
            BarCode,
            ImageText,
            ConstantText,
            Data,
            Line,
            Barcode,
            Image
        }

        /// <summary>How a line label is drawn.</summary>
        public enum LineType
        {
            Solid,
            Dot,
            DoubleBold
        }

        /// <summary>Where an image label's picture comes from.</summary>
        public enum ImageType
        {
            /// <summary>The signed-in store's logo.</summary>
            Preview,
            /// <summary>The label's own bytes (ImageBytes).</summary>
            ImageData,
            /// <summary>A logo kept in the printer's memory (NVImageIndex); else Text is an image file.</summary>
            NVImageText
        }

        public enum LabelHAlign
        {
            Left,
            Center,
            Right
        }

        /// <summary>Where a barcode's text stands: None hides it.</summary>
        public enum CodePosition
        {
            None,
            Above,
            Below,
            Top,
            Bottom
        }

        /// <summary>The printer font size a text label prints in.</summary>
        public enum CommandFontType
        {
            Normal,
            DoubleHigh,
            DoubleWide,
            DoubleWideHigh
        }
    }
}
