/*
 * Registers a base code that names an add-in assembly and class for the model, then opens the card
 * VAN class. It checks that the class loaded a type implementing the credit card processor
 * interface.
 */
using Retail.BusinessLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.Device
{
    public class UChargeAddInLoadTests
    {
        [Fact]
        public void Open_LoadsTheCardAddInNamedByTheModelsBaseCode()
        {
            var bash = new BASH { BASH_CODE = "V00" };
            bash.m_ListBasD.Add(new BASD { BASH_CODE = "V00", BAS_CODE = "UCHARGE", Field1 = "UChargePaymentAddIn.dll", Field2 = "UChargePaymentAddIn.AddInImp.UChargeProcessor" });
            VarObject.g_BasInfo.m_BASHList.Add(bash);
            try
            {
                var van = new BLVANUCharge(new POSDevice { ModelCode = "UCHARGE" });
                van.Open();

                Assert.True(van.State);
                Assert.True(typeof(Jalvania.AddIn.Tender.CreditCard.ICreditCardProcessor).IsAssignableFrom(van.ClassType));
            }
            finally
            {
                // Removed in finally because g_BasInfo is global and would otherwise keep the
                // entry for later tests.
                VarObject.g_BasInfo.m_BASHList.Remove(bash);
            }
        }
    }
}
