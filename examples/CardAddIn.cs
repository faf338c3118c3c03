// The card add-in chain: 005's BLVANUCharge loads the add-in (015) its device model's base code names, and takes
// two card payments and a void through it; the add-in's screen (on 016's keypad) checks the card type with 012
// and sends to the UCharge gateway its config names (the stand-in UChargeGateway.exe on 127.0.0.1:5072, which
// approves up to 1000.00). The cashier's part on the add-in's screen (keying the card, OK, closing a decline)
// is played here by a timer.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Retail.BusinessLayer;
using Retail.Object;

namespace Examples
{
    public static class CardAddInExample
    {
        private static Form screen;

        private static void Cashier(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (top == null) return;
            Func<string, object> field = name => top.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(top);
            string button = "btnOK";
            if (top != screen)
            {
                screen = top;
                ((TextBox)field("txtCardNO")).Text = "4111111111111111";
                ((TextBox)field("txtExpDate")).Text = "1230";
                Console.WriteLine("  keyed 4111111111111111, expiry 12/30, amount " + ((TextBox)field("txtRECV")).Text);
            }
            else
            {
                Console.WriteLine("  screen says: " + ((Label)field("lblMessage")).Text.Replace("\r\n", " "));
                button = "btnClose";
            }
            Control control = top.Controls.Find(button, true).First();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Show(POSAC posac)
        {
            Console.WriteLine(posac == null ? "  not approved: no payment row"
                : "  payment row: " + posac.PaymentType + " " + posac.PayAmount + ", card " + posac.IDNo + " (" + posac.CardName + "), approval " + posac.Appno + ", reference " + posac.CardTransactionID);
        }

        public static void Run()
        {
            var bash = new BASH { BASH_CODE = "V00" };
            bash.m_ListBasD.Add(new BASD { BASH_CODE = "V00", BAS_CODE = "UCHARGE", Field1 = "UChargePaymentAddIn.dll", Field2 = "UChargePaymentAddIn.AddInImp.UChargeProcessor" });
            VarObject.g_BasInfo.m_BASHList.Add(bash);

            var van = new BLVANUCharge(new POSDevice { ModelCode = "UCHARGE" }) { ProcessType = VANBase.E_ProcessType.Credit };
            van.Open();
            Console.WriteLine("BLVANUCharge.Open: state " + van.State + ", add-in " + van.ClassType);

            using (var timer = new Timer { Interval = 500 })
            {
                timer.Tick += Cashier;
                timer.Start();
                Console.WriteLine("Payment of 25.00 (total 30.00, 5.00 paid):");
                POSAC approved = van.Payment(30m, 5m, "0");
                Show(approved);
                Console.WriteLine("Payment of 1500.00:");
                Show(van.Payment(1500m, 0m, "0"));
                if (approved != null)
                    Console.WriteLine("Void of the 25.00 payment: " + van.Cancel(approved));
            }
        }
    }
}
