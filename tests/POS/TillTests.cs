using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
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
    public partial class TillTests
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
        /// The till's own rows: items T13-A at 1.99 under a 10 % tax, T13-B at 2.49 untaxed, T13-R a
        /// rental at 5.00, and the till itself with the store's receipt settings and devices; then the till starts
        /// from its splash in the mode.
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
                "INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, OutPrice, InPrice, OutRateBracket, RentalSection) VALUES" +
                " ('T13-R', 'Ladder', 'I0100', '130000000003', '5.00', '0', '', '1');" +
                "INSERT IGNORE INTO PB_POSUnit (Store_CODE, POS_CODE, Name, WareHouse_CODE) VALUES (@Store, @Till, 'POS 13', '01');" +
                "INSERT IGNORE INTO PB_ReceiptPrintSetting (Store_CODE, POS_CODE, BillType, INO, ReceiptCode, ReportCode, HIDE)" +
                " SELECT r.Store_CODE, @Till, r.BillType, r.INO, r.ReceiptCode, r.ReportCode, r.HIDE FROM PB_ReceiptPrintSetting r WHERE r.Store_CODE = @Store AND r.POS_CODE = '01';" +
                "INSERT IGNORE INTO PB_POSDevice (Store_CODE, POS_CODE, SettingType, ModelCode, ModelName, Port)" +
                " SELECT d.Store_CODE, @Till, d.SettingType, d.ModelCode, d.ModelName, d.Port FROM PB_POSDevice d WHERE d.Store_CODE = @Store AND d.POS_CODE = '01';");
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
                TillForm form = new TillForm();
                BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000001", "130000000001", "130000000002");
                LoginDevice.Instance.DeviceThermalPrinter = new GenericThermalPrinter(port);
                POSH bill = till.IPOSMainHBiz.POSH;
                Assert.Equal(6.87m, ConvertUtil.Instance.ToDecimal(bill.Total));

                form.Check = new POSAC { PayAmount = "2.00", IDNo = "1001" };
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100424" });
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "10" });
                string first = form.Saved.BillNumber;

                // The next bill starts empty and is saved as a bill of its own.
                Assert.Empty(till.IPOSMainHBiz.POSH.POSDList);
                Assert.True(till.IPOSItemBiz.SearchBarcode("130000000002"));
                till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "5" });
                Assert.NotEqual(first, form.Saved.BillNumber);
                Assert.Equal(new[] { "T13-B" }, ReadBill(form.Saved.BillNumber).POSDList.Select(d => d.Item_CODE));

                POSH saved = ReadBill(first);
                Assert.Equal("10", saved.BillType);
                Assert.Equal(6.87m, ConvertUtil.Instance.ToDecimal(saved.Total));
                Assert.Equal(new[] { "T13-A", "T13-B" }, saved.POSDList.Select(d => d.Item_CODE));
                Assert.Equal(new[] { 2m, 1m }, saved.POSDList.Select(d => ConvertUtil.Instance.ToDecimal(d.Quantity)));
                Assert.Equal(new[] { "PF101:2.00", "PF100:4.87" }, saved.POSACList.Select(a => a.PaymentType + ":" + ConvertUtil.Instance.RoundAmount(a.PayAmount, 2, 0)));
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

        [Fact]
        public void QuantityChange_MovesTheLineAndTheTotal()
        {
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, new TillForm(), "130000000001", "130000000001", "130000000002");
            Assert.Equal(6.87m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.Total));

            LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Add(new RoleMenuControl { MenuID = "100392", UseLevel = "1" });
            Assert.Null(Answer(DialogResult.OK, () => TypeIn(till, "3")));

            POSD bread = till.IPOSMainHBiz.POSH.POSDList.Single(d => d.Item_CODE == "T13-B");
            Assert.Equal(7.47m, ConvertUtil.Instance.ToDecimal(bread.Amount));
            Assert.Equal(11.85m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.Total));
        }

        /// <summary>An amount typed into the input box before the cash key is the amount tendered; the bill stays open for the rest.</summary>
        [Fact]
        public void TypedAmount_IsTenderedByTheCashKey()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000002");

            till.IPOSInputBoxBiz.InputBox_EditValueChanged(new DevExpress.XtraEditors.TextEdit { Text = "1" }, EventArgs.Empty);
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423" });

            Assert.Null(form.Saved);
            Assert.Equal(new[] { "PF100:1.00" }, till.IPOSMainHBiz.POSH.POSACList.Select(a => a.PaymentType + ":" + ConvertUtil.Instance.RoundAmount(a.PayAmount, 2, 0)));
        }

        /// <summary>A deleted line and the cancelled bill's last line are written to the modify log (PB_LOGMODIFY).</summary>
        [Fact]
        public void DeletedLineAndCancelledBill_AreWrittenToTheModifyLog()
        {
            CommandParameter clear = new CommandParameter("DELETE FROM PB_LOGMODIFY WHERE Store_CODE = @Store AND POS_CODE = @Till;" +
                " INSERT IGNORE INTO PB_RoleMenuControl (RoleID, MenuID, UseLevel) VALUES ('1', '100410', '1')");
            clear.AddParameter("@Store", Store);
            clear.AddParameter("@Till", Till);
            VarDataLayer.AccessPOS = Database();
            VarDataLayer.AccessPOS.ExecSqlParam(ref clear);
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, new TillForm(), "130000000001", "130000000002");

            till.IPOSItemBiz.Action(new POSButton { ButtonValue = POSButton.UnitData.ItemDelete });
            Answer(DialogResult.Yes, () => till.IPOSItemBiz.Action(new POSButton { ButtonValue = POSButton.UnitData.ItemDelete }));

            CommandParameter read = new CommandParameter("SELECT Item_CODE, ProcessType, OriginalQuantity, Reg_Employee FROM PB_LOGMODIFY WHERE Store_CODE = @Store AND POS_CODE = @Till ORDER BY SEQ");
            read.AddParameter("@Store", Store);
            read.AddParameter("@Till", Till);
            var logs = VarDataLayer.AccessPOS.GetSqlParam(ref read).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray));
            Assert.Equal(new[] { "T13-B 0 1 SERVICE", "T13-A 0 1 SERVICE" }, logs);
        }

        /// <summary>A sale whose customer asked for the receipt by mail queues the mail (PB_MailManage) with the receipt's image (A0197 Field7 on).</summary>
        [Fact]
        public void SaleWithMailAsked_QueuesTheReceiptMail()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000002");
            BASD mailSetting = VarObject.g_BasInfo.GetBASD("A0197");
            string inUse = mailSetting.Field7;
            try
            {
                mailSetting.Field7 = "1";
                POSH bill = till.IPOSMainHBiz.POSH;
                bill.MemberName = "T21 customer";
                bill.Mail = "t21@example.com";
                bill.MailChk = "1";
                // No receipt printer here: the till says so, and the user closes the box.
                Answer(DialogResult.OK, () => till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "5" }));

                CommandParameter read = new CommandParameter("SELECT MemberName, Mail, AddFile, ProcessType FROM PB_MailManage WHERE Store_CODE = @Store AND POS_CODE = @Till AND LINK_ID = @Bill");
                read.AddParameter("@Store", Store);
                read.AddParameter("@Till", Till);
                read.AddParameter("@Bill", form.Saved.BillNumber);
                System.Data.DataRow mail = VarDataLayer.AccessPOS.GetSqlParam(ref read).Tables[0].Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("T21 customer t21@example.com 0", mail["MemberName"] + " " + mail["Mail"] + " " + mail["ProcessType"]);
                Assert.True(File.Exists((string)mail["AddFile"]));
            }
            finally
            {
                mailSetting.Field7 = inUse;
            }
        }

        /// <summary>A quote is saved with its due date, read back, and recalled on a sale (100478) as a quote still valid.</summary>
        [Fact]
        public void Quote_IsSavedForItsCustomer_AndReadBack_AndRecalledOnASale()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Quote, form, "130000000001", "130000000002");
            POSH bill = till.IPOSMainHBiz.POSH;
            // The customer as the order's customer form gives it: name, date, due date.
            bill.MemberName = "T13 customer";
            bill.SaleDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string due = bill.SaleDueDate = DateTime.Now.AddDays(7).ToString("yyyy-MM-dd");

            Assert.True(till.IPOSMainHBiz.SaveQuoteBill());

            POSH saved = AssertSaved(form.Saved, "", 4.68m);
            Assert.Equal(due, saved.SaleDueDate);
            BLPOSMainAbstract sale = Scan(LoginPOS.E_POSMode.Sale, new TillForm { Bill = saved });
            string asked = Answer(DialogResult.No, () => sale.IPOSMainHBiz.Action(new POSButton { ButtonValue = "100478" }));
            Assert.Null(asked);
            Assert.Equal(new[] { "T13-A", "T13-B" }, sale.IPOSMainHBiz.POSH.POSDList.Select(d => d.Item_CODE));
        }

        /// <summary>
        /// A rental is saved with its deposit, due date and rental lines, read back, recalled
        /// (100664) and returned (100584): its lines are saved as returned.
        /// </summary>
        [Fact]
        public void Rental_IsSavedWithItsDepositAndLines_ReadBack_AndReturned()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Rental, form);
            POSH bill = till.IPOSMainHBiz.POSH;
            bill.MemberName = "T13 customer";
            string due = bill.SaleDueDate = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd");
            Assert.True(till.IPOSItemBiz.SearchBarcode("130000000003"));

            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "1" });

            POSH saved = AssertSaved(form.Saved, "16", 5m);
            Assert.Equal(1m, ConvertUtil.Instance.ToDecimal(saved.Deposit));
            Assert.Equal(due, saved.SaleDueDate);
            Rental rental = saved.POSDList.Single().Rental;
            Assert.Equal(due, rental.ReturnDate);
            Assert.False(string.IsNullOrEmpty(rental.RentalDate));

            string link = saved.LINK_ID; // the till takes the recalled bill as its own and starts anew after the return
            BLPOSMainAbstract back = Scan(LoginPOS.E_POSMode.Rental, new TillForm { Bill = saved });
            back.IPOSMainHBiz.Action(new POSButton { ButtonValue = "100664" });
            // No receipt printer here: the till says so, and the user closes the box.
            Answer(DialogResult.OK, () => back.IPOSMainHBiz.Action(new POSButton { ButtonValue = "100584" }));

            CommandParameter read = CDataLayerBase.NewCommand("SELECT Status FROM PB_Rental WHERE LINK_ID = @Link", "@Link", link);
            Assert.Contains("2", VarDataLayer.AccessPOS.GetSqlParam(ref read).Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r["Status"]));
        }

        /// <summary>A saved sale recalled for a refund (100524) is a bill of negative lines and totals.</summary>
        [Fact]
        public void SavedSale_IsRecalledAsARefundOfNegativeLinesAndTotals()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000001");
            Answer(DialogResult.OK, () => till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "5" }));

            BLPOSMainAbstract refund = Scan(LoginPOS.E_POSMode.Sale, new TillForm { Bill = ReadBill(form.Saved.BillNumber) });
            refund.IPOSMainHBiz.Action(new POSButton { ButtonValue = "100524" });

            POSH draft = refund.IPOSMainHBiz.POSH;
            Assert.Equal(new[] { "T13-A:-1:-1.99" }, draft.POSDList.Select(d => d.Item_CODE + ":" + ConvertUtil.Instance.ToDecimal(d.Quantity) + ":" + ConvertUtil.Instance.ToDecimal(d.Amount)));
            Assert.Equal(-2.19m, ConvertUtil.Instance.ToDecimal(draft.Total));

            // Tendered in cash, the refund is a bill of its own: the sale it refunds stays as it was.
            TillForm refundForm = new TillForm();
            refund.OnSaveComplete += (sender, e) => refundForm.Saved = (POSH)ObjectUtil.Instance.CopyObject(refund.IPOSMainHBiz.POSH);
            Answer(DialogResult.OK, () => refund.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "-2.19" }));
            Assert.NotEqual(form.Saved.BillNumber, refundForm.Saved.BillNumber);
            Assert.Equal(-2.19m, ConvertUtil.Instance.ToDecimal(ReadBill(refundForm.Saved.BillNumber).Total));
            AssertSaved(form.Saved, "10", 2.19m);
        }

        [Fact]
        public void WorkOrder_IsSavedForItsCustomer_AndReadBack()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.WorkOrder, form, "130000000001");
            POSH bill = till.IPOSMainHBiz.POSH;
            bill.MemberName = "T13 customer";

            Assert.True(till.IPOSMainHBiz.SaveWorkOrderBill());

            AssertSaved(form.Saved, "14", 2.19m);
        }

        /// <summary>A layaway saved with a deposit, then recalled (100503) and paid off: the payment is a bill of its own, the first keeps its deposit.</summary>
        [Fact]
        public void Layaway_IsSavedForItsCustomer_AndReadBack_AndItsLastPaymentIsABillOfItsOwn()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Layaway, form, "130000000002");
            POSH bill = till.IPOSMainHBiz.POSH;
            bill.MemberName = "T13 customer";
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "2" });

            Assert.True(till.IPOSMainHBiz.SaveLayawayBill());

            string deposit = AssertSaved(form.Saved, "13", 2.49m).BillNumber;
            form.Bill = ReadBill(deposit);
            till.IPOSMainHBiz.Action(new POSButton { ButtonValue = "100503" });
            till.IPOSMainHBiz.POSH.MemberName = "T13 customer";
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "1" });

            Assert.NotEqual(deposit, form.Saved.BillNumber);
            Assert.Equal(new[] { "PF100:2.00" }, ReadBill(deposit).POSACList.Select(a => a.PaymentType + ":" + ConvertUtil.Instance.RoundAmount(a.PayAmount, 2, 0)));
            Assert.Equal(new[] { "PF100:0.49" }, ReadBill(form.Saved.BillNumber).POSACList.Select(a => a.PaymentType + ":" + ConvertUtil.Instance.RoundAmount(a.PayAmount, 2, 0)));
        }

        [Fact]
        public void HeldSale_IsSavedAsAReservedBill_AndReadBack()
        {
            TillForm form = new TillForm();
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, form, "130000000002");

            string asked = Answer(DialogResult.Yes, () => Assert.True(till.IPOSMainHBiz.HoldBill()));

            Assert.Equal("3073", asked);
            AssertSaved(form.Saved, "12", 2.49m);
        }

        [Fact]
        public void WorkOrderWithoutLines_IsRefusedAndNotSaved()
        {
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.WorkOrder, new TillForm());
            POSH bill = till.IPOSMainHBiz.POSH;
            bill.MemberName = "T13 customer";

            string shown = Answer(DialogResult.OK, () => Assert.False(till.IPOSMainHBiz.SaveWorkOrderBill()));

            Assert.Equal("4574", shown);
            Assert.True(string.IsNullOrEmpty(bill.BillNumber));
        }

        /// <summary>A started till of the mode (with the program's expansion) that has scanned the barcodes.</summary>
        private static BLPOSMainAbstract Scan(LoginPOS.E_POSMode mode, TillForm form, params string[] barcodes)
        {
            StartTill(mode);
            BLPOSMainAbstract till = BLPOSMainAbstract.GetBLPOSMain(form.Till);
            till.POSExpansion = new BLPOSExpansion();
            // The till starts its next bill once one is saved; the form keeps the saved one as it was.
            till.OnSaveComplete += (sender, e) => form.Saved = (POSH)ObjectUtil.Instance.CopyObject(till.IPOSMainHBiz.POSH);
            foreach (string barcode in barcodes)
            {
                Assert.True(till.IPOSItemBiz.SearchBarcode(barcode));
            }
            return till;
        }

        /// <summary>Types the text into the till's input box and presses Enter, as the till's form sends it.</summary>
        private static void TypeIn(BLPOSMainAbstract till, string text)
        {
            till.IPOSInputBoxBiz.InputBox_KeyDown(new DevExpress.XtraEditors.TextEdit { Text = text }, new KeyEventArgs(Keys.Return));
        }

        /// <summary>The bill as saved, read back: its bill type and total, and the bill's lines.</summary>
        private static POSH AssertSaved(POSH bill, string billType, decimal total)
        {
            Assert.False(string.IsNullOrEmpty(bill.BillNumber));
            POSH saved = ReadBill(bill.BillNumber);
            Assert.Equal(billType, saved.BillType);
            Assert.Equal(total, ConvertUtil.Instance.ToDecimal(saved.Total));
            Assert.Equal(bill.POSDList.Select(d => d.Item_CODE), saved.POSDList.Select(d => d.Item_CODE));
            return saved;
        }

        /// <summary>Runs the till's step, answering the message boxes it shows as the user would; the first box's caption.</summary>
        private static string Answer(DialogResult answer, Action step)
        {
            string caption = null;
            bool done = false;
            Thread user = new Thread(() =>
            {
                while (!done)
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.DialogResult == DialogResult.None);
                    if (box != null)
                    {
                        box.Invoke(new Action(() => { caption = caption ?? box.Text; box.DialogResult = answer; }));
                    }
                    Thread.Sleep(100);
                }
            });
            user.Start();
            try
            {
                step();
            }
            finally
            {
                done = true;
                user.Join();
            }
            return caption;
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
        /// a check tender, a picked customer and a picked bill are the ones set beforehand, a rental
        /// return is confirmed, a scale item weighed as it is and a coupon kept; anything else asked of it gives nothing.
        /// </summary>
        private class TillForm : RealProxy
        {
            public TillForm() : base(typeof(IPOSMainFormBiz))
            {
            }

            public IPOSMainFormBiz Till { get { return (IPOSMainFormBiz)GetTransparentProxy(); } }

            public POSAC Check { get; set; }

            /// <summary>The bill the till saved last.</summary>
            public POSH Saved { get; set; }

            /// <summary>The bill the user picks where the till asks for a saved one.</summary>
            public POSH Bill { get; set; }

            public Customer Customer { get; set; }

            /// <summary>The coupon number the till handed to the form.</summary>
            public string Coupon { get; set; }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object result = null;
                switch (call.MethodName)
                {
                    case "SearchBarcode":
                        result = new BLItem().GetDataList(LoginPOS.Instance.StoreCode, (string)call.Args[0]).FirstOrDefault();
                        break;
                    case "PaymentCheck":
                        result = Check;
                        break;
                    case "SearchCustomer":
                        result = Customer;
                        break;
                    case "SearchBill":
                    case "BillRefund":
                        result = Bill;
                        break;
                    case "RentalReturn":
                    case "ScaleItemSearch":
                        result = true;
                        break;
                    case "UseCoupon":
                        Coupon = (string)call.Args[0];
                        break;
                    case "GetReceiptImage":
                        result = new System.Drawing.Bitmap(1, 1);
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
