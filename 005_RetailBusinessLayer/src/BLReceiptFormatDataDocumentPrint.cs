/*
 * Prints a receipt layout on the thermal printer as a GDI document. ConvertAndPrint wraps the
 * layout in a BLReceiptFormatDataDocumentPrintWriter sized from PrintWidth and PrintHeight and
 * passes it to PrintGDI with the copy count. The printer comes from the constructor, or from
 * LoginDevice when none is set, and clearing it makes the next print look it up again.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Retail.Device;
using Retail.Object;
using static Retail.Object.ReceiptFormat;

namespace Retail.BusinessLayer
{
    public class BLReceiptFormatDataDocumentPrint : IReceiptFormatData
    {
        private IThermalPrinter ThermalPrinter { get; set; }
        public int PrintWidth { get; set; }
        public int PrintHeight { get; set; }
        public bool UseTempletePageSize { get; set; }

        public BLReceiptFormatDataDocumentPrint() { }

        public BLReceiptFormatDataDocumentPrint(GenericThermalPrinter printer, int width, int hight)
        {
            ThermalPrinter = printer;
            PrintWidth = width;
            PrintHeight = hight;
        }

        public BLReceiptFormatDataDocumentPrint(GenericThermalPrinter printer, bool useTempleteSize)
        {
            ThermalPrinter = printer;
            UseTempletePageSize = useTempleteSize;
        }

        public void ConvertAndPrint(ReceiptLabelLayout receiptlayout, int printcount)
        {
            // Any failure, including a missing printer, shows a message and is rethrown as
            // JalvaNiaException with an empty message, so the original exception is not passed on.
            try
            {
                if (ThermalPrinter == null)
                    ThermalPrinter = LoginDevice.Instance.DeviceThermalPrinter;
                // If the printer supports multi-paging, the height is sent as 0 instead of
                // PrintHeight.
                ThermalPrinter.PrintGDI(
                    new BLReceiptFormatDataDocumentPrintWriter(receiptlayout)
                    {
                        Width = PrintWidth,
                        Height = (ThermalPrinter?.SupportMultiPaging ?? false) ? 0 : PrintHeight,
                        IsSupportMultiPaging = ThermalPrinter?.SupportMultiPaging ?? false
                    }, printcount);
            }
            catch { POSMessageBox.ShowsInfomation("4731", "4764"); throw new JalvaNiaException(string.Empty); }
        }

        void IReceiptFormatData.CleareThermalPrinter()
        {
            ThermalPrinter = null;
        }
    }
}
