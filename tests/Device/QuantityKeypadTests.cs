using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Retail.Tests.Payment;
using Xunit;
using ZENMETOR.Util;

namespace Retail.Tests.Device
{
    public class QuantityKeypadTests
    {
        /// <summary>
        /// F_BAS_QTY's constructors first load the till's settings (clsConfig.init: Windows' INI functions and a
        /// real SQL Server, neither here), so the dialog is built as its constructor goes on after that: the form,
        /// its controls (with the keypad's clicks wired) and an input type that needs no settings (a check number).
        /// </summary>
        [Fact]
        public void QuantityDialog_KeypadTypesDigits_AndOKGivesThem()
        {
            var dialog = (F_BAS_QTY)FormatterServices.GetUninitializedObject(typeof(F_BAS_QTY));
            typeof(F_BAS_QTY).BaseType.GetConstructor(Type.EmptyTypes).Invoke(dialog, null);
            typeof(F_BAS_QTY).GetField("G_Text", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, "");
            foreach (var step in new[] { "InitializeComponent", "QtyType" })
            {
                MethodInfo method = typeof(F_BAS_QTY).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic);
                method.Invoke(dialog, method.GetParameters().Length == 0 ? null : new object[] { BASQTY.CHECK_NUM });
            }

            using (dialog)
            {
                UChargePaymentTests.Click(dialog, "btn01");
                UChargePaymentTests.Click(dialog, "btn02");
                UChargePaymentTests.Click(dialog, "btnOK");

                Assert.Equal("12", dialog.Result);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }
    }
}
