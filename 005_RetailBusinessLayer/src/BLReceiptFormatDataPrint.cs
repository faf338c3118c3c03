/*
 * Turns a receipt layout into thermal printer lines and prints them. Labels are sorted by page,
 * group, top and left, and each group becomes one printed line. Text labels are padded with spaces
 * into fixed-width columns using the printer's font and alignment commands. Barcode and image
 * labels are mapped onto ThermalPrinterObject fields. Each object is added to the printer only
 * once the next label shows whether the line ends there. Output is printed at each cut line and at
 * the end. CurrentLeft, PixelOfOneColumn and ThermalPrinter are shared state, reset by
 * ConvertAndPrint before the labels are walked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.Object;
using Retail.Device;
using Retail.Util;
using static Retail.Object.ReceiptFormat;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 收据格式模板数据类
    /// </summary>
    public class BLReceiptFormatDataPrint : IReceiptFormatData
    {
        public BLReceiptFormatDataPrint() {}

        /// <summary>
        /// 当前打印位置，单位：Pixel
        /// </summary>
        private int CurrentLeft
        {
            // Holds the pixel x where the previous text label on the current line ended (Left +
            // Width), so the next label's leading gap can be measured from it.
            get;
            set;
        }

        /// <summary>
        /// 一列的像素值
        /// </summary>
        private int PixelOfOneColumn
        {
            // Copied from the layout at the start of each print. Every column count in this class
            // is a pixel width divided by this value, so it must be non-zero.
            get;
            set;
        }

        /// <summary>
        /// Set from LoginDevice on every ConvertAndPrint. CleareThermalPrinter sets it back to
        /// null.
        /// </summary>
        private IThermalPrinter ThermalPrinter { get; set; }

        public void ConvertAndPrint(ReceiptLabelLayout receiptlayout, int printcount)
        {
            try
            {
                // The group (printed line) that the pending object belongs to, counted from 1.
                int pagenum = 1;
                // The pending object is held back until the next label shows whether it ends its
                // line, because Add needs that flag.
                ThermalPrinterObject currentobject = null;
                this.ThermalPrinter = LoginDevice.Instance.DeviceThermalPrinter;
                this.PixelOfOneColumn = receiptlayout.PixelOfOneColumn;
                // Starting at one column means a label whose Left equals PixelOfOneColumn gets no
                // leading spaces, and one at 5 columns gets 4.
                this.CurrentLeft = this.PixelOfOneColumn;
                //按照打印页次，打印行次，打印列次排序进行打印
                foreach (ReceiptLabel item in receiptlayout.ReceiptLabelList.OrderBy(receiptLabelList => receiptLabelList.PageNumber).ThenBy(receiptLabelList => receiptLabelList.GroupIndex).ThenBy(receiptLabelList => receiptLabelList.Top).ThenBy(receiptLabelList => receiptLabelList.Left))
                {
                    // A cut line prints the lines built so far and starts over at group 1; the
                    // pending object is added first so it ends the last line.
                    if (item.CutLine==true)
                    {
                        if (currentobject != null)
                            this.ThermalPrinter.Add(currentobject, true);
                        //正常进纸
                        ThermalPrinter.Print(printcount);
                        currentobject = null;
                        pagenum = 1;
                        continue;
                    }
                    if (currentobject != null)
                    {
                        // The label opens a new group, so the pending object ends its line, the
                        // left position is reset for the new line, and pagenum moves one group
                        // forward.
                        if (pagenum != item.GroupIndex)
                        {
                            this.ThermalPrinter.Add(currentobject, true);
                            this.CurrentLeft = this.PixelOfOneColumn;
                            pagenum++;
                        }
                        else
                        {
                            // Same group, so the pending object is added without ending the line,
                            // and the next label continues on it.
                            this.ThermalPrinter.Add(currentobject, false);
                        }
                    }

                    // Fills skipped groups with empty lines. For example, if pagenum is 2 after
                    // the step above and the label has GroupIndex 4, one blank line is added for
                    // group 2 and one for group 3, leaving pagenum at 4.
                    for (int i = pagenum; i < item.GroupIndex; i++)
                    {
                        currentobject = new ThermalPrinterObject() { NormalString = string.Empty };
                        this.ThermalPrinter.Add(currentobject, true);
                        pagenum++;
                    }
                    // Labels of any other LabelType keep this default object, which is still added
                    // when the next label arrives.
                    currentobject = new ThermalPrinterObject();

                    switch (item.LabelType)
                    {
                        case LabelType.NormalText:
                        case LabelType.ParamsText:
                        case LabelType.ExpressionText:
                            currentobject.Type = ThermalPrinterObject.LineType.Normal;
                            // NormalPrint returns the full column-padded text, including the
                            // leading gap from the previous label.
                            currentobject.NormalString = NormalPrint(item.Text, item);
                            break;
                        case LabelType.BarCode:
                            BarCodePrint(currentobject, item);
                            break;
                        case LabelType.ImageText:
                            ImagePrint(currentobject, item);
                            break;
                    }
                }

                // Ends the last pending line before printing, so labels after the last cut line
                // are not lost.
                if (currentobject != null)
                {
                    this.ThermalPrinter.Add(currentobject, true);
                }

                //正常进纸
                ThermalPrinter.Print(printcount);
            }
            catch { POSMessageBox.ShowsInfomation("4731", "4764"); throw new JalvaNiaException(string.Empty); }
        }

        /// <summary>
        /// 根据打印标签对象的信息获取打印的字符串
        /// </summary>
        /// <param name="text">原打印标签字符串</param>
        /// <param name="receiptlabel">打印标签对象</param>
        /// <returns>返回打印字符串</returns>
        private string NormalPrint(string text, ReceiptLabel receiptlabel)
        {
            try
            {
                int textlength = 0, scale = 1;
                string command = string.Empty;

                // Label width in columns. For example, Width 240 with 12 pixels per column gives
                // 20 columns.
                int labellength = receiptlabel.Width / this.PixelOfOneColumn;

                // ParamsText is printed with its FirstText and LastText wrapped around the value.
                if (receiptlabel.LabelType == LabelType.ParamsText)
                    text = receiptlabel.FirstText + text + receiptlabel.LastText;

                // The double-wide fonts set scale to 2 because each character takes two columns.
                switch (receiptlabel.ComFontType)
                {
                    case CommandFontType.Normal:
                        command += ThermalPrinter.Single;
                        break;
                    case CommandFontType.DoubleHigh:
                        command += ThermalPrinter.DoubleHigh;
                        break;
                    case CommandFontType.DoubleWide:
                        command += ThermalPrinter.DoubleWide;
                        scale = 2;
                        break;
                    case CommandFontType.DoubleWideHigh:
                        command += ThermalPrinter.DoubleWideHigh;
                        scale = 2;
                        break;
                }

                // Text width in columns: character widths from ConvertOneCharacterByte times the
                // font scale.
                textlength = GetTextByteCount(text) * scale;

                // Text wider than the label is cut at the first character that would overflow, and
                // then measured again.
                if (textlength > labellength)
                {
                    text = RemoveTextOutOfLabel(text, scale, labellength);
                    textlength = GetTextByteCount(text) * scale;
                }

                if (receiptlabel.IsBold)
                    command += ThermalPrinter.Bold;
                if (receiptlabel.IsUnderline)
                    command += ThermalPrinter.Underline;

                // Without reverse, the font and style commands wrap only the text. The Normal
                // reset comes before the padding, so padding spaces print at single width and are
                // not halved.
                if (!receiptlabel.IsReverse)
                    text = command + text + ThermalPrinter.Normal;

                // The padding fills the label to its full column width. For example, 20 columns
                // with "ABC" in a double-wide font (6 columns) centred gives 7 spaces on each
                // side. An odd remainder goes to the right.
                switch (receiptlabel.HAlign)
                {
                    case LabelHAlign.Left:
                        text += GetSpace(labellength - textlength, receiptlabel.IsReverse, scale);
                        break;
                    case LabelHAlign.Center:
                        int spacecount = (labellength - textlength) / 2;
                        text = GetSpace(spacecount, receiptlabel.IsReverse, scale) + text;
                        text += GetSpace(labellength - textlength - spacecount, receiptlabel.IsReverse, scale);
                        break;
                    case LabelHAlign.Right:
                        text = GetSpace(labellength - textlength, receiptlabel.IsReverse, scale) + text;
                        break;
                }

                // With reverse, the commands wrap the text and its padding, so the padding is
                // highlighted and printed at the font scale. This is why GetSpace halves it when
                // scale is 2.
                if (receiptlabel.IsReverse)
                    text = command + ThermalPrinter.ReverseVideo + text + ThermalPrinter.Normal;

                // Leading spaces cover the gap since the previous label. For example, with 12
                // pixels per column, CurrentLeft 12 and Left 60 give (60 - 12) / 12 = 4 spaces. A
                // negative gap gives none.
                text = GetSpace((receiptlabel.Left - CurrentLeft) / PixelOfOneColumn, false, 1) + text;

                // The next label on this line measures its gap from this label's right edge.
                CurrentLeft = receiptlabel.Left + receiptlabel.Width;

                return text;
            }
            catch { throw; }
        }

        /// <summary>
        /// 解析条码标签
        /// </summary>
        /// <param name="thermalprintobject">打印机格式化打印对象</param>
        /// <param name="receiptlabel">打印标签</param>
        private bool BarCodePrint(ThermalPrinterObject thermalprintobject, ReceiptLabel receiptlabel)
        {
            try
            {
                // An empty barcode returns false and leaves the object's fields as they were
                // created.
                if (receiptlabel.Text.Equals(""))
                    return false;

                thermalprintobject.Type = ThermalPrinterObject.LineType.BarCode;
                thermalprintobject.NormalString = receiptlabel.Text;
                thermalprintobject.BarcodeType = receiptlabel.BarcodeType;
                thermalprintobject.Height = receiptlabel.Height;
                thermalprintobject.Align = GetLineAlign(receiptlabel.HAlign);
                // Any CodePostion value other than Above or Below hides the human-readable code.
                if (receiptlabel.CodePostion == CodePosition.Above)
                    thermalprintobject.Position = ThermalPrinterObject.LinePosition.Above;
                else if (receiptlabel.CodePostion == CodePosition.Below)
                    thermalprintobject.Position = ThermalPrinterObject.LinePosition.Below;
                else
                    thermalprintobject.Position = ThermalPrinterObject.LinePosition.NoShow;
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 解析图片标签
        /// </summary>
        /// <param name="thermalprintobject">打印机格式化打印对象</param>
        /// <param name="receiptlabel">打印标签</param>
        private bool ImagePrint(ThermalPrinterObject thermalprintobject, ReceiptLabel receiptlabel)
        {
            try
            {
                // An NV image is printed by index from the printer's stored images, using an
                // alignment command plus the command string built by CommandNVImage.
                if (receiptlabel.ImageType == ImageType.NVImageText)
                {
                    thermalprintobject.NormalString = CommandAlignment(receiptlabel.HAlign);
                    thermalprintobject.ImageString = CommandNVImage(receiptlabel.NVImageIndex);
                    thermalprintobject.Type = ThermalPrinterObject.LineType.NVImage;
                }
                else
                {
                    // For other images, Text holds a file path. If the file does not exist, the
                    // method returns false with only ImageString set.
                    thermalprintobject.ImageString = receiptlabel.Text;
                    if (!System.IO.File.Exists(thermalprintobject.ImageString))
                        return false;

                    thermalprintobject.NormalString = CommandAlignment(receiptlabel.HAlign);
                    thermalprintobject.Align = GetLineAlign(receiptlabel.HAlign);
                    thermalprintobject.Type = ThermalPrinterObject.LineType.Image;

                }

                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 将标签格式由企业定义数值转成打印机打印对应的命令
        /// </summary>
        /// <param name="align">企业定义数值</param>
        /// <returns>返回打印机命令</returns>
        private string CommandAlignment(LabelHAlign align)
        {
            try
            {
                // Only Center and Right have their own command; every other value uses
                // LocationNormal.
                switch (align)
                {
                    case LabelHAlign.Center:
                        return ThermalPrinter.LocationCenter;
                    case LabelHAlign.Right:
                        return ThermalPrinter.LocationRight;
                    default:
                        return ThermalPrinter.LocationNormal;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 将标签格式由企业定义数值换成打印机对象可识别的格式
        /// </summary>
        /// <param name="align">企业定义数值</param>
        /// <returns>可打印对象可识别的格式</returns>
        private ThermalPrinterObject.LineAlign GetLineAlign(LabelHAlign align)
        {
            try
            {
                // Same mapping as CommandAlignment, but to the object's LineAlign enum, so any
                // other value becomes Left.
                switch (align)
                {
                    case LabelHAlign.Center:
                        return ThermalPrinterObject.LineAlign.Center;
                    case LabelHAlign.Right:
                        return ThermalPrinterObject.LineAlign.Right;
                    default:
                        return ThermalPrinterObject.LineAlign.Left;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 打印NV图片
        /// </summary>
        /// <param name="index">NV图片打印下标</param>
        /// <returns>返回图片打印命令</returns>
        private string CommandNVImage(int index)
        {
            try
            {
                string commandstr = null;
                // The logo command string is a comma-separated list of numbers. Every "i" in it is
                // replaced by the index, and each item is converted to one char of the command.
                string[] command = LoginDevice.Instance.LogoCommandString().Replace("i", index.ToString()).Split(',');
                for (int i = 0; i < command.Length; i++)
                    commandstr += ((char)ConvertUtil.Instance.ToInt32(command[i])).ToString();

                return commandstr;
            }
            catch { throw; }
        }

        /// <summary>
        /// 获取字符串的字节数
        /// </summary>
        /// <param name="text">字符串</param>
        /// <returns>返回字符串的字节数</returns>
        private int GetTextByteCount(string text)
        {
            try
            {
                int bytecount = 0;
                // Sums each character's column width, so the result is in columns, not encoded
                // bytes.
                for (int i = 0; i < text.Length; i++)
                    bytecount += ConvertOneCharacterByte(text[i]);
                return bytecount;
            }
            catch { throw; }
        }

        /// <summary>
        /// 去除标签外的字符串
        /// </summary>
        /// <param name="text">打印字符串</param>
        /// <param name="scale">根据字体放大的倍数，默认为1</param>
        /// <param name="column">打印标签的字节数</param>
        /// <returns>返回去除标签外的字符串</returns>
        private string RemoveTextOutOfLabel(string text, int scale, int column)
        {
            try
            {
                int textstrlength = 0;
                // Cuts before the first character whose running width exceeds the column count.
                // For example, "ABCDE" at scale 2 with 5 columns: the running width reaches 6 at
                // "C", so "AB" is returned.
                for (int i = 0; i < text.Length; i++)
                {
                    textstrlength += ConvertOneCharacterByte(text[i]) * scale;
                    if (textstrlength > column)
                        return text.Remove(i);
                }
                return text;
            }
            catch { throw; }
        }

        /// <summary>
        /// 计算一个字符所占用的字节数
        /// </summary>
        /// <param name="character">字符</param>
        /// <returns>返回字符所占用的字节数</returns>
        private int ConvertOneCharacterByte(char character)
        {
            try
            {
                // Characters with a code below 256 take one column.
                if ((byte)(character >> 8) == 0)
                    return 1;

                // Outside SIAM, every other character counts as two columns.
                if (LoginSystem.Instance.National != E_Language.SIAM)
                    return 2;

                // Under SIAM, the listed characters, which Unicode defines as combining marks,
                // take no column of their own. Any other character takes one.
                switch (character)
                {
                    case '่':
                    case 'ั':
                    case '็':
                    case 'ื':
                    case 'ี':
                    case '๊':
                    case 'ิ':
                    case '้':
                    case '์':
                    case 'ุ':
                    case 'ู':
                    case '๋':
                    case 'ึ':
                        return 0;
                    default:
                        return 1;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 根据空格数、是否是反白、倍数数计算出打印空格字符串
        /// </summary>
        /// <param name="count">空格数</param>
        /// <param name="isreverse">是否是反白</param>
        /// <param name="scale">打印倍数</param>
        /// <returns>打印空格字符串</returns>
        private string GetSpace(int count, bool isreverse, int scale)
        {
            try
            {
                // Padding inside a reversed double-scale label prints at double width, so the
                // count is halved to keep the same width. For example, 7 spaces become 3.
                if (isreverse && scale == 2 && count > 0)
                    count = count / 2;
                string text = "";
                for (int i = 0; i < count; i++)
                {
                    text += " ";
                }
                return text;
            }
            catch { throw; }
        }

        /// <summary>
        /// Clears the printer. ConvertAndPrint sets it again from LoginDevice on its next call.
        /// </summary>
        public void CleareThermalPrinter()
        {
            ThermalPrinter = null;
        }
    }
}
