/*
 * Converts stored image bytes into bitmaps and renders barcode images through ZXing.Net, all
 * reached through one shared instance. The barcode method maps the type's name to a ZXing format
 * and measures the optional label. The bars are drawn into the remaining height of a canvas of the
 * requested size and aligned across it. The label is written above or below, and rotation comes
 * last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

namespace Retail.Util
{
    /// <summary>Images kept as bytes (store logo, receipt label images) and barcode images for receipts.</summary>
    public class BitMapUtil
    {
        private static readonly BitMapUtil instance = new BitMapUtil();
        public static BitMapUtil Instance { get { return instance; } }

        /// <summary>The image the bytes hold; null for null or empty bytes.</summary>
        public Image ByteArrayToImage(byte[] data)
        {
            // Null or empty bytes give null instead of an exception.
            if (data == null || data.Length == 0) return null;
            using (var ms = new MemoryStream(data))
            using (var img = Image.FromStream(ms))
            {
                // The image is copied because one loaded from a stream needs that stream to stay
                // open, and the copy outlives the disposed stream.
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// A width x height barcode image of the text. type, alignment and labelPosition are the
        /// receipt code's barcode enums (TYPE, AlignmentPositions, LabelPositions), read by their
        /// names (CODE128, EAN13, UPCA, CODE39, ...; LEFT, CENTER, RIGHT; TOP..., BOTTOM...).
        /// The bars are drawn by ZXing.Net; with includeLabel the text stands above or below them.
        /// </summary>
        public Image GetBarcodeLibImage<TType, TAlign, TLabel>(TType type, string text, TAlign alignment, TLabel labelPosition,
            RotateFlipType rotateFlip, Color foreColor, Color backColor, int width, int height, bool includeLabel)
        {
            // A size of zero or less throws before anything is drawn.
            if (width <= 0 || height <= 0) throw new ArgumentException("The barcode needs a size.");
            // ToFormat throws NotSupportedException for a type name it does not know.
            BarcodeFormat format = ToFormat(type.ToString());
            string align = alignment.ToString().ToUpperInvariant();
            // Only a position whose name starts with TOP puts the label above the bars; any other
            // position puts it below.
            bool labelOnTop = labelPosition.ToString().ToUpperInvariant().StartsWith("TOP");

            var image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, Math.Min(10f, height / 5f)), GraphicsUnit.Pixel))
            {
                g.Clear(backColor);
                int labelHeight = includeLabel ? (int)Math.Ceiling(g.MeasureString(text, font).Height) : 0;
                // The bars get the height the label leaves, and never less than 1: a height of 40
                // with a 10-pixel label leaves 30.
                int barsHeight = Math.Max(1, height - labelHeight);

                var writer = new BarcodeWriter
                {
                    Format = format,
                    Options = new EncodingOptions { Height = barsHeight, Width = 1, PureBarcode = true, Margin = 0 },
                    Renderer = new BitmapRenderer { Foreground = foreColor, Background = backColor },
                };
                using (Bitmap bars = writer.Write(text))
                {
                    int barsWidth = Math.Min(bars.Width, width);
                    // For LEFT x is 0, for RIGHT it is width minus the bars' width, and otherwise
                    // the bars are centred: a canvas 200 wide with bars 150 wide gives x = 25.
                    int x = align.StartsWith("LEFT") ? 0 : align.StartsWith("RIGHT") ? width - barsWidth : (width - barsWidth) / 2;
                    int y = includeLabel && labelOnTop ? labelHeight : 0;
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    // Bars wider than the canvas are scaled down into the canvas width rather than
                    // cut off. Nearest-neighbour drawing keeps their edges sharp.
                    g.DrawImage(bars, new Rectangle(x, y, barsWidth, barsHeight));
                    if (includeLabel)
                    {
                        using (var brush = new SolidBrush(foreColor))
                        using (var sf = new StringFormat { Alignment = StringAlignment.Center })
                        {
                            // The label is centred over the span of the bars, not over the whole
                            // canvas.
                            g.DrawString(text, font, brush, new RectangleF(x, labelOnTop ? 0 : barsHeight, barsWidth, labelHeight), sf);
                        }
                    }
                }
            }
            // Rotating after drawing means a quarter turn gives back an image that is height wide
            // and width high.
            if (rotateFlip != RotateFlipType.RotateNoneFlipNone) image.RotateFlip(rotateFlip);
            return image;
        }

        private static BarcodeFormat ToFormat(string typeName)
        {
            // Upper-casing and removing "_" and "-" lets "Code_128" match as CODE128. The prefix
            // tests also accept variants such as CODE128A.
            string n = typeName.ToUpperInvariant().Replace("_", "").Replace("-", "");
            if (n.StartsWith("CODE128") || n == "UCC128" || n == "ISBT128") return BarcodeFormat.CODE_128;
            if (n.StartsWith("CODE39") || n == "LOGMARS") return BarcodeFormat.CODE_39;
            if (n.StartsWith("CODE93")) return BarcodeFormat.CODE_93;
            if (n == "EAN13" || n == "JAN13" || n == "ISBN" || n == "BOOKLAND") return BarcodeFormat.EAN_13;
            if (n == "EAN8") return BarcodeFormat.EAN_8;
            if (n == "UPCA") return BarcodeFormat.UPC_A;
            if (n == "UPCE") return BarcodeFormat.UPC_E;
            if (n.StartsWith("ITF") || n.StartsWith("INTERLEAVED2OF5")) return BarcodeFormat.ITF;
            if (n == "CODABAR") return BarcodeFormat.CODABAR;
            if (n.StartsWith("MSI")) return BarcodeFormat.MSI;
            if (n == "PLESSEY") return BarcodeFormat.PLESSEY;
            throw new NotSupportedException("Barcode type " + typeName + " is not supported.");
        }
    }
}
