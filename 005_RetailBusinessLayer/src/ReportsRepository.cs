/*
 * Builds the back-office management reports and the dashboard by running one stored procedure per
 * report and mapping each returned result table, by its position, into the matching model list or
 * object. Every report method takes the same path: name the procedure in a CommandParameter, add
 * the store code and date range (plus a count or period where needed), call GetProc, then read
 * ds.Tables[n] in a fixed order that must match the order in which the procedure returns its
 * result sets. The cashier-out report and the dashboard also split parallel tables row by row into
 * per-entry objects. The dashboard then either pads missing days or rolls days up into calendar
 * months. A separate instance method pushes short till-event messages to each management branch
 * topic over HTTP and ends quietly on any failure.
 */
using Newtonsoft.Json;
using static Retail.BusinessLayer.Models.CurrentModels.CancelledOrder;
using static Retail.BusinessLayer.Models.CurrentModels.CashierOut;
using static Retail.BusinessLayer.Models.CurrentModels.CashInOut;
using static Retail.BusinessLayer.Models.CurrentModels.DeliveryDetails;
using static Retail.BusinessLayer.Models.CurrentModels.DeliverySales;
using static Retail.BusinessLayer.Models.CurrentModels.DeliverySalesReport;
using static Retail.BusinessLayer.Models.CurrentModels.Expense;
using static Retail.BusinessLayer.Models.CurrentModels.Gratuity;
using static Retail.BusinessLayer.Models.CurrentModels.InventoryStatusReport;
using static Retail.BusinessLayer.Models.CurrentModels.ProfitLossReport;
using static Retail.BusinessLayer.Models.CurrentModels.PurchaseTaxDetails;
using static Retail.BusinessLayer.Models.CurrentModels.SalesByCard;
using static Retail.BusinessLayer.Models.CurrentModels.SalesByCashier;
using static Retail.BusinessLayer.Models.CurrentModels.SalesDetails;
using static Retail.BusinessLayer.Models.CurrentModels.SalesSummary;
using static Retail.BusinessLayer.Models.CurrentModels.SalesTaxDetails;
using static Retail.BusinessLayer.Models.CurrentModels.SalesTaxSummary;
using static Retail.BusinessLayer.Models.CurrentModels.SaleByDay;
using static Retail.BusinessLayer.Models.CurrentModels.TopSalesItem;
using static Retail.BusinessLayer.Models.DiscountReport;
using static Retail.BusinessLayer.Models.CurrentModels.Dashboard;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using static Retail.BusinessLayer.Models.CurrentModels.PurchaseTaxSummaryReport;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using static Retail.BusinessLayer.Models.POPsManagemntNotification;
using System.Net.NetworkInformation;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Holds no fields and no shared state. Every report method is static and creates its own
    /// data-layer object per call, so the reports can be called in any order. Only SendNotify needs
    /// an instance.
    /// </summary>
    public class ReportsRepository
    {
        /// <summary>
        /// Returns single objects rather than lists. Table 0 holds sales totals, table 1 payment
        /// totals and table 2 statistics, and only the first row of each table is used.
        /// </summary>
        public static SalesSummarySubmission Rep_Get_Sales_Summary(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesSummaryReport");

            // The store code and both dates go to the procedure unchanged as strings. This method
            // neither parses nor checks their format, so the procedure alone decides what it
            // accepts.
            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            // GetProc takes the command by ref and returns a DataSet holding the procedure's
            // result sets. Indexing a table the procedure did not return throws, so this method
            // needs at least three tables.
            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            // An empty result table yields a freshly constructed model instead of a lookup, so
            // that section is never left unset for lack of rows. Any rows after the first are
            // ignored.
            return new SalesSummarySubmission
            {
                Sales = (ds.Tables[0].Rows.Count > 0) ? ds.Tables[0].ToIEnumerable<Models.CurrentModels.SalesSummary.Sales>().FirstOrDefault() : new Models.CurrentModels.SalesSummary.Sales(),
                Payments = (ds.Tables[1].Rows.Count > 0) ? ds.Tables[1].ToIEnumerable<Payments>().FirstOrDefault() : new Payments(),
                Statistics = (ds.Tables[2].Rows.Count > 0) ? ds.Tables[2].ToIEnumerable<Statistics>().FirstOrDefault() : new Statistics(),
            };
        }

        /// <summary>
        /// Maps three result sets in order: table 0 to delivery totals, table 1 to delivery details
        /// and table 2 to items sold. The model types are fully qualified because the DeliverySales
        /// and DeliverySalesReport models, both imported statically, share type names such as
        /// DeliverySalesReportSubmission.
        /// </summary>
        public static Models.CurrentModels.DeliverySalesReport.DeliverySalesReportSubmission Rep_Get_Delivery_Sales_Report(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementDeliverySalesReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            // Each list is produced with an as-cast, which gives null instead of throwing when the
            // mapped sequence is not a List of that element type. The same pattern is used by
            // every report below.
            return new Models.CurrentModels.DeliverySalesReport.DeliverySalesReportSubmission
            {
                DeliveryTotalList  = ds.Tables[0].ToIEnumerable<DeliveryTotal>()  as List<Models.CurrentModels.DeliverySalesReport.DeliveryTotal>,
                DeliveryDetailsList = ds.Tables[1].ToIEnumerable<DeliveryDetails>() as List<Models.CurrentModels.DeliverySalesReport.DeliveryDetails>,
                ItemDetailsList = ds.Tables[2].ToIEnumerable<ItemsSold>() as List<Models.CurrentModels.DeliverySalesReport.ItemsSold>
            };
        }

        /// <summary>
        /// Table 0 reuses the delivery total model from the delivery sales report, while table 1
        /// maps to the per-order rows of the DeliveryDetails models.
        /// </summary>
        public static DeliveryDetailsSubmission Rep_Get_Delivery_Details(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementDeliveryDetails");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new DeliveryDetailsSubmission
            {
                DeliveryTotalsList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.DeliverySalesReport.DeliveryTotal>()  as List<Models.CurrentModels.DeliverySalesReport.DeliveryTotal>,
                DeliveryDetailsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.DeliveryDetails.OrderDeliveryDetails>()   as List<Models.CurrentModels.DeliveryDetails.OrderDeliveryDetails>
            };
        }

        public static TopSalesItemSubmission Rep_Get_Top_Sales_Item(string storeCode, string startDate, string endDate, int count)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementTopSalesItem");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);
            commandParameter.AddParameter("@Count", count);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new TopSalesItemSubmission
            {
                Items = ds.Tables[0].ToIEnumerable<Items>()  as List<Models.CurrentModels.TopSalesItem.Items>,
                ItemSalesDetails = ds.Tables[1].ToIEnumerable<ItemSalesDetails>()  as List<Models.CurrentModels.TopSalesItem.ItemSalesDetails>
            };
        }

        /// <summary>
        /// Table 0 maps to tax totals and table 1 to tax detail rows. TaxDetails is qualified
        /// because the SalesTaxDetails and SalesTaxSummary models each define a type with that
        /// name.
        /// </summary>
        public static SalesTaxDetailsSubmission Rep_Get_Sales_Tax_Details(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesTaxDetails");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SalesTaxDetailsSubmission
            {
                SalesTaxList = ds.Tables[0].ToIEnumerable<SalesTaxTotal>()  as List<Models.CurrentModels.SalesTaxDetails.SalesTaxTotal>,
                TaxDetailsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.SalesTaxDetails.TaxDetails>()  as List<Models.CurrentModels.SalesTaxDetails.TaxDetails>
            };
        }

        /// <summary>
        /// Table 0 maps to the list of taxes and table 1 to the summary's own TaxDetails type,
        /// which is separate from the one used by the sales tax details report.
        /// </summary>
        public static SalesTaxSummarySubmission Rep_Get_Sales_Tax_Summary(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesTaxSummary");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SalesTaxSummarySubmission
            {
                TaxesList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.SalesTaxSummary.Taxes>() as List<Models.CurrentModels.SalesTaxSummary.Taxes>,
                TaxDetailsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.SalesTaxSummary.TaxDetails>()  as List<Models.CurrentModels.SalesTaxSummary.TaxDetails>
            };
        }

        /// <summary>
        /// Reads three tables in order: sales, sale items and sales info. The Sales type is
        /// qualified because SalesSummary, SalesDetails and CashierOut each define one.
        /// </summary>
        public static SalesDetailsSubmission Rep_Get_Sales_Details(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesDetails");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SalesDetailsSubmission
            {
                SalesList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.SalesDetails.Sales>()  as List<Models.CurrentModels.SalesDetails.Sales>,
                SaleItemsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.SalesDetails.SaleItems>()  as List<Models.CurrentModels.SalesDetails.SaleItems>,
                SalesInfoList = ds.Tables[2].ToIEnumerable<Models.CurrentModels.SalesDetails.SalesInfo>()  as List<Models.CurrentModels.SalesDetails.SalesInfo>
            };
        }

        /// <summary>
        /// Table 0 lists the cancelled orders and table 1 their order detail rows. Any link between
        /// the two lists comes from the data itself, because nothing here nests one list inside the
        /// other.
        /// </summary>
        public static CancelledOrderSubmission Rep_Get_Cancelled_Order(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementCancelledOrder");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new CancelledOrderSubmission
            {
                OrderList = ds.Tables[0].ToIEnumerable<Order>()  as List<Models.CurrentModels.CancelledOrder.Order>,
                OrderDetailsList = ds.Tables[1].ToIEnumerable<OrderDetails>()  as List<Models.CurrentModels.CancelledOrder.OrderDetails>
            };
        }

        /// <summary>
        /// Needs seven tables. Table 0 lists cashier-out headers, and tables 1 to 6 hold cash
        /// in/out, sales, tendered sales, other activity, gift card and house account figures,
        /// where row x of each table belongs to the same entry x.
        /// </summary>
        public static CashierOutSubmission Rep_Get_CashierOut(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementCashierOut");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            //If there are multiple shifts (check index=1)
            //generate report individually
            CashierOutSubmission result = new CashierOutSubmission
            {
                cashierOutInfoList = ds.Tables[0].ToIEnumerable<CashierOutInfo>() as List<Models.CurrentModels.CashierOut.CashierOutInfo>,
                CashierOutDetailsList = new List<CashierOutDetails>()
            };

            // The number of entries follows table 1 alone. With three rows there and two in table
            // 2, entries 0 and 1 get sales figures and entry 2 does not, while rows in tables 2 to
            // 6 beyond table 1's count are never read.
            for (int x = 0; x < ds.Tables[1].Rows.Count; x++)
            {
                // Clone copies only the column schema, so each temporary table starts empty and
                // receives at most the single row at index x. This lets the shared row-to-model
                // mapper run on just that row.
                var t_table_cashinout = ds.Tables[1].Clone();
                // For table 1 itself this check always passes, because x stays below its row
                // count.
                if (ds.Tables[1].Rows.Count > x && ds.Tables[1].Rows[x] != null)
                {
                    t_table_cashinout.Rows.Add(ds.Tables[1].Rows[x].ItemArray);
                }
                var t_table_sales = ds.Tables[2].Clone();
                // The row-count guard is what lets tables 2 to 6 be shorter than table 1. When a
                // table has no row x, its clone stays empty.
                if (ds.Tables[2].Rows.Count > x && ds.Tables[2].Rows[x] != null)
                {
                    t_table_sales.Rows.Add(ds.Tables[2].Rows[x].ItemArray);
                }
                var t_table_tendsales = ds.Tables[3].Clone();
                if (ds.Tables[3].Rows.Count > x && ds.Tables[3].Rows[x] != null)
                {
                    t_table_tendsales.Rows.Add(ds.Tables[3].Rows[x].ItemArray);
                }
                var t_table_otheractivity = ds.Tables[4].Clone();
                if (ds.Tables[4].Rows.Count > x && ds.Tables[4].Rows[x] != null)
                {
                    t_table_otheractivity.Rows.Add(ds.Tables[4].Rows[x].ItemArray);
                }
                var t_table_giftcard_summary = ds.Tables[5].Clone();
                if (ds.Tables[5].Rows.Count > x && ds.Tables[5].Rows[x] != null)
                {
                    t_table_giftcard_summary.Rows.Add(ds.Tables[5].Rows[x].ItemArray);
                }
                var t_table_house_account_summary = ds.Tables[6].Clone();
                if (ds.Tables[6].Rows.Count > x && ds.Tables[6].Rows[x] != null)
                {
                    t_table_house_account_summary.Rows.Add(ds.Tables[6].Rows[x].ItemArray);
                }

                // FirstOrDefault takes the one copied row. A section whose clone is empty comes
                // through as whatever FirstOrDefault yields for an empty mapping, instead of
                // throwing.
                Models.CurrentModels.CashierOut.CashInOut t_cash_inout = t_table_cashinout.ToIEnumerable<Models.CurrentModels.CashierOut.CashInOut>().FirstOrDefault();
                Models.CurrentModels.CashierOut.Sales t_sales = t_table_sales.ToIEnumerable<Models.CurrentModels.CashierOut.Sales>().FirstOrDefault();
                Models.CurrentModels.CashierOut.TenderedSales t_tendsales = t_table_tendsales.ToIEnumerable<TenderedSales>().FirstOrDefault();
                Models.CurrentModels.CashierOut.OtherActivity t_otheractivity = t_table_otheractivity.ToIEnumerable<OtherActivity>().FirstOrDefault();
                Models.CurrentModels.CashierOut.GiftCardSummary t_giftcard_summary = t_table_giftcard_summary.ToIEnumerable<GiftCardSummary>().FirstOrDefault();
                Models.CurrentModels.CashierOut.HouseAccountSummary t_houseacc_summary = t_table_house_account_summary.ToIEnumerable<HouseAccountSummary>().FirstOrDefault();

                // Each entry bundles the six sections for one index. Entries are appended in the
                // row order of table 1, so their order is the order the procedure returned.
                CashierOutDetails extended_result = new CashierOutDetails
                {
                    cashInOut = t_cash_inout,
                    Sales = t_sales,
                    TenderedSales = t_tendsales,
                    OtherActivity = t_otheractivity,
                    GiftCardSummary = t_giftcard_summary,
                    HouseAccountSummary = t_houseacc_summary,
                };
                result.CashierOutDetailsList.Add(extended_result);
            }

            return result;
        }

        /// <summary>
        /// Table 0 maps to basic gratuity rows, table 1 to per-employee gratuity details and table
        /// 2 to individual gratuity records.
        /// </summary>
        public static GratuityReportSubmission Rep_Get_Gratuity(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementGratuity");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new GratuityReportSubmission
            {
                BasicGratuityList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.Gratuity.BasicGratuity>() as List<Models.CurrentModels.Gratuity.BasicGratuity>,
                EmployeeGratuityDetailsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.Gratuity.EmployeeGratuityDetails>()  as List<Models.CurrentModels.Gratuity.EmployeeGratuityDetails>,
                EmployeeGratuityRecordList = ds.Tables[2].ToIEnumerable<Models.CurrentModels.Gratuity.EmployeeGratuityRecord>()  as List<Models.CurrentModels.Gratuity.EmployeeGratuityRecord>
            };
        }

        /// <summary>
        /// Table 0 maps to the total for each card and table 1 to the card sales detail rows.
        /// </summary>
        public static SalesByCardReportSubmission Rep_Get_Sales_ByCard(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesByCard");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SalesByCardReportSubmission
            {
                CardTotalList = ds.Tables[0].ToIEnumerable<CardTotal>() as List<Models.CurrentModels.SalesByCard.CardTotal>,
                CardSalesDetailsList = ds.Tables[1].ToIEnumerable<CardSalesDetails>() as List<Models.CurrentModels.SalesByCard.CardSalesDetails>
            };
        }

        /// <summary>
        /// Table 0 maps to per-employee totals and table 1 to the detail rows behind them.
        /// </summary>
        public static SalesByCashierSubmission Rep_Get_Sales_ByCashier(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSalesByCashier");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SalesByCashierSubmission
            {
                EmployeeTotalsList = ds.Tables[0].ToIEnumerable<EmployeeTotals>()  as List<Models.CurrentModels.SalesByCashier.EmployeeTotals>,
                EmployeeDetailsList = ds.Tables[1].ToIEnumerable<EmployeeDetails>()   as List<Models.CurrentModels.SalesByCashier.EmployeeDetails>
            };
        }

        /// <summary>
        /// Uses the DeliverySales models, whose submission type shares its name with the one in
        /// DeliverySalesReport, hence the fully qualified return type. Table 0 maps to the basic
        /// rows and table 1 to the sale details.
        /// </summary>
        public static Models.CurrentModels.DeliverySales.DeliverySalesReportSubmission Rep_Get_Delivery_Sales(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementDeliverySales");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new Models.CurrentModels.DeliverySales.DeliverySalesReportSubmission
            {
                DeliverySalesBasicList = ds.Tables[0].ToIEnumerable<DeliverySalesBasic>() as List<Models.CurrentModels.DeliverySales.DeliverySalesBasic>,
                DeliverySaleDetailsList = ds.Tables[1].ToIEnumerable<DeliverySaleDetails>()   as List<Models.CurrentModels.DeliverySales.DeliverySaleDetails>
            };
        }

        /// <summary>
        /// Table 0 maps to cash in/out summary rows and table 1 to the individual cash in/out
        /// entries.
        /// </summary>
        public static CashInOutReportSubmission Rep_Get_Cash_In_Out(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementCashInOut");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new CashInOutReportSubmission
            {
                CashInOutBasicList = ds.Tables[0].ToIEnumerable<CashInOutBasic>() as List<Models.CurrentModels.CashInOut.CashInOutBasic>,
                CashInOutDetailsList = ds.Tables[1].ToIEnumerable<CashInOutDetails>()  as List<Models.CurrentModels.CashInOut.CashInOutDetails>
            };
        }

        /// <summary>
        /// The discount models live directly under Models.DiscountReport rather than CurrentModels.
        /// Table 0 maps to the basic discount rows and table 1 to the discounted sale details.
        /// </summary>
        public static DiscountReportSubmission Rep_Get_Discount_Report(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementDiscountReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new DiscountReportSubmission
            {
                DiscountBasicList = ds.Tables[0].ToIEnumerable<DiscountBasic>()  as List<Models.DiscountReport.DiscountBasic>,
                DiscountSaleDetailsList = ds.Tables[1].ToIEnumerable<DiscountSaleDetails>()  as List<Models.DiscountReport.DiscountSaleDetails>
            };
        }

        /// <summary>
        /// Reads three tables in order: basic profit/loss figures, sales rows and detail rows.
        /// </summary>
        public static ProfitLossReportSubmission Rep_Get_Profit_Loss(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementProfitLossReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new ProfitLossReportSubmission
            {
                ProfitLossBasicList = ds.Tables[0].ToIEnumerable<ProfitLossBasic>() as List<Models.CurrentModels.ProfitLossReport.ProfitLossBasic>,
                ProfitLossSalesList = ds.Tables[1].ToIEnumerable<ProfitLossSales>()  as List<Models.CurrentModels.ProfitLossReport.ProfitLossSales>,
                ProfitLossDetailsList = ds.Tables[2].ToIEnumerable<ProfitLossDetails>()  as List<Models.CurrentModels.ProfitLossReport.ProfitLossDetails>
            };
        }

        /// <summary>
        /// Reads three tables in order: basic rows per day, order details and day details.
        /// </summary>
        public static SaleByDayReportsubmission Rep_Get_Sale_By_Day_Report(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementSaleByDayReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new SaleByDayReportsubmission
            {
                SaleByDayBasicList = ds.Tables[0].ToIEnumerable<SaleByDayBasic>()  as List<Models.CurrentModels.SaleByDay.SaleByDayBasic>,
                SaleOrderDetailsList = ds.Tables[1].ToIEnumerable<SaleOrderDetails>() as List<Models.CurrentModels.SaleByDay.SaleOrderDetails>,
                SaleByDayDetailsList = ds.Tables[2].ToIEnumerable<SaleByDayDetails>()  as List<Models.CurrentModels.SaleByDay.SaleByDayDetails>
            };
        }

        /// <summary>
        /// PurchaseTaxBasic and PurchaseTaxDetails are qualified because the PurchaseTaxDetails
        /// models define types with the same names. Table 0 maps to the basic rows and table 1 to
        /// the details.
        /// </summary>
        public static PurchaseTaxSummaryReportSubmission Rep_Get_Purchase_Tax_Summary(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementPurchaseTaxSummary");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new PurchaseTaxSummaryReportSubmission
            {
                PurchaseTaxBasicList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.PurchaseTaxSummaryReport.PurchaseTaxBasic>()  as List<Models.CurrentModels.PurchaseTaxSummaryReport.PurchaseTaxBasic>,
                PurchaseTaxDetailsList = ds.Tables[1].ToIEnumerable<Models.CurrentModels.PurchaseTaxSummaryReport.PurchaseTaxDetails>()  as List<Models.CurrentModels.PurchaseTaxSummaryReport.PurchaseTaxDetails>
            };
        }

        /// <summary>
        /// Returns a ReportModel rather than a Submission type. Table 0 maps to basic purchase tax
        /// rows and table 1 to purchase tax info rows.
        /// </summary>
        public static PurchaseTaxDetailsReportModel Rep_Get_Purchase_Tax_Details(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementPurchaseTaxDetails");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new PurchaseTaxDetailsReportModel
            {
                PurchaseTaxBasicList = ds.Tables[0].ToIEnumerable<Models.CurrentModels.PurchaseTaxDetails.PurchaseTaxBasic>()  as List<Models.CurrentModels.PurchaseTaxDetails.PurchaseTaxBasic>,
                PurchaseTaxInfoList = ds.Tables[1].ToIEnumerable<PurchaseTaxInfo>()  as List<Models.CurrentModels.PurchaseTaxDetails.PurchaseTaxInfo>
            };
        }

        /// <summary>
        /// Sends the same store code and date range parameters as the sales reports. The returned
        /// model carries a list of basic inventory item rows and a list of item detail rows.
        /// </summary>
        public static InventoryStatusReportSubmission Rep_Get_Inventory_Status_Report(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementInventoryStatusReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new InventoryStatusReportSubmission
            {
                InventoryItemBasicList = ds.Tables[0].ToIEnumerable<InventoryItemBasic>() as List<Models.CurrentModels.InventoryStatusReport.InventoryItemBasic>,
                InventoryItemDetailsList = ds.Tables[0].ToIEnumerable<InventoryItemDetails>() as List<Models.CurrentModels.InventoryStatusReport.InventoryItemDetails>
            };
        }

        /// <summary>
        /// Sends the store code and date range to the expenses procedure and returns a basic
        /// expense list together with an expense detail list.
        /// </summary>
        public static ExpenseReportSubmission Rep_Get_Expenses_Report(string storeCode, string startDate, string endDate)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementExpensesReport");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            return new ExpenseReportSubmission
            {
                ExpenseBasicList = ds.Tables[00].ToIEnumerable<ExpenseBasic>()  as List<Models.CurrentModels.Expense.ExpenseBasic>,
                ExpenseDetailsList = ds.Tables[00].ToIEnumerable<ExpenseDetails>()  as List<Models.CurrentModels.Expense.ExpenseDetails>
            };
        }

        /// <summary>
        /// Unlike the report methods, this one parses startDate and endDate itself, so both must be
        /// yyyyMMdd strings. The procedure must return fifteen tables: eight parallel chart series
        /// (tables 0 to 7), then sales by type, by hour and by employee, and top and low categories
        /// and items (tables 8 to 14). A period of 1 rolls daily points into one point per calendar
        /// month, and any other value keeps daily points and pads the gaps.
        /// </summary>
        public static DashboardSubmission Get_Dashboard(string storeCode, string startDate, string endDate, int period, int count)
        {
            CommandParameter commandParameter = new CommandParameter("sp_PB_GetManagementDashboard");

            commandParameter.AddParameter("@Store_CODE", storeCode);
            commandParameter.AddParameter("@Start_Date", startDate);
            commandParameter.AddParameter("@End_Date", endDate);
            commandParameter.AddParameter("@Period", period);
            commandParameter.AddParameter("@Count", count);

            DataSet ds = new CDataLayerBase(VarDataLayer.AccessBackoffice).GetProc(ref commandParameter);

            // Holds one OverviewCharts per row of table 0, with one date/value pair for each of
            // the eight series.
            List<OverviewCharts> myOverviewCharts = new List<OverviewCharts>();

            #region Overview Charts

            // Tables 0 to 7 are read as parallel series by row index, so row i must describe the
            // same day in every table. The loop length comes from table 0, the total sales series.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Copying row i into an empty clone lets the shared mapper turn just that row into
                // a DateValuePair list.
                var t_totalsales = ds.Tables[0].Clone();
                // Always true for table 0 inside this loop, so the sales list always receives
                // exactly one row.
                if (ds.Tables[0].Rows.Count > i && ds.Tables[0].Rows[i] != null)
                {
                    t_totalsales.Rows.Add(ds.Tables[0].Rows[i].ItemArray);
                }
                var t_totalcosts = ds.Tables[1].Clone();
                // When a series table is shorter than table 0, its clone stays empty and the
                // fallback below supplies a zero value.
                if (ds.Tables[1].Rows.Count > i && ds.Tables[1].Rows[i] != null)
                {
                    t_totalcosts.Rows.Add(ds.Tables[1].Rows[i].ItemArray);
                }
                var t_totalexpenses = ds.Tables[2].Clone();
                if (ds.Tables[2].Rows.Count > i && ds.Tables[2].Rows[i] != null)
                {
                    t_totalexpenses.Rows.Add(ds.Tables[2].Rows[i].ItemArray);
                }
                var t_totalgproc = ds.Tables[3].Clone();
                if (ds.Tables[3].Rows.Count > i && ds.Tables[3].Rows[i] != null)
                {
                    t_totalgproc.Rows.Add(ds.Tables[3].Rows[i].ItemArray);
                }
                var t_totalnproc = ds.Tables[4].Clone();
                if (ds.Tables[4].Rows.Count > i && ds.Tables[4].Rows[i] != null)
                {
                    t_totalnproc.Rows.Add(ds.Tables[4].Rows[i].ItemArray);
                }
                var t_totaltax = ds.Tables[5].Clone();
                if (ds.Tables[5].Rows.Count > i && ds.Tables[5].Rows[i] != null)
                {
                    t_totaltax.Rows.Add(ds.Tables[5].Rows[i].ItemArray);
                }
                var t_totalamt = ds.Tables[6].Clone();
                if (ds.Tables[6].Rows.Count > i && ds.Tables[6].Rows[i] != null)
                {
                    t_totalamt.Rows.Add(ds.Tables[6].Rows[i].ItemArray);
                }
                var t_totaldisc = ds.Tables[7].Clone();
                if (ds.Tables[7].Rows.Count > i && ds.Tables[7].Rows[i] != null)
                {
                    t_totaldisc.Rows.Add(ds.Tables[7].Rows[i].ItemArray);
                }


                // Each list holds at most one pair, because each source clone holds at most one
                // row.
                var tr_total_sales = t_totalsales.ToIEnumerable<DateValuePair>() as List<DateValuePair>;
                var tr_total_costs = t_totalcosts.ToIEnumerable<DateValuePair>() as List<DateValuePair>;
                var tr_total_expenses = t_totalexpenses.ToIEnumerable<DateValuePair>() as List<DateValuePair>;
                var tr_total_gproc = t_totalgproc.ToIEnumerable<DateValuePair>() as List<DateValuePair>;
                var tr_total_nproc = t_totalnproc.ToIEnumerable<DateValuePair>()as List<DateValuePair>;
                var tr_total_tax = t_totaltax.ToIEnumerable<DateValuePair>()as List<DateValuePair>;
                var tr_total_amt = t_totalamt.ToIEnumerable<DateValuePair>() as List<DateValuePair>;
                var tr_total_disc = t_totaldisc.ToIEnumerable<DateValuePair>() as List<DateValuePair>;

                // A missing series point becomes a zero-value pair dated like the sales point of
                // the same row. A present point keeps the date from its own table, which is why
                // the rows must line up by day.
                OverviewCharts result = new OverviewCharts
                {
                    TotalSalesSeriesValues = (tr_total_sales.Count > 0) ? tr_total_sales[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalCostSeriesValues = (tr_total_costs.Count > 0) ? tr_total_costs[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalExpenseSeriesValues = (tr_total_expenses.Count > 0) ? tr_total_expenses[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalGrossProfitSeriesValues = (tr_total_gproc.Count > 0) ? tr_total_gproc[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalNetProfitSeriesValues = (tr_total_nproc.Count > 0) ? tr_total_nproc[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalTaxSeriesValues = (tr_total_tax.Count > 0) ? tr_total_tax[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalAmountSeriesValues = (tr_total_amt.Count > 0) ? tr_total_amt[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                    TotalDiscountSeriesValues = (tr_total_disc.Count > 0) ? tr_total_disc[0] : new DateValuePair(tr_total_sales[0].Date, 0),
                };

                myOverviewCharts.Add(result);
            }
            
            #endregion

            #region Fill in all dates

            //end of Overview block
            int yyyy = ConvertUtil.Instance.ToInt32(startDate.Substring(0, 4));
            // Characters 0 to 3 are the year, 4 and 5 the month, and 6 and 7 the day. A string
            // shorter than eight characters throws from Substring, and an out-of-range month or
            // day throws from the DateTime constructor, so the exception leaves this method.
            int MM = ConvertUtil.Instance.ToInt32(startDate.Substring(4, 2));
            int dd = ConvertUtil.Instance.ToInt32(startDate.Substring(6, 2));
            // The time is fixed at midnight so that the day loop and the range tests below compare
            // whole days.
            DateTime dateBegin = new DateTime(yyyy, MM, dd, 0, 0, 0);

            yyyy = ConvertUtil.Instance.ToInt32(endDate.Substring(0, 4));
            MM = ConvertUtil.Instance.ToInt32(endDate.Substring(4, 2));
            dd = ConvertUtil.Instance.ToInt32(endDate.Substring(6, 2));
            // The end date is inclusive, because the day loop below runs while the date is at or
            // before dateEnd.
            DateTime dateEnd = new DateTime(yyyy, MM, dd, 0, 0, 0);
            // filled_list is what the method returns. It stays empty until one of the two blocks
            // below fills it.
            List<OverviewCharts> filled_list = new List<OverviewCharts>();

            // Any period other than 1 keeps one point per day and adds a zero point for each day
            // with no row, so the chart has a point for every day of the range even when the
            // procedure returns no rows.
            if (period != 1)
            {
                //Init the charts first
                //in case the data is empty
                for (DateTime date = dateBegin; date <= dateEnd; date = date.AddDays(1))
                {
                    // Days are matched by string comparison, so this key only finds rows whose
                    // Date text has the same yyyyMMdd form. A row in another form is kept, but its
                    // day also receives a zero entry.
                    string date_v2 = date.ToString("yyyyMMdd");

                    //check if the day already exist for total sales
                    int index_of_respective_day = myOverviewCharts.FindIndex(arr => arr.TotalSalesSeriesValues.Date == date_v2);

                    //if not exist, add basic data zero for the day
                    if (index_of_respective_day == -1)
                    {
                        // A day with no row gets all eight series set to zero for that date.
                        OverviewCharts result = new OverviewCharts
                        {
                            TotalSalesSeriesValues = new DateValuePair(date_v2, 0),
                            TotalCostSeriesValues = new DateValuePair(date_v2, 0),
                            TotalExpenseSeriesValues = new DateValuePair(date_v2, 0),
                            TotalGrossProfitSeriesValues = new DateValuePair(date_v2, 0),
                            TotalNetProfitSeriesValues = new DateValuePair(date_v2, 0),
                            TotalTaxSeriesValues = new DateValuePair(date_v2, 0),
                            TotalAmountSeriesValues = new DateValuePair(date_v2, 0),
                            TotalDiscountSeriesValues = new DateValuePair(date_v2, 0)
                        };
                        myOverviewCharts.Add(result);
                    }
                }
                //Order List
                filled_list = myOverviewCharts.OrderBy(obj => obj.TotalSalesSeriesValues.Date).ToList();
                // Sorting on the date text gives calendar order because the yyyyMMdd fields are
                // zero-padded and put the year first, so day 09 sorts before day 10. The padded
                // days were appended after the real rows, so without this sort they would trail at
                // the end.
                myOverviewCharts = filled_list;
            }
            #endregion

            #region Reform every year monthly

            // Period 1 rolls the raw daily rows, which were not padded, into one point per
            // calendar month from the month of startDate through the month of endDate. The start
            // day is ignored, so the first month is summed from its 1st.
            if (period == 1)
            {
                //reform list for monthly report
                yyyy = ConvertUtil.Instance.ToInt32(startDate.Substring(0, 4));
                MM = ConvertUtil.Instance.ToInt32(startDate.Substring(4, 2));
                dd = ConvertUtil.Instance.ToInt32(1);
                // dte_begin and dte_end bound the current month, from its first day to its last as
                // given by DaysInMonth, so a 28-day month ends on the 28th.
                DateTime dte_begin = new DateTime(yyyy, MM, dd, 0, 0, 0);

                // dte_end is midnight of the month's last day. That still includes the whole day,
                // because the row dates parsed below are also at midnight.
                DateTime dte_end = new DateTime(yyyy, MM, DateTime.DaysInMonth(dte_begin.Year, dte_begin.Month));

                int idx = 0;
                // The loop runs while the month's first day is on or before dateEnd. A range
                // starting in month 3 and ending in month 5 therefore yields three points, for
                // months 3, 4 and 5, even when some of those months have no rows.
                while(dateEnd >= dte_begin)
                {
                    // All eight totals restart at zero for each month.
                    decimal v_totalSales = 0;
                    decimal v_totalCosts = 0;
                    decimal v_totalExpenses = 0;
                    decimal v_totalGrossProfit = 0;
                    decimal v_totalNetProfit = 0;
                    decimal v_totalTax = 0;
                    decimal v_totalAmount = 0;
                    decimal v_totalDiscount = 0;
                    // Every raw row is scanned once per month, so the work grows with the number
                    // of rows times the number of months.
                    foreach (OverviewCharts chart in myOverviewCharts)
                    {
                        // Only rows with a positive total sales value enter the sums. A day whose
                        // sales value is zero or negative adds nothing to any series, costs and
                        // expenses included.
                        if (chart.TotalSalesSeriesValues.Value > 0)
                        {
                            // The row date is sliced the same way as the range bounds, so it must
                            // also be in yyyyMMdd form.
                            yyyy = ConvertUtil.Instance.ToInt32(chart.TotalSalesSeriesValues.Date.Substring(0, 4));
                            MM = ConvertUtil.Instance.ToInt32(chart.TotalSalesSeriesValues.Date.Substring(4, 2));
                            dd = ConvertUtil.Instance.ToInt32(chart.TotalSalesSeriesValues.Date.Substring(6, 2));

                            DateTime local_date = new DateTime(yyyy, MM, dd, 0, 0, 0);
                            // Both ends are inclusive, which together with the midnight times
                            // counts every day of the month once.
                            if (local_date >= dte_begin && local_date <= dte_end)
                            {
                                v_totalSales += chart.TotalSalesSeriesValues.Value;
                                v_totalCosts += chart.TotalCostSeriesValues.Value;
                                v_totalExpenses += chart.TotalExpenseSeriesValues.Value;
                                v_totalGrossProfit += chart.TotalGrossProfitSeriesValues.Value;
                                v_totalNetProfit += chart.TotalNetProfitSeriesValues.Value;
                                v_totalTax += chart.TotalTaxSeriesValues.Value;
                                v_totalAmount += chart.TotalAmountSeriesValues.Value;
                                v_totalDiscount += chart.TotalDiscountSeriesValues.Value;
                            }
                        }
                    }
                    // Each monthly point is dated on the first day of its month.
                    var ondate = dte_begin.ToString("yyyyMMdd");
                    filled_list.Add(new OverviewCharts
                    {
                        TotalSalesSeriesValues = new DateValuePair(ondate, v_totalSales),
                        TotalCostSeriesValues = new DateValuePair(ondate, v_totalCosts),
                        TotalExpenseSeriesValues = new DateValuePair(ondate, v_totalExpenses),
                        TotalGrossProfitSeriesValues = new DateValuePair(ondate, v_totalGrossProfit),
                        TotalNetProfitSeriesValues = new DateValuePair(ondate, v_totalNetProfit),
                        TotalTaxSeriesValues = new DateValuePair(ondate, v_totalTax),
                        TotalAmountSeriesValues = new DateValuePair(ondate, v_totalAmount),
                        TotalDiscountSeriesValues = new DateValuePair(ondate, v_totalDiscount)
                    });

                    // The next window starts on the 1st of the following month and ends on that
                    // month's last day. AddMonths also rolls month 12 over into month 1 of the
                    // next year.
                    dte_begin = dte_begin.AddMonths(1);
                    dte_begin = new DateTime(dte_begin.Year, dte_begin.Month, 1, 0, 0, 0);
                    dte_end = new DateTime(dte_begin.Year, dte_begin.Month, DateTime.DaysInMonth(dte_begin.Year, dte_begin.Month));
                    idx++;
                }
            }

            #endregion

            
            // Period and the date range echo the caller's inputs. OverviewCharts is the padded
            // daily list or the monthly list built above, and tables 8 to 14 are mapped directly
            // without reshaping.
            return new DashboardSubmission
            {
                Period = period,

                DateTimeRange = new DateTimeRange
                {
                    From = startDate,
                    To = endDate,
                },

                //Body - Overview Chart
                OverviewCharts = filled_list,

                //Body - Sales by Type Pie Chart
                SalesByType =  ds.Tables[8].ToIEnumerable<SaleByType>()  as List<SaleByType>,


                //Body - Sales by Hour | Filtered Range of period
                SalesByHour =  ds.Tables[9].ToIEnumerable<SaleByHour>()  as List<SaleByHour>,

                //Body - Sales by Employess | Filtered Range of period
                SalesByEmployees =  ds.Tables[10].ToIEnumerable<SaleByEmployees>()  as List<SaleByEmployees>,

                //Body - Products Return for each total item return by order by return order.
                TopCategories =  ds.Tables[11].ToIEnumerable<OrderInfo>()  as List<OrderInfo>,
                LowCategories =  ds.Tables[12].ToIEnumerable<OrderInfo>()  as List<OrderInfo>,
                TopItems =  ds.Tables[13].ToIEnumerable<OrderInfo>()  as List<OrderInfo>,
                LowItems =  ds.Tables[14].ToIEnumerable<OrderInfo>()  as List<OrderInfo>
            };
        }

        /// <summary>
        /// Send Notification for Management APP
        /// </summary>
        public async Task SendNotify(POPsManagemntNotificationType notifyType, object parameters)
        {
            // Sends one push message per branch topic. Every early return and every exception ends
            // the call without sending anything further or reporting why.
            try
            {
                string method = string.Empty;
                string title = string.Empty;
                string body = string.Empty;
                // ManagementBranches is a pipe-separated list of branch topic prefixes, read from
                // the login state at call time.
                string branchList = LoginSystem.Instance.ManagementBranches;

                if (branchList == null)
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(branchList) || branchList.Split('|').Count() < 1)
                {
                    return;
                }

                //Check connection
                Ping pinger = new Ping();
                // The reachability check pings a fixed host with a 15000 ms timeout and runs
                // synchronously, so the caller can wait up to 15 seconds before the first await. A
                // failed reply means no messages are sent, and a throwing Send is absorbed by the
                // catch below.
                PingReply reply = pinger.Send("connectivity-check.example", 15000);
                if (reply.Status != IPStatus.Success)
                {
                    return;
                }

                // The MethodAttribute on the enum member supplies the topic suffix for this
                // notification type. GetMember looks the member up by name, so a value with no
                // named member, such as a cast number, finds nothing and ends the call.
                Type myType1 = typeof(POPsManagemntNotificationType);
                string method_v1 = null;
                MemberInfo[] myMemInfo1 = myType1.GetMember(notifyType.ToString());
                if (myMemInfo1.Length > 0)
                {
                    var methodAttr = myMemInfo1[0].GetCustomAttribute<MethodAttribute>();
                    if (methodAttr != null)
                    {
                        method_v1 = methodAttr.Name;
                    }
                }

                // Without a suffix there is no topic to address, so types lacking the attribute
                // are never sent.
                if (string.IsNullOrWhiteSpace(method_v1))
                {
                    return;
                }

                // Each case expects parameters to be an object array with a fixed layout. A wrong
                // type makes the array null so indexing throws, and a non-numeric amount makes
                // double.Parse throw; either way the catch drops the notification. Types with no
                // case here are still sent, with an empty title and body.
                switch (notifyType)
                {
                    case POPsManagemntNotificationType.Tender:
                        var array_v1 = parameters as object[];
                        // Element 0 is the check number and element 1 the amount. Amounts are
                        // parsed with the current culture and shown with three decimals, so 12.5
                        // becomes 12.500.
                        var amt = double.Parse(array_v1[1].ToString()).ToString("0.000");
                        body = string.Format("Check Number: {0}{1}Order Amount: {2}", array_v1[0].ToString(), System.Environment.NewLine, amt);
                        title = "Order Tendered";
                        break;
                    case POPsManagemntNotificationType.CashierIn:
                        var array_v2 = parameters as object[];
                        // Element 0 is the cash-in amount, formatted to three decimals.
                        body = string.Format("Amount: {0}", double.Parse(array_v2[0].ToString()).ToString("0.000"));
                        title = "Cashier In";
                        break;
                    case POPsManagemntNotificationType.CashierOut:
                        var array_v3 = parameters as object[];
                        bool endDay_v3 = false;
                        // When element 0 is the text "0" the message is a normal cashier-out, and
                        // any other text marks end of day.
                        if (array_v3[0].ToString() == "0")
                        {
                            endDay_v3 = false;
                        }
                        else
                        {
                            endDay_v3 = true;
                        }

                        // Elements 1 to 3 are the cash-in, cash-out and over/short amounts, joined
                        // into a single body with "|" separators.
                        body = string.Format("Cashier-In Amount: {0}|Cashier-Out Amount: {1}|Cash Over/Short Amount: {2}", double.Parse(array_v3[1].ToString()).ToString("0.000"), double.Parse(array_v3[2].ToString()).ToString("0.000"), double.Parse(array_v3[3].ToString()).ToString("0.000"));
                        title = (endDay_v3) ? "Cashier Out (End of Day)" : "Cashier Out";
                        break;
                    case POPsManagemntNotificationType.CancelledOrder:
                        var array_v4 = parameters as object[];
                        bool isVoid_v4 = false;
                        if (array_v4[0].ToString() == "1")
                        {
                            isVoid_v4 = false;
                        }
                        else
                        {
                            isVoid_v4 = true;
                        }
                        // Element 2 is the amount and element 0 picks the title. Element 1 is not
                        // read.
                        body = string.Format("Amount: {0}", double.Parse(array_v4[2].ToString()).ToString("0.000"));
                        body = body.Replace("|", System.Environment.NewLine);
                        title = (isVoid_v4) ? "Order Refund" : " Order Void";
                        break;
                    case POPsManagemntNotificationType.UnAuthorized:
                        var array_v5 = parameters as object[];
                        // Element 0 becomes the title as given, and element 1 is the employee
                        // name.
                        body = string.Format("Employee Name: {0}", array_v5[1].ToString());
                        title = array_v5[0].ToString();
                        break;
                    case POPsManagemntNotificationType.PCTimeChanged:
                        var array_v6 = parameters as object[];
                        // Elements 0 and 1 are the old and new date text, shown exactly as passed.
                        // Element 2 appears in square brackets in the title.
                        body = string.Format("Date changed from: {0} to {1}", array_v6[0].ToString(), array_v6[1]).ToString();
                        title = string.Format("[{0}]", array_v6[2]) + " Is trying to change the date has been changed";
                        break;
                }

                // Splitting on '|' can produce empty entries, for example from a trailing
                // separator, and the loop skips them.
                string[] branches = branchList.Split('|');

                // Send to each Shop
                foreach (string shop in branches)
                {
                    if (!string.IsNullOrWhiteSpace(shop))
                    {
                        // The topic is the branch text followed directly by the attribute's method
                        // name, so branch A1 with method X gives the topic /topics/A1X.
                        string urlPath = shop + method_v1;

                        //Instantiate a new http client
                        using (var client = new HttpClient())
                        {
                            // The payload carries only the topic address and a notification block
                            // holding the title and body.
                            var value_v1 = new
                            {
                                to = "/topics/" + urlPath,
                                notification = new
                                {
                                    title = title,
                                    body = body,
                                },
                            };

                            var dataSetting = JsonConvert.SerializeObject(value_v1);
                            var httpContent_v2 = new StringContent(dataSetting, Encoding.UTF8, "application/json");
                            // The server key goes in the Authorization header under the "key"
                            // scheme, in the form the push endpoint reads.
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("key", "=FCM_SERVER_KEY_PLACEHOLDER");

                            // Branches are posted one after another. A network failure throws into
                            // the catch and skips the remaining branches, while a non-success
                            // status does not throw and the loop continues.
                            HttpResponseMessage response = await client.PostAsync("https://fcm.googleapis.com/fcm/send", httpContent_v2);

                            var msg = await response.Content.ReadAsStringAsync();
                        }
                    }
                }
            }
            catch
            {

            }
        }
    }
}
