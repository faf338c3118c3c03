/*
 * Draws a receipt layout's labels onto GDI+ print pages, serving as the handler behind a print
 * document's begin-print and print-page events. The constructor sorts the layout's labels once and
 * records their tops, and begin-print resets paging from those records. With multi-paging on, each
 * print-page call draws the header labels, then the body labels from dataIndex on, then the footer
 * labels, passing each label by type to a drawing helper. Every helper places its label through
 * CalcReceiptLabelRect, which converts layout units to device units, sets currentY and, near the
 * page bottom, throws NeedAnotherPageException. On a page break the remaining body labels are
 * shifted up and another page is requested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using BarcodeLib;
using Retail.Object;
using Retail.Util;
using LabelType = Retail.Object.ReceiptFormat.LabelType;
using LineType = Retail.Object.ReceiptFormat.LineType;
using ImageType = Retail.Object.ReceiptFormat.ImageType;
using LabelHAlign = Retail.Object.ReceiptFormat.LabelHAlign;
using CodePosition = Retail.Object.ReceiptFormat.CodePosition;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Prints a receipt label layout
    /// </summary>
    internal class BLReceiptFormatDataDocumentPrintWriter : Device.IDocumentPrinterGDIWriter
    {
        /// <summary>
        /// The drawn font's point size is a label's FontSize times this, so a FontSize of 10 gives
        /// 6 points.
        /// </summary>
        private const float FONT_SIZE_SCALE = 0.6f;
        /// <summary>
        /// A left-aligned label must overlap the previous label's right edge by more than this many
        /// device units before CorrectNativeLeftIfNeeded moves it.
        /// </summary>
        private const float MIN_DIFF_LABEL_LEFTPOSITION = 1f;
        /// <summary>
        /// Space kept free at the page bottom: a page breaks once currentY plus this exceeds
        /// Height.
        /// </summary>
        private const float PAGE_BREAK_BEFORE_HIGHT = 50f;
        /// <summary>
        /// Together with the 25 added in GoToNextPage, this sets where the first body label of a
        /// new page lands.
        /// </summary>
        private const int PAGE_BREAK_NEXT_PAGE_MARGIN = 30;
        /// <summary>
        /// The layout's labels sorted by page, group, top and left; this is the drawing order, and
        /// paging changes these labels' Top values in place.
        /// </summary>
        private List<ReceiptLabel> m_Data;
        private Brush m_DefaultBrush = Brushes.Black;
        private ReceiptLabelLayout m_receiptlayout;
        /// <summary>
        /// One-based page number; from page two on, non-header labels are moved down by the last
        /// header label's Top.
        /// </summary>
        private int _currentPage = 1;

        public PrintPageEventHandler PrintPageEventHandler { get; private set; }

        /// <summary>
        /// Printable height in the units of label tops, compared with currentY to decide page
        /// breaks; the caller sets it.
        /// </summary>
        public float Height { get; set; }
        public float Width { get; set; }
        /// <summary>
        /// When false, every label is drawn on one page and no page-break test is made.
        /// </summary>
        public bool IsSupportMultiPaging { get; set; }
        /// <summary>
        /// The last label placed and its rectangle, used to push a following overlapping label to
        /// the right.
        /// </summary>
        private KeyValuePair<ReceiptLabel, RectangleF> previousLabel;
        private int maxNativeBotton;
        /// <summary>
        /// Current Y position for next receipt data row.
        /// </summary>
        private float currentY;
        public PrintEventHandler BeginPrintEventHandler { get; set; }
        /// <summary>
        /// Number of body labels drawn so far across pages; it indexes the body-label list in
        /// OnPrinting.
        /// </summary>
        private int dataIndex = 0;
        /// <summary>Each label's Top as the layout gives it, put back when a print begins.</summary>
        private Dictionary<ReceiptLabel, int> m_LayoutTops;

        /// <summary>
        /// Wires both event handlers to this instance and sorts the layout's labels once, so labels
        /// added to the layout afterwards are not printed.
        /// </summary>
        public BLReceiptFormatDataDocumentPrintWriter(ReceiptLabelLayout receiptlayout)
        {
            this.m_receiptlayout = receiptlayout;
            this.PrintPageEventHandler = this.OnPrinting;
            this.BeginPrintEventHandler = this.OnPrintingBegin;
            this.InitData();
        }

        /// <summary>
        /// Resets paging state and the labels' positions so a reprint starts again at the first
        /// body label and page one, as the layout places them.
        /// </summary>
        private void OnPrintingBegin(object sender, PrintEventArgs e)
        {
            dataIndex = 0;
            _currentPage = 1;
            // m_LayoutTops holds an entry for every label in m_Data, so this lookup always finds
            // its key.
            m_Data.ForEach(x => x.Top = m_LayoutTops[x]);
        }

        private void InitData()
        {
            // The sort fixes the drawing order: within a page and group, labels run top to bottom,
            // then left to right.
            this.m_Data = m_receiptlayout.ReceiptLabelList.OrderBy(receiptLabelList => receiptLabelList.PageNumber)
                                                          .ThenBy(receiptLabelList => receiptLabelList.GroupIndex)
                                                          .ThenBy(receiptLabelList => receiptLabelList.Top)
                                                          .ThenBy(receiptLabelList => receiptLabelList.Left).ToList();
            // Captured after sorting and before any page shifts, so these are the layout's own
            // positions.
            m_LayoutTops = m_Data.ToDictionary(x => x, x => x.Top);
            // With more than 12 labels, the first 13 in sorted order (indices 0 through 12) are
            // marked as header and repeat on every page when multi-paging; 12 or fewer labels get
            // no header marking here.
            if (m_Data.Count > 12)
            {
                for (int i = 0; i <= 12; i++)
                {
                    m_Data[i].IsHeaderElement = true;
                }
            }
            dataIndex = 0;
        }

        /// <summary>
        /// Draws one page, requests another through GoToNextPage while body labels remain, and
        /// leaves dataIndex where the next page must resume.
        /// </summary>
        private void OnPrinting(object sender, PrintPageEventArgs e)
        {
            // The body labels, neither header nor footer, in order; dataIndex counts in this list.
            List<ReceiptLabel> bodyLabels = m_Data.Where(m => !m.IsHeaderElement && !m.IsFooterElement).ToList();
            try
            {
                // currentY restarts at the page top; each drawn label then sets it to its own
                // bottom.
                currentY = 0;

                IEnumerable<ReceiptLabel> receiptLabels;
                if (IsSupportMultiPaging)
                {
                    // Footers follow the body labels, so they are reached only once the page-break
                    // check lets the loop run past the last remaining body label.
                    receiptLabels = m_Data.Where(x => x.IsHeaderElement)
                        .Concat(bodyLabels.Skip(dataIndex))
                        .Concat(m_Data.Where(x => x.IsFooterElement));
                }
                else
                {
                    receiptLabels = m_Data;
                }

                // The last header label in sorted order; from page two on, its Top becomes the
                // downward shift for body and footer labels, placing them below the headers.
                var currentPageFirstElement = m_Data.Where(x => x.IsHeaderElement).LastOrDefault();
                var shiftTopElement = 0;
                if (_currentPage > 1)
                {
                    shiftTopElement = currentPageFirstElement != null ? currentPageFirstElement.Top : 0;
                }

                foreach (ReceiptLabel receiptLabel in receiptLabels)
                {
                    // The shift is undone once the label is drawn, so a label drawn on more than
                    // one page is shifted once on each.
                    int top = receiptLabel.Top;
                    try
                    {
                        // Headers keep their own tops on every page; only body and footer labels
                        // are shifted.
                        if (!receiptLabel.IsHeaderElement)
                        {
                            receiptLabel.Top += shiftTopElement;
                        }
                        switch (receiptLabel.LabelType)
                        {
                            case LabelType.ConstantText:
                            case LabelType.Data:
                                HandleStringLabel(e.Graphics, receiptLabel);
                                break;
                            case LabelType.Line:
                                HandleLineLabel(e.Graphics, receiptLabel);
                                break;
                            case LabelType.Barcode:
                                HandleBarcodeLabel(e.Graphics, receiptLabel);
                                break;
                            case LabelType.Image:
                                HandleImageLabel(e.Graphics, receiptLabel);
                                break;
                        }
                        // Restored before the page check so that GoToNextPage works from unshifted
                        // tops.
                        receiptLabel.Top = top;

                        if (!receiptLabel.IsHeaderElement && !receiptLabel.IsFooterElement)
                        {
                            // Counted only after a successful draw; a label whose placement throws
                            // NeedAnotherPageException is not counted, so it is the first body
                            // label on the next page.
                            dataIndex++;
                        }

                        if (IsSupportMultiPaging)
                        {
                            // Breaks after a drawn label once the bottom margin is reached, but
                            // only while body labels remain; otherwise the loop continues to the
                            // footers.
                            if (currentY + PAGE_BREAK_BEFORE_HIGHT > Height && (bodyLabels.Count > dataIndex))
                            {
                                GoToNextPage();
                                break;
                            }
                        }
                    }
                    catch (NeedAnotherPageException)
                    {
                        // Thrown by CalcReceiptLabelRect before anything is drawn, so the label is
                        // restored and left for the next page.
                        receiptLabel.Top = top;
                        GoToNextPage();
                        break;
                    }
                }
            }
            catch
            {
            }

            //Go to ther next page
            void GoToNextPage()
            {
                //loop labels after page break
                var nextElementTop = (bodyLabels[dataIndex].Top - PAGE_BREAK_NEXT_PAGE_MARGIN) + Convert.ToInt32(25);
                // Shifts every remaining body label up so the next one starts near the top of the
                // new page. Example: a label at Top 900 gives 900 - 30 + 25 = 895, so it lands at
                // Top 5. This mutates the shared labels; begin-print puts them back.
                bodyLabels.Skip(dataIndex).ToList().ForEach(x =>
                {
                    x.Top -= nextElementTop;
                });

                // Only while body labels remain is another page requested and the page number
                // advanced; OnPrinting then runs again for that page.
                if (bodyLabels.Count > dataIndex)
                {
                    e.HasMorePages = true;
                    _currentPage++;
                }
            }
        }

        #region Handle Label

        /// <summary>
        /// Draws a horizontal line half a character height of "=" or "-" below the label's top,
        /// measured in the label's own font.
        /// </summary>
        private void HandleLineLabel(Graphics graphics, ReceiptLabel receiptLabel)
        {
            // Take height of a respective character as default value point to adjust the RectangleF
            var determineHeight = 0;
            if (receiptLabel.LineType == LineType.DoubleBold)
            {
                // Using double "=" to begin with above
                determineHeight = (int)graphics.MeasureString("=", CreateFont(receiptLabel)).Height / 2;
            }
            else
            {
                // Dash and dot type come begin with "-" 
                determineHeight = (int)graphics.MeasureString("-", CreateFont(receiptLabel)).Height / 2;
            }

            // calculate rectangle for each label and redraw label begin with default value 
            RectangleF rect = CalcReceiptLabelRect(null, receiptLabel, graphics);
            rect = new RectangleF(rect.X, rect.Y + determineHeight, rect.Width, rect.Height + determineHeight);

            // One device unit wide, drawn with the default black brush.
            Pen pen = new Pen(m_DefaultBrush, 1);
            switch (receiptLabel.LineType)
            {
                case LineType.Solid:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
                    break;
                case LineType.Dot:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Top);
                    break;
                case LineType.DoubleBold:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    pen.DashPattern = new[] { 6f, 2f };
                    var line1 = new RectangleF(rect.X, rect.Y - 2, rect.Width, rect.Height);
                    graphics.DrawLine(pen, line1.Left, line1.Top, line1.Right, line1.Top);
                    var line2 = new RectangleF(rect.X, rect.Y + 2, rect.Width, rect.Height);
                    graphics.DrawLine(pen, line2.Left, line2.Top, line2.Right, line2.Top);
                    break;
            }
        }

        /// <summary>
        /// Preview draws the logged-in store's logo and ImageData draws the label's own bytes;
        /// other image types, or a missing or empty logo, draw nothing and leave currentY
        /// unchanged.
        /// </summary>
        private void HandleImageLabel(Graphics graphics, ReceiptLabel receiptLabel)
        {
            Image image = null;
            switch (receiptLabel.ImageType)
            {
                case ImageType.Preview:
                    if (VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo?.StoreImage != null && VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage.Length != 0)
                    {
                        image = BitMapUtil.Instance.ByteArrayToImage(VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage);
                    }
                    break;
                case ImageType.ImageData:
                    image = BitMapUtil.Instance.ByteArrayToImage(receiptLabel.ImageBytes);
                    break;
            }

            if (image != null)
            {
                try
                {
                    RectangleF rect = CalcReceiptLabelRect(null, receiptLabel, graphics);
                    graphics.DrawImage(image, rect);

                    currentY = rect.Bottom;
                }
                catch (NeedAnotherPageException)
                {
                    // The page-break signal passes up to OnPrinting; any other failure drops only
                    // this image.
                    throw;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps the label's barcode type, alignment and code position to the barcode library's
        /// enums, has BitMapUtil render an image sized to the label rectangle, and draws it there.
        /// </summary>
        private void HandleBarcodeLabel(Graphics graphics, ReceiptLabel receiptLabel)
        {
            try
            {
                RectangleF rect = CalcReceiptLabelRect(null, receiptLabel, graphics);
                // An unknown BarcodeType makes GetBarcodeType throw, and the general catch below
                // then leaves this label undrawn.
                Image barcodeImage = BitMapUtil.Instance.GetBarcodeLibImage(GetBarcodeType(receiptLabel),
                                                                receiptLabel.Text,
                                                                GetBarcodeAlignment(receiptLabel),
                                                                GetBarcodeLabelPosition(receiptLabel),
                                                                System.Drawing.RotateFlipType.RotateNoneFlipNone,
                                                                Color.Black, Color.White,
                                                                (int)rect.Width, (int)rect.Height,
                                                                receiptLabel.CodePostion != CodePosition.None);

                graphics.DrawImage(barcodeImage, rect);

                currentY = rect.Bottom;
            }
            catch (NeedAnotherPageException)
            {
                throw;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Handle if data type is text
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="receiptLabel"></param>
        private void HandleStringLabel(Graphics graphics, ReceiptLabel receiptLabel)
        {
            // Prefix, data and suffix are drawn as one string.
            string fullText = receiptLabel.FirstText + receiptLabel.Text + receiptLabel.LastText;

            // Create a string format for drawing the column string.
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            stringFormat.Alignment = GetStringFormatAlignment(receiptLabel.HAlign);

            Font font = CreateFont(receiptLabel);

            // Measured against the label width in device units, unless the label keeps its own
            // units.
            SizeF measuredSize = graphics.MeasureString(fullText, font, receiptLabel.DontConvertPointsToNative ? receiptLabel.Width : (int)CalculateNativePoint(receiptLabel.Width, graphics));

            // Our logical printing is based on TextForm size: 100x100
            // To calc the actual printing point we just calculate by or ratio
            RectangleF rect = CalcReceiptLabelRect(measuredSize, receiptLabel, graphics);
            // NoWrap keeps the text on one line, and the rectangle is at least as large as the
            // measured text, so the label's own size does not clip it.
            graphics.DrawString(fullText, font, m_DefaultBrush, rect, stringFormat);

            currentY = rect.Bottom;
        }

        /// <summary>
        /// Current label width limit to remaining width to next labels
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="receiptLabel"></param>
        /// <returns></returns>
        private int LimitWidthToNextElement(Graphics graphics, ReceiptLabel receiptLabel)
        {
            //Find Label in same line and at right position
            var toRigthWidth = m_Data.Where(x => (x != receiptLabel) &&
                                            x.Top == receiptLabel.Top && x.Left > receiptLabel.Left)
                                            .Select(x => x.Width).DefaultIfEmpty(0).Sum();

            // Example in layout units: WidthLayout 100, a label at Left 10, and two labels to its
            // right on the same Top with widths 20 and 30 give 100 - 50 - 10 = 40.
            return m_receiptlayout.WidthLayout - toRigthWidth - receiptLabel.Left;
        }
        /// <summary>
        /// Width and left are scaled from layout units unless DontConvertPointsToNative is set,
        /// while top and height are used as stored; on success it also sets currentY to the
        /// rectangle's bottom and records the label as previousLabel.
        /// </summary>
        private RectangleF CalcReceiptLabelRect(SizeF? measuredSize, ReceiptLabel receiptLabel, Graphics graphics)
        {
            float width = receiptLabel.DontConvertPointsToNative ?
                            receiptLabel.Width : CalculateNativePoint(receiptLabel.Width, graphics);
            float height = receiptLabel.Height;

            float left;
            left = receiptLabel.DontConvertPointsToNative ?
                           receiptLabel.Left : CalculateNativePoint(receiptLabel.Left, graphics);
            float top = receiptLabel.Top;

            // Image labels ignore their own Left: centred ones sit in the middle of the printable
            // width, and all others sit against its right edge.
            if (receiptLabel.LabelType == LabelType.Image)
            {
                if (receiptLabel.HAlign == LabelHAlign.Center)
                {
                    // For a visible width of 300 and a 100-wide image, left = 150 - 50 = 100.
                    left = graphics.VisibleClipBounds.Width / 2 - width / 2;
                }
                else
                {
                    left = graphics.VisibleClipBounds.Width - width;
                }
            }

            // Text labels grow to fit their measured text but never shrink below the label's size.
            if (measuredSize != null)
            {
                if (measuredSize.Value.Width > width)
                {
                    width = measuredSize.Value.Width;
                }
                if (measuredSize.Value.Height > height)
                {
                    height = measuredSize.Value.Height;
                }
            }

            CorrectNativeLeftIfNeeded(receiptLabel, ref left);

            RectangleF rect = new RectangleF(left, top, width, height);
            currentY = rect.Bottom;
            // Thrown before previousLabel is set and before anything is drawn, so the label can be
            // drawn unchanged on the next page.
            if (IsSupportMultiPaging)
            {
                if (currentY + PAGE_BREAK_BEFORE_HIGHT > Height)
                {
                    throw new NeedAnotherPageException();
                }
            }

            this.previousLabel = new KeyValuePair<ReceiptLabel, RectangleF>(receiptLabel, rect);
            return rect;
        }

        /// <summary>
        /// Moves every label lying below fromTopPosition down by Yincreasement, truncated to whole
        /// units; a label exactly at that top stays where it is.
        /// </summary>
        private void UpdateHeightOfLabels(int fromTopPosition, float Yincreasement)
        {
            var nextLines = m_Data.Where(x => x.Top > fromTopPosition);
            foreach (var elem in nextLines)
            {
                elem.Top = elem.Top + (int)Yincreasement;
            }
        }

        /// <summary>
        /// Only labels in the same group as the previously placed label are adjusted. Example: a
        /// previous right edge of 120 and this label's left of 110 differ by 10, which is more than
        /// 1, so with both labels left-aligned this one moves to 120.
        /// </summary>
        private void CorrectNativeLeftIfNeeded(ReceiptLabel receiptLabel, ref float nativeLeft)
        {
            if (this.previousLabel.Key != null)
            {
                if (receiptLabel.GroupIndex == this.previousLabel.Key.GroupIndex)
                {
                    // If the two adjacent labels overlap and align left
                    if ((this.previousLabel.Value.Right - nativeLeft) > MIN_DIFF_LABEL_LEFTPOSITION
                        && receiptLabel.HAlign == LabelHAlign.Left
                        && previousLabel.Key.HAlign == LabelHAlign.Left)
                    {
                        // Bid the left of the label to the right of the previous label by force.
                        nativeLeft = this.previousLabel.Value.Right;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new Font on each call, combining IsBold and IsUnderline as style flags.
        /// </summary>
        private Font CreateFont(ReceiptLabel receiptLabel)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (receiptLabel.IsBold)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (receiptLabel.IsUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }

            return new Font("Microsoft Sans Serif", receiptLabel.FontSize * FONT_SIZE_SCALE, fontStyle);
        }

        /// <summary>
        /// Unknown alignments fall back to Near, the same as left.
        /// </summary>
        private StringAlignment GetStringFormatAlignment(LabelHAlign hAlign)
        {
            switch (hAlign)
            {
                case LabelHAlign.Left:
                    return StringAlignment.Near;
                case LabelHAlign.Center:
                    return StringAlignment.Center;
                case LabelHAlign.Right:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Near;
            }
        }

        #endregion



        /// <summary>
        /// For barcodes an unknown alignment falls back to RIGHT, whereas text falls back to left.
        /// </summary>
        private AlignmentPositions GetBarcodeAlignment(ReceiptLabel receiptLabel)
        {
            switch (receiptLabel.HAlign)
            {
                case LabelHAlign.Left:
                    return AlignmentPositions.LEFT;
                case LabelHAlign.Center:
                    return AlignmentPositions.CENTER;
                case LabelHAlign.Right:
                    return AlignmentPositions.RIGHT;
                default:
                    return AlignmentPositions.RIGHT;
            }
        }
        /// <summary>
        /// Matches BarcodeType against the barcode library's TYPE names ignoring case, so a name
        /// that differs only in case still resolves; no match throws.
        /// </summary>
        private TYPE GetBarcodeType(ReceiptLabel receiptLabel)
        {
            var codeString = Enum.GetNames(typeof(TYPE)).FirstOrDefault(x => x.Equals(receiptLabel.BarcodeType, StringComparison.OrdinalIgnoreCase));
            if (codeString == null)
            {
                throw new Exception("Barcode type is undifined");
            }
            return (TYPE)Enum.Parse(typeof(TYPE), codeString);
        }

        /// <summary>
        /// Top puts the code text above the bars; Bottom and any other value put it below.
        /// </summary>
        private LabelPositions GetBarcodeLabelPosition(ReceiptLabel receiptLabel)
        {
            switch (receiptLabel.CodePostion)
            {
                case CodePosition.Top:
                    return LabelPositions.TOPCENTER;
                case CodePosition.Bottom:
                    return LabelPositions.BOTTOMCENTER;
                default:
                    return LabelPositions.BOTTOMCENTER;
            }
        }

        /// <summary>
        /// We define the logical point for printing is 100x100
        /// this function is used to convert to actual point for display
        /// it may help for the case that the size of preview receipt
        /// is different from with the receiptLayout.
        /// </summary>
        /// <param name="logicalPoint"></param>
        /// <param name="graphics"></param>
        /// <returns></returns>
        public float CalculateNativePoint(float logicalPoint, Graphics graphics)
        {
            // Scales by the current visible width of the Graphics passed in; with WidthLayout 100
            // and a visible width of 280, a logical 50 becomes 140.
            return logicalPoint * graphics.VisibleClipBounds.Width / m_receiptlayout.WidthLayout;
        }


        /// <summary>
        /// Counts 1 for each char below code 256 and 2 for any other, so "ab" plus one CJK
        /// character gives 4; a null text throws.
        /// </summary>
        private int GetTextByteCount(string text)
        {
            try
            {
                int byteCount = 0;

                for (int i = 0; i < text.Length; i++)
                {
                    byteCount += (byte)(text[i] >> 8) == 0 ? 1 : 2;
                }
                return byteCount;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Signal from CalcReceiptLabelRect that a label does not fit on the current page.
        /// </summary>
        private class NeedAnotherPageException : Exception
        {
        }
    }
}
