using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Retail.Device;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Makes a bill's receipt from the receipt format of its bill type (the till's print settings,
    /// PB_ReceiptPrintSetting and PB_ReceiptFormat) and prints it. Each format line is a line of
    /// the receipt: {Name} stands for the bill's value of that name ({StoreName} for the store's
    /// name), and a line {Items} for the bill's lines, one receipt line each.
    /// </summary>
    public class BLReceiptFormatData
    {
        /// <summary>Printed columns of a receipt line.</summary>
        private const int RECEIPT_COLUMNS = 42;
        private const int PIXEL_OF_ONE_COLUMN = 12;
        private static readonly Regex m_Placeholder = new Regex(@"\{(\w+)\}");

        public BLReceiptFormatData()
        {
            m_BLReceiptFormatDataPrint = new BLReceiptFormatDataPrint();
        }

        /// <summary>The printer of the receipt (the till's receipt printer by default).</summary>
        public IReceiptFormatData m_BLReceiptFormatDataPrint { get; set; }

        /// <summary>The document type printed (BackOfficeDocuments' codes).</summary>
        public string ReceiptType { get; set; }

        /// <summary>The printer the documents go to; null for the till's receipt printer.</summary>
        public string PrinterName { get; set; }

        /// <summary>The bill the receipt is made of.</summary>
        public POSH ValuePOSH { get; set; }

        public object MakeReceiptWithData(string billType, bool isPrint, bool isReprint, bool isMakeOnly)
        {
            return MakeReceiptWithData(billType, isPrint, isReprint, isMakeOnly, 0);
        }

        /// <summary>
        /// Makes the receipt of ValuePOSH by the format of billType (of ReceiptType where a
        /// document's type is set) and, with isPrint, prints it printCount times (0: as many as
        /// the format's report says, at least once) on the till's receipt printer, or on
        /// PrinterName where one is set. Returns the receipt layout, null where the type has no
        /// receipt format.
        /// </summary>
        public object MakeReceiptWithData(string billType, bool isPrint, bool isReprint, bool isMakeOnly, int printCount)
        {
            string receiptType = string.IsNullOrEmpty(ReceiptType) ? billType : ReceiptType;
            ReceiptPrintSetting setting = LoginDevice.Instance.ReceiptPrintSettingList.Find(s => s.BillType == receiptType && s.HIDE != "1");
            if (setting == null || setting.ReceiptFormatList.Count == 0)
                return null;

            ReceiptLabelLayout layout = new ReceiptLabelLayout()
            {
                PixelOfOneColumn = PIXEL_OF_ONE_COLUMN,
                WidthLayout = (RECEIPT_COLUMNS + 1) * PIXEL_OF_ONE_COLUMN
            };
            int group = 1;
            foreach (ReceiptFormat format in setting.ReceiptFormatList.OrderBy(f => f.SNO))
            {
                if (ConvertUtil.Instance.ToString(format.FormatText).Trim() == "{Items}")
                {
                    foreach (POSD posd in ValuePOSH.POSDList)
                    {
                        string name = string.IsNullOrEmpty(posd.Item?.ItemName) ? posd.Item_CODE : posd.Item.ItemName;
                        AddLabel(layout, group, 0, RECEIPT_COLUMNS - 20, name, ReceiptFormat.LabelHAlign.Left);
                        AddLabel(layout, group, RECEIPT_COLUMNS - 20, 6, ConvertUtil.Instance.ToString(posd.Quantity, "0.##"), ReceiptFormat.LabelHAlign.Right);
                        AddLabel(layout, group, RECEIPT_COLUMNS - 14, 14, Amount(posd.Amount), ReceiptFormat.LabelHAlign.Right);
                        group++;
                    }
                    continue;
                }
                AddLabel(layout, group++, 0, RECEIPT_COLUMNS, m_Placeholder.Replace(ConvertUtil.Instance.ToString(format.FormatText), m => Value(m.Groups[1].Value)), ReceiptFormat.LabelHAlign.Left);
            }

            if (isPrint)
            {
                if (printCount <= 0)
                    printCount = System.Math.Max(1, setting.ReportFormatList.Select(r => r.PrintCount).FirstOrDefault());
                IThermalPrinter tillPrinter = LoginDevice.Instance.DeviceThermalPrinter;
                if (!string.IsNullOrEmpty(PrinterName))
                    LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(PrinterName);
                try
                {
                    m_BLReceiptFormatDataPrint.ConvertAndPrint(layout, printCount);
                }
                finally
                {
                    LoginDevice.Instance.DeviceThermalPrinter = tillPrinter;
                }
            }
            return layout;
        }

        private static void AddLabel(ReceiptLabelLayout layout, int group, int column, int columns, string text, ReceiptFormat.LabelHAlign align)
        {
            layout.ReceiptLabelList.Add(new ReceiptLabel()
            {
                LabelType = ReceiptFormat.LabelType.NormalText,
                PageNumber = 1,
                GroupIndex = group,
                Left = (column + 1) * PIXEL_OF_ONE_COLUMN,
                Width = columns * PIXEL_OF_ONE_COLUMN,
                Text = text ?? string.Empty,
                HAlign = align
            });
        }

        /// <summary>The value a placeholder stands for: the store's name, or the bill's value of that name (amounts rounded).</summary>
        private string Value(string name)
        {
            if (name == "StoreName")
                return LoginStore.Instance.Name;
            PropertyInfo property = typeof(POSH).GetProperty(name);
            if (property == null || ValuePOSH == null)
                return string.Empty;
            string value = ConvertUtil.Instance.ToString(property.GetValue(ValuePOSH, null));
            switch (name)
            {
                case "Amount":
                case "Tax":
                case "Total":
                case "DiscountAmount":
                    return Amount(value);
                default:
                    return value;
            }
        }

        private static string Amount(string value)
        {
            return ConvertUtil.Instance.RoundAmount(value, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
        }
    }
}
