/*
 * Prints receipts through the business layer into temporary files used as printer ports and checks
 * the text written there. The first test builds a receipt setting with three format lines for bill
 * type 91 and a bill with two items, then checks the column layout. The second registers settings
 * for a sale and for a back-office purchase order, then checks that the document is printed only
 * on its own printer, in its own format. Both tests set the thermal printer on the shared
 * LoginDevice instance and clear it afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Device;
using Retail.Object;
using Xunit;

namespace Retail.Tests.Printing
{
    /// <summary>
    /// A sale's receipt as the till prints it: the bill's receipt is made from its bill type's
    /// receipt format and laid out in columns by BLReceiptFormatDataPrint on the till's receipt
    /// printer, here one writing its commands to a file.
    /// </summary>
    public class ReceiptPrintTests
    {
        [Fact]
        public void SaleReceiptIsLaidOutInTheFormatsColumnsOnTheTillsPrinter()
        {
            // GetTempFileName creates an empty file, which the printer uses as its port, so
            // everything the printer writes ends up here.
            string port = Path.GetTempFileName();
            try
            {
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(port);
                ReceiptPrintSetting setting = new ReceiptPrintSetting() { BillType = "91", ReceiptCode = "T901", HIDE = "0" };
                // The format lines are added out of order (SNO 1, 3, 2), yet the expected output
                // puts the items before the total, so the receipt follows SNO rather than
                // insertion order.
                setting.ReceiptFormatList.Add(new ReceiptFormat() { ReceiptCode = "T901", SNO = 1, FormatText = "Bill {BillNumber}" });
                setting.ReceiptFormatList.Add(new ReceiptFormat() { ReceiptCode = "T901", SNO = 3, FormatText = "Total {Total}" });
                setting.ReceiptFormatList.Add(new ReceiptFormat() { ReceiptCode = "T901", SNO = 2, FormatText = "{Items}" });
                POSH posh = new POSH() { BillType = "91", BillNumber = "B0001", Total = "1234.5" };
                posh.POSDList.Add(new POSD() { Quantity = "2", Amount = "3.5", Item = new Item() { ItemName = "Milk" } });
                // This name is longer than its column: the expected line cuts it to its first 22
                // characters, while the quantity still ends at column 28 and the amount at column
                // 42, just as in the Milk line.
                posh.POSDList.Add(new POSD() { Quantity = "1.25", Amount = "1231", Item = new Item() { ItemName = "A name much longer than its column" } });

                BLReceiptFormatData receipt = new BLReceiptFormatData() { ValuePOSH = posh };
                // The setting goes onto the shared LoginDevice list before MakeReceiptWithData
                // runs; its bill type 91 matches both the bill's type and the one passed to the
                // call.
                LoginDevice.Instance.ReceiptPrintSettingList.Add(setting);
                receipt.MakeReceiptWithData("91", true, false, false, 1);

                // The file is read in code page 28591, one char per byte, and PlainText leaves
                // only the text that the assertions compare.
                string printed = GenericThermalPrinter.PlainText(File.ReadAllText(port, System.Text.Encoding.GetEncoding(28591)));
                // Trailing blanks and empty lines are dropped, so padding and feed lines don't
                // count. Amounts come out with two decimals and thousands separators: 1231 becomes
                // 1,231.00 and 1234.5 becomes 1,234.50.
                List<string> lines = printed.Split('\n').Select(l => l.TrimEnd()).Where(l => l.Length > 0).ToList();
                Assert.Equal(new[]
                {
                    "Bill B0001",
                    "Milk                       2          3.50",
                    "A name much longer tha  1.25      1,231.00",
                    "Total 1,234.50",
                }, lines);
            }
            finally
            {
                // LoginDevice.Instance is a shared instance, so the printer is cleared before its
                // file is deleted.
                LoginDevice.Instance.DeviceThermalPrinter = null;
                File.Delete(port);
            }
        }

        /// <summary>
        /// A BackOffice document (BackOfficeDocuments.GetReceiptFormatData) is made in its own
        /// document type's format and goes to the printer chosen for it, not to the till's.
        /// </summary>
        [Fact]
        public void DocumentIsPrintedInItsTypesFormatOnItsOwnPrinter()
        {
            // One file serves the till's printer, and the other is named below as the document's
            // own printer.
            string till = Path.GetTempFileName();
            string office = Path.GetTempFileName();
            try
            {
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(till);
                ReceiptPrintSetting sale = new ReceiptPrintSetting() { BillType = "92", ReceiptCode = "T902", HIDE = "0" };
                sale.ReceiptFormatList.Add(new ReceiptFormat() { ReceiptCode = "T902", SNO = 1, FormatText = "Sale {BillNumber}" });
                ReceiptPrintSetting order = new ReceiptPrintSetting() { BillType = BackOfficeDocuments.PurchaseOrder, ReceiptCode = "T903", HIDE = "0" };
                order.ReceiptFormatList.Add(new ReceiptFormat() { ReceiptCode = "T903", SNO = 1, FormatText = "Purchase order {BillNumber}" });
                LoginDevice.Instance.ReceiptPrintSettingList.Add(sale);
                LoginDevice.Instance.ReceiptPrintSettingList.Add(order);

                BLReceiptFormatData document = BackOfficeDocuments.GetReceiptFormatData(BackOfficeDocuments.PurchaseOrder);
                document.PrinterName = office;
                // The bill carries type 92, and 92 is passed below, yet the expected text uses the
                // purchase order's format, so the format comes from the document's type.
                document.ValuePOSH = new POSH() { BillType = "92", BillNumber = "P0001" };
                document.MakeReceiptWithData("92", true, false, false, 1);

                Assert.Equal("Purchase order P0001", GenericThermalPrinter.PlainText(File.ReadAllText(office, System.Text.Encoding.GetEncoding(28591))).Trim());
                // The till file keeps the zero length that GetTempFileName gave it, so nothing
                // reached the till's printer.
                Assert.Equal(0, new FileInfo(till).Length);
            }
            finally
            {
                LoginDevice.Instance.DeviceThermalPrinter = null;
                File.Delete(till);
                File.Delete(office);
            }
        }
    }
}
