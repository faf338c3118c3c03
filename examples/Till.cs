// 005 (Retail.BusinessLayer) on the local MariaDB (database/start.sh): the BackOffice keeps an item of its own
// (BLItem), then a till of store 1000 starts from its splash, scans the item twice by barcode and takes cash for the
// sale, as the till program runs it; the till's form is a plain object of the example's own that looks a scanned
// barcode up in the store's items and answers nothing else.
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Examples
{
    public static class TillExample
    {
        private const string Barcode = "990000000001";

        public static void Run()
        {
            var info = new DatabaseInfo { Server = "127.0.0.1", Database = "retail", ConnectMode = DatabaseInfo.Mode.Sql,
                User = EncryptUtil.Instance.EncryptString("retail"), Password = EncryptUtil.Instance.EncryptString("retail") };
            VarDataLayer.AccessBackoffice = VarDataLayer.AccessPOS = new Mssql { DatabaseInfo = info, Factory = SqlServer.SqlServerFactory.Instance };
            LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;
            LoginPOS.Instance.StoreCode = "1000";
            LoginPOS.Instance.POSCode = "EX";
            LoginEmployee.Instance.Employee_CODE = "SERVICE";
            LoginEmployee.Instance.Store_CODE = "1000";
            LoginSystem.Instance.SetConfigFile("POS");

            BLItem items = new BLItem();
            Item tea = items.GetDataList("1000", Barcode).FirstOrDefault();
            if (tea == null)
            {
                tea = new Item { Item_CODE = "EXA-TEA", ItemName = "Tea", ItemType = "I0100", Barcode = Barcode, OutPrice = "3.25", InPrice = "1.00", RowState = E_RowState.Insert };
                items.SaveData(tea);
            }
            Console.WriteLine("BackOffice: item " + tea.Item_CODE + " (" + tea.ItemName + ") sells at " + tea.OutPrice);

            new BLPOSSplash().Load_Data();
            LoginPOS.Instance.ChangePOSMode(LoginPOS.E_POSMode.Sale);
            BLPOSMainAbstract till = BLPOSMainAbstract.GetBLPOSMain((IPOSMainFormBiz)new TillForm().GetTransparentProxy());
            till.POSExpansion = new BLPOSExpansion();
            till.IPOSItemBiz.SearchBarcode(Barcode);
            till.IPOSItemBiz.SearchBarcode(Barcode);
            POSH bill = till.IPOSMainHBiz.POSH;
            Console.WriteLine("till: " + string.Join(", ", bill.POSDList.Select(d => d.ItemName + " x " + ConvertUtil.Instance.ToDecimal(d.Quantity) + " = " + d.Amount))
                + "; total " + bill.Total);

            // Once the bill is saved the till starts the next one: its number is taken when the save completes.
            string billNumber = null;
            till.OnSaveComplete += (sender, e) => billNumber = till.IPOSMainHBiz.POSH.BillNumber;
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "10" });
            DLPOSH bills = new DLPOSH(VarDataLayer.AccessPOS);
            CommandParameter read = bills.spView_POSH_Get("", "", "", "", "", billNumber);
            bills.GetDataSetProc(ref read);
            POSH saved = (POSH)bills.FillData(read);
            Console.WriteLine("till: bill " + saved.BillNumber + " saved with " + saved.POSDList.Count + " line, total " + saved.Total + ", paid "
                + string.Join(", ", saved.POSACList.Select(a => a.PaymentType + " " + a.PayAmount)) + ", change " + saved.ChangeAmount);
        }

        /// <summary>The till's form: a scanned barcode is looked up in the store's items; anything else asked gives nothing.</summary>
        private class TillForm : RealProxy
        {
            public TillForm() : base(typeof(IPOSMainFormBiz))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                if (call.MethodName == "SearchBarcode")
                {
                    result = new BLItem().GetDataList(LoginPOS.Instance.StoreCode, (string)call.Args[0]).FirstOrDefault();
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
