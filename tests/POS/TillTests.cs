using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Device;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// The till as its program builds it, on the local MariaDB (database/90_till.sql): the splash
    /// loads the till's caches, BLPOSMainAbstract.GetBLPOSMain takes the till's form (here a form
    /// of the test's own that answers what the till asks of it), items are scanned by barcode and
    /// the bill is tendered and saved in each mode. The test's till is POS 13 of store 1000.
    /// </summary>
    public class TillTests
    {
        private const string Store = "1000";
        private const string Till = "13";

        private static IAccessLayer Database()
        {
            return new Mssql
            {
                DatabaseInfo = new DatabaseInfo { Server = "127.0.0.1", Database = "retail", User = EncryptUtil.Instance.EncryptString("retail"), Password = EncryptUtil.Instance.EncryptString("retail") },
            };
        }

        /// <summary>
        /// The till's own rows: two items (T13-A at 1.99 under a 10 % tax, T13-B at 2.49 untaxed), the
        /// till itself with the store's receipt settings; then the till starts from its splash.
        /// </summary>
        private static void StartTill(LoginPOS.E_POSMode mode)
        {
            VarDataLayer.AccessBackoffice = VarDataLayer.AccessPOS = Database();
            LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;
            CommandParameter setup = new CommandParameter(
                "INSERT IGNORE INTO PB_Tax (Tax_Code, Name, TaxType, Rate) VALUES ('T13', 'Till tax', '1', '10');" +
                "INSERT IGNORE INTO PB_TaxSalesH (TaxSalesH_CODE, Name, TaxAdd) VALUES ('T13', 'Till tax', '0');" +
                "INSERT IGNORE INTO PB_TaxSalesD (TaxSalesH_CODE, Tax_Code, TaxLocation_CODE) VALUES ('T13', 'T13', '01');" +
                "INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, OutPrice, InPrice, OutRateBracket) VALUES" +
                " ('T13-A', 'Milk', 'I0100', '130000000001', '1.99', '1.00', 'T13'), ('T13-B', 'Bread', 'I0100', '130000000002', '2.49', '1.50', '');" +
                "INSERT IGNORE INTO PB_POSUnit (Store_CODE, POS_CODE, Name, WareHouse_CODE) VALUES (@Store, @Till, 'POS 13', '01');" +
                "INSERT IGNORE INTO PB_ReceiptPrintSetting (Store_CODE, POS_CODE, BillType, INO, ReceiptCode, ReportCode, HIDE)" +
                " SELECT r.Store_CODE, @Till, r.BillType, r.INO, r.ReceiptCode, r.ReportCode, r.HIDE FROM PB_ReceiptPrintSetting r WHERE r.Store_CODE = @Store AND r.POS_CODE = '01';");
            setup.AddParameter("@Store", Store);
            setup.AddParameter("@Till", Till);
            VarDataLayer.AccessPOS.ExecSqlParam(ref setup);

            LoginPOS.Instance.StoreCode = Store;
            LoginPOS.Instance.POSCode = Till;
            LoginEmployee.Instance.Employee_CODE = "SERVICE";
            LoginEmployee.Instance.Store_CODE = Store;
            LoginSystem.Instance.SetConfigFile("POS");
            new BLPOSSplash().Load_Data();
            LoginPOS.Instance.ChangePOSMode(mode);
        }

        [Fact]
        public void SaleScannedByBarcode_IsSavedWithCashAndAPartialCheck_AndItsReceiptPrints()
        {
            string port = Path.GetTempFileName();
            try
            {
                StartTill(LoginPOS.E_POSMode.Sale);
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(port);
                Form form = new Form();
                BLPOSMainAbstract till = BLPOSMainAbstract.GetBLPOSMain(form.Till);
                till.POSExpansion = new BLPOSExpansion();

                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000001"));
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000001"));
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000002"));
                POSH bill = till.IPOSMainHBiz.POSH;
                Assert.Equal(6.87m, ConvertUtil.Instance.ToDecimal(bill.Total));

                form.Check = new POSAC { PayAmount = "2.00", IDNo = "1001" };
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100424" });
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "10" });

                POSH saved = ReadBill(bill.BillNumber);
                Assert.Equal("10", saved.BillType);
                Assert.Equal(6.87m, ConvertUtil.Instance.ToDecimal(saved.Total));
                Assert.Equal(new[] { "T13-A", "T13-B" }, saved.POSDList.Select(d => d.Item_CODE));
                Assert.Equal(new[] { 2m, 1m }, saved.POSDList.Select(d => ConvertUtil.Instance.ToDecimal(d.Quantity)));
                Assert.Equal(new[] { "Check:2.00", "Cash:4.87" }, saved.POSACList.Select(a => a.PaymentType + ":" + ConvertUtil.Instance.RoundAmount(a.PayAmount, 2, 0)));
                Assert.Equal(5.13m, ConvertUtil.Instance.ToDecimal(saved.ChangeAmount));

                string printed = GenericThermalPrinter.PlainText(File.ReadAllText(port, System.Text.Encoding.GetEncoding(28591)));
                Assert.Contains("Milk", printed);
                Assert.Contains("6.87", printed);
            }
            finally
            {
                LoginDevice.Instance.DeviceThermalPrinter = null;
                File.Delete(port);
            }
        }

        private static POSH ReadBill(string billNumber)
        {
            DLPOSH dl = new DLPOSH(VarDataLayer.AccessPOS);
            CommandParameter cm = dl.spView_POSH_Get(Store, Till, "", "", "", billNumber);
            dl.GetDataSetProc(ref cm);
            return (POSH)dl.FillData(cm);
        }

        /// <summary>
        /// The till's form as far as these jobs ask it: a barcode is looked up in the store's items,
        /// a check tender is the one set beforehand; anything else asked of it gives nothing.
        /// </summary>
        private class Form : RealProxy
        {
            public Form() : base(typeof(IPOSMainFormBiz))
            {
            }

            public IPOSMainFormBiz Till { get { return (IPOSMainFormBiz)GetTransparentProxy(); } }

            public POSAC Check { get; set; }

            public List<string> Asked { get; } = new List<string>();

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Asked.Add(call.MethodName);
                object result = null;
                switch (call.MethodName)
                {
                    case "SearchBarcode":
                        result = new BLItem().GetDataList(LoginPOS.Instance.StoreCode, (string)call.Args[0]).FirstOrDefault();
                        break;
                    case "PaymentCheck":
                        result = Check;
                        break;
                    default:
                        Type type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                        result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                        break;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
