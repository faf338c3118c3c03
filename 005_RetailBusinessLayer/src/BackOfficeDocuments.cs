/*
 * Defines two-letter back-office document type codes and turns folder names into sets of them by
 * case-insensitive substring matching, so one folder can yield several codes.
 * GetReportTypesByFolder returns the codes comma-joined and GetReportTypesListByFolder returns a
 * list, each with its own set for "all". GetReceiptFormatData pairs a document type with the
 * default printer's name. GetPrintingFormat keeps the back-office report formats that have print
 * settings for the login store and document type, and sums each one's print counts.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public static class BackOfficeDocuments
    {
        public const string PurchaseOrder = "PU";
        public const string ReceivingGoods = "RE";
        public const string PurchaseReturn = "PR";
        public const string POPayment = "PP";
        public const string QuotationPurchaseOrder = "SQ";
        public const string SaleInvoice = "SI";
        public const string SalePayment = "SP";

        public static string GetReportTypesByFolder(string folderName)
        {
            List<string> reportTypesList = new List<string>();

            // ToLower throws NullReferenceException on a null folder name; "All" or "ALL" also
            // take this branch.
            if (folderName.ToLower() == "all")
            {
                reportTypesList.Add(PurchaseOrder);
                reportTypesList.Add(POPayment);
                reportTypesList.Add(PurchaseReturn);
                reportTypesList.Add(ReceivingGoods);
            }
            else
            {
                // The checks are independent, so one name can match several. E.g.
                // "Purchase_Return" contains both "purchase" and "purchase_return", giving
                // "PU,PR".
                if (folderName.ToLower().Contains("purchase"))
                    reportTypesList.Add(PurchaseOrder);
                if (folderName.ToLower().Contains("purchase_return") || folderName.ToLower().Contains("purchasereturn"))
                    reportTypesList.Add(PurchaseReturn);
                if (folderName.ToLower().Contains("receiving"))
                    reportTypesList.Add(ReceivingGoods);
                if (folderName.ToLower().Contains("payment"))
                    reportTypesList.Add(POPayment);
                // "salepayment" also contains "payment", so such a folder yields "PP,SP".
                if (folderName.ToLower().Contains("salepayment"))
                    reportTypesList.Add(SalePayment);
            }

            // With no match the list is empty and the result is an empty string.
            return string.Join(",", reportTypesList);
        }

        /// <summary>
        /// List form of the lookup; its "all" set is not the same as
        /// GetReportTypesByFolder.
        /// </summary>
        public static List<string> GetReportTypesListByFolder(string folderName)
        {
            List<string> reportTypesList = new List<string>();

            // Here "all" gives PU, PR, RE, SQ and SI without PP, while the joined form gives PU,
            // PP, PR and RE.
            if (folderName.ToLower() == "all")
            {
                reportTypesList.Add(PurchaseOrder);
                reportTypesList.Add(PurchaseReturn);
                reportTypesList.Add(ReceivingGoods);
                reportTypesList.Add(QuotationPurchaseOrder);
                reportTypesList.Add(SaleInvoice);
            }
            else
            {
                if (folderName.ToLower().Contains("purchase"))
                    reportTypesList.Add(PurchaseOrder);
                if (folderName.ToLower().Contains("purchase_return") || folderName.ToLower().Contains("purchasereturn"))
                    reportTypesList.Add(PurchaseReturn);
                if (folderName.ToLower().Contains("receiving"))
                    reportTypesList.Add(ReceivingGoods);
                if (folderName.ToLower().Contains("payment"))
                    reportTypesList.Add(POPayment);
                // Any folder containing "payment" adds PP, so "salepayment" gives PP and SP.
                if (folderName.ToLower().Contains("salepayment"))
                    reportTypesList.Add(SalePayment);
            }

            return reportTypesList;
        }

        /// <summary>
        /// Get Receipt Format Data for the default printer
        /// </summary>
        public static BLReceiptFormatData GetReceiptFormatData(string documentType)
        {
            BLReceiptFormatData blReceiptFormatData = new BLReceiptFormatData();
            blReceiptFormatData.ReceiptType = documentType;
            // A new PrinterSettings starts on the system default printer, so PrinterName holds
            // that printer's name.
            var printerSettings = new PrinterSettings();
            blReceiptFormatData.PrinterName = printerSettings.PrinterName;
            return blReceiptFormatData;

        }

        /// <summary>
        /// Get Printing Format from Server
        /// </summary>
        public static List<ReportFormat> GetPrintingFormat(string documentType)
        {
            DLReportFormat dlReportFormat = new DLReportFormat();
            List<ReportFormat> reports = (List<ReportFormat>)dlReportFormat.GetBackOfficeData();
            DLReportPrintSetting dlReportPrintSetting=new DLReportPrintSetting();
            // Settings are read for the login store's code and the given document type.
            List<ReportPrintSetting> printSettings =
                (List<ReportPrintSetting>)dlReportPrintSetting.GetData(LoginStore.Instance.Store_CODE, documentType, true);

            // Walking backward lets RemoveAt drop an item without skipping the one after it.
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if (!printSettings.Any(m => m.ReceiptCode == reports[i].ReceiptCode))
                {
                    reports.RemoveAt(i);
                    continue;
                }
                // Counts are converted with ConvertUtil and summed, e.g. two matching settings
                // with counts 1 and 2 give 3; DefaultIfEmpty(0) yields 0 where nothing matches.
                reports[i].PrintCount = printSettings.Where(m => m.ReceiptCode == reports[i].ReceiptCode).Select(m => ConvertUtil.Instance.ToInt32(m.PrintCount)).DefaultIfEmpty(0).Sum();
            }

            return reports;

        }
    }
}
