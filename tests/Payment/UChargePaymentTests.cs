using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.CreditCard;
using Retail.BusinessLayer;
using Retail.Object;
using UChargePaymentAddIn.AddInImp;
using Xunit;

namespace Retail.Tests.Payment
{
    /// <summary>
    /// Card payments through the card add-in (015) as the till joins it: 005's BLVANUCharge loads the add-in its
    /// device model names, the add-in's screens send to the UCharge gateway its config names (the stand-in on
    /// 127.0.0.1:5072, approving up to 1000.00). The cashier's part on the modal screens is played by a timer.
    /// </summary>
    [Collection("Stand-in servers")]
    public class UChargePaymentTests : IDisposable
    {
        private const string Card = "4111111111111111";

        /// <summary>
        /// Mono's web request posts its completion to the thread's context; under WinForms' context that is the
        /// screen's own thread, blocked in the call, so a slow answer hangs until the timeout. Windows has no such wait.
        /// </summary>
        public UChargePaymentTests()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
        }

        public void Dispose() { WindowsFormsSynchronizationContext.AutoInstall = true; }

        [Fact]
        public void TillPayment_ApprovedComesBackAsAPayment_ItsVoidSucceeds_AnAmountOverTheLimitIsDeclined_AndAClosedScreenPaysNothing()
        {
            var bash = new BASH { BASH_CODE = "V00" };
            bash.m_ListBasD.Add(new BASD { BASH_CODE = "V00", BAS_CODE = "T11UCHARGE", Field1 = "UChargePaymentAddIn.dll", Field2 = "UChargePaymentAddIn.AddInImp.UChargeProcessor" });
            VarObject.g_BasInfo.m_BASHList.Add(bash);
            try
            {
                using (Gateway())
                {
                    var van = new BLVANUCharge(new POSDevice { ModelCode = "T11UCHARGE" }) { ProcessType = VANBase.E_ProcessType.Credit };
                    van.Open();
                    Assert.True(van.State);

                    var cashier = new Cashier(f => KeyCard(f, Card, "1230"), "btnOK", "btnClose");
                    POSAC approved = cashier.Run(() => van.Payment(30m, 5m, "0"));
                    Assert.Equal(POSAC.UnitCodePaymentType.CreditCard.Value, approved.PaymentType);
                    Assert.Equal(25m, decimal.Parse(approved.PayAmount));
                    Assert.Equal("411111XXXXXX1111", approved.IDNo);
                    Assert.False(string.IsNullOrEmpty(approved.Appno));
                    Assert.Equal(E_RowState.Inserted, approved.RowState);

                    Assert.True(van.Cancel(approved));
                    Assert.False(van.Cancel(approved)); // the gateway voided it already

                    cashier = new Cashier(f => KeyCard(f, Card, "1230"), "btnOK", "btnClose");
                    Assert.Null(cashier.Run(() => van.Payment(1500m, 0m, "0")));
                    Assert.Contains("DECLINED", cashier.Message);

                    cashier = new Cashier(f => { }, "btnClose", "btnClose"); // closed without sending
                    Assert.Null(cashier.Run(() => van.Payment(30m, 0m, "0")));

                    // A debit cancel is a refund; one that comes back unapproved cancels nothing.
                    van.ProcessType = VANBase.E_ProcessType.Debit;
                    cashier = new Cashier(f => KeyCard(f, Card, "1230"), "btnOK", "btnClose");
                    Assert.False(cashier.Run(() => van.Cancel(new POSAC { AppAmount = "1500.00", CardSwipeMethod = "Manual" })));
                }
            }
            finally
            {
                VarObject.g_BasInfo.m_BASHList.Remove(bash);
            }
        }

        [Fact]
        public void AuthorizeScreen_KeyedCardSale_IsAuthorized()
        {
            using (Gateway())
            {
                var processor = new UChargeProcessor();
                var request = new AuthRequest { PaymentData = new CCPaymentData { TransactionType = CCTransactionType.Sales, TenderAmount = 12.50m } };

                var cashier = new Cashier(f => KeyCard(f, Card, "1230"), "btnOK", "btnClose");
                ICCResponse response = cashier.Run(() => processor.Authorize(request));

                Assert.False(cashier.ForcedClose, cashier.Message);
                Assert.Equal(AuthStatus.Approved, response.AuthorizationStatus);
                Assert.Equal(12.50m, response.AuthorizedAmount);
                Assert.Equal(1, processor.GetBatchSize());
            }
        }

        /// <summary>A card swiped while the card number box is not focused is read from both its tracks.</summary>
        [Fact]
        public void AuthorizeScreen_SwipedCard_IsReadFromBothTracks()
        {
            var request = new AuthRequest { PaymentData = new CCPaymentData { TransactionType = CCTransactionType.Sales, TenderAmount = 12.50m } };
            string read = null;

            var cashier = new Cashier(f =>
            {
                Field<TextBox>(f, "txtRECV").Focus();
                foreach (char key in "%B" + Card + "^DOE/JANE^2912101?;" + Card + "=2912101?")
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { new KeyPressEventArgs(key) });
                read = Field<TextBox>(f, "txtCardNO").Text;
            }, "btnClose", "btnClose");
            cashier.Run(() => new UChargeProcessor().Authorize(request));

            Assert.Equal("411111XXXXXX1111", read);
        }

        [Fact]
        public void SettleScreen_ClosesWithOK_OnASettledBatch()
        {
            using (Gateway())
            {
                var processor = new UChargeProcessor();
                var cashier = new Cashier(f => { }, "btnSettle", "btnClose");
                ISettleResponse response = cashier.Run(() => processor.Settle(new SettleRequest()));

                Assert.False(cashier.ForcedClose);
                Assert.Equal(SettleStatus.Settled, response.SettleStatus);
            }
        }

        private static UChargeGateway.UChargeGateway Gateway()
        {
            var gateway = new UChargeGateway.UChargeGateway("http://127.0.0.1:5072/UChargeTransaction", "pos01", "pos01", 100000);
            gateway.Start();
            return gateway;
        }

        private static void KeyCard(Form form, string number, string expiry)
        {
            Field<TextBox>(form, "txtCardNO").Text = number;
            Field<TextBox>(form, "txtExpDate").Text = expiry;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Clicks a control of the form by its name, as a mouse click does.</summary>
        internal static void Click(Control root, string name)
        {
            Control control = root.Controls.Find(name, true).First();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private class SettleRequest : ISettleRequest
        {
            public string BatchID => "1";
            public List<IAuthResponse> AuthResponses { get; } = new List<IAuthResponse>();
        }

        /// <summary>
        /// The cashier at a modal screen: fills it in, presses its OK button once, and presses its close button if
        /// the screen is still open after that (ForcedClose), keeping what the screen's message line said.
        /// </summary>
        private class Cashier
        {
            private readonly Action<Form> m_Fill;
            private readonly string m_Ok, m_Close;
            private Form m_Form;

            public Cashier(Action<Form> fill, string ok, string close)
            {
                m_Fill = fill;
                m_Ok = ok;
                m_Close = close;
            }

            public bool ForcedClose { get; private set; }
            public string Message { get; private set; }

            public T Run<T>(Func<T> call)
            {
                using (var timer = new Timer { Interval = 300 })
                {
                    timer.Tick += (s, e) => Step();
                    timer.Start();
                    return call();
                }
            }

            private void Step()
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (top == null)
                    return;
                if (top.GetType().Name.Contains("MessageBox"))
                {
                    Message = string.Join(" ", top.Controls.Cast<Control>().Select(c => c.Text));
                    top.Close();
                }
                else if (top != m_Form)
                {
                    m_Form = top;
                    m_Fill(top);
                    Click(top, m_Ok);
                }
                else
                {
                    Message = Message ?? Field<Label>(top, "lblMessage").Text;
                    ForcedClose = true;
                    Click(top, m_Close);
                }
            }
        }
    }
}
