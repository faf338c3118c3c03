using System;
using System.Linq;
using System.Windows.Forms;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// The till's other jobs (database/91_till_more.sql), on the same till as TillTests: a customer's
    /// prices, the stock check, a refund tendered by voucher, the promotions refresh and a bill kept
    /// row by row. Their rows: items T20-A (3.00, customer T20-C buys it at 2.50) and T20-S (one in
    /// stock), promotion T20-P (of an item no test sells).
    /// </summary>
    public partial class TillTests
    {
        private static void SetUpMore()
        {
            CommandParameter setup = new CommandParameter(
                "INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, OutPrice, InPrice, OutRateBracket) VALUES" +
                " ('T20-A', 'Tea', 'I0100', '200000000001', '3.00', '1.00', ''), ('T20-S', 'Soap', 'I0100', '200000000002', '1.00', '0.50', '');" +
                "INSERT IGNORE INTO PB_CustomerPrice (Store_CODE, Customer_CODE, Item_CODE, Price) VALUES (@Store, 'T20-C', 'T20-A', '2.50');" +
                "INSERT IGNORE INTO PB_Inventory (Store_CODE, Warehouse_CODE, Item_CODE, Qty) VALUES (@Store, '01', 'T20-S', 1);" +
                "INSERT IGNORE INTO PB_Promotion (Promotion_CODE, Store_CODE, Item_CODE, PromotionName, StartDate, EndDate, USECHK, HIDE)" +
                " VALUES ('T20-P', @Store, 'T20-X', 'Soap week', '2000-01-01', '2099-12-31', '1', '0');");
            setup.AddParameter("@Store", Store);
            Database().ExecSqlParam(ref setup);
        }

        [Fact]
        public void CustomerPicked_RepricesTheScannedItemAtTheCustomersPrice()
        {
            SetUpMore();
            TillForm form = new TillForm { Customer = new Customer { Customer_CODE = "T20-C", Name = "T20 customer" } };
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "200000000001");
            VarObject.g_BasInfo.GetBASD("A0202").Field2 = "1";

            till.IPOSCustomerBiz.SearchCustomer();

            POSD tea = till.IPOSMainHBiz.POSH.POSDList.Single();
            Assert.Equal(2.50m, ConvertUtil.Instance.ToDecimal(tea.SalesPrice));
            Assert.Equal(2.50m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.Total));
        }

        [Fact]
        public void StockCheck_RefusesAScanBeyondTheStock()
        {
            SetUpMore();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.BackOffice, new TillForm(), "200000000002");
            VarObject.g_BasInfo.GetBASD("A0202").Field8 = "1";

            Exception refused = Record.Exception(() => till.IPOSItemBiz.SearchBarcode("200000000002"));

            Assert.Equal(LoginLanguage.Instance.GetValue("7794"), refused?.Message);
            Assert.Equal(1m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.POSDList.Single().Quantity));
        }
    }
}
