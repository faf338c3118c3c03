/*
 * Drives the sale bill's recalculation with no till form. It swaps the shared StoreTax tables for
 * a one-tax setup, puts the till in sale mode, and builds BLPOSMainHSale over a RealProxy that
 * implements IPOSMainBiz. It then adds two lines and checks the bill type, tax, total and tax rows
 * after ModifyPOSH. A second test checks BLPOSMainHAbstract.MoneyConverter on string amounts.
 */
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Retail.BusinessLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// A sale's bill on the till: when its lines change, the sale screen's bill part
    /// (BLPOSMainHSale) takes the taxes of the lines' sales tax codes and adds up the bill.
    /// </summary>
    public class BillTotalsTests
    {
        [Fact]
        public void ChangedSaleBillTakesItsLinesTaxesAndAddsUpItsTotal()
        {
            // The tax tables belong to a singleton that other tests read, so the current lists are
            // kept here and put back in finally.
            List<Tax> taxList = StoreTax.Instance.TaxList;
            List<TaxSalesH> taxSalesHList = StoreTax.Instance.TaxSalesHList;
            StoreTax.Instance.TaxList = new List<Tax> { new Tax { Tax_Code = "VAT", Rate = "10" } };
            StoreTax.Instance.TaxSalesHList = new List<TaxSalesH> { new TaxSalesH { TaxSalesH_CODE = "T1" } };
            // Sales tax code T1 maps to the single tax VAT at rate 10, so only lines carrying T1
            // are taxed.
            StoreTax.Instance.TaxSalesHList[0].TaxSalesDList.Add(new TaxSalesD { TaxSalesH_CODE = "T1", Tax_Code = "VAT" });
            LoginPOS.Instance.ChangePOSMode(LoginPOS.E_POSMode.Sale);
            // The A0202 setting is added only when it is absent, so a setting already loaded is
            // left as it is.
            if (VarObject.g_BasInfo.GetBASD("A0202") == null)
            {
                BASH bash = new BASH { BASH_CODE = "A02" };
                bash.m_ListBasD.Add(new BASD { BASH_CODE = "A02", BAS_CODE = "A0202", Field1 = "0" });
                VarObject.g_BasInfo.m_BASHList.Add(bash);
            }

            try
            {
                MainBiz main = new MainBiz();
                // The bill is built first and handed to the proxy afterwards, because the proxy
                // hands back whatever MainH holds when the bill asks for IPOSMainHBiz.
                BLPOSMainHSale bill = new BLPOSMainHSale((IPOSMainBiz)main.GetTransparentProxy());
                main.MainH = bill;
                bill.POSH.POSDList.Add(new POSD { SNO = 1, Item_CODE = "A", Quantity = "2", DefaultPrice = "10", SalesPrice = "10", Amount = "20", TaxSalesH_CODE = "T1" });
                bill.POSH.POSDList.Add(new POSD { SNO = 2, Item_CODE = "B", Quantity = "1", DefaultPrice = "3", SalesPrice = "3", Amount = "3" });

                bill.ModifyPOSH();

                Assert.Equal("10", bill.POSH.BillType);
                Assert.Equal(2m, ConvertUtil.Instance.ToDecimal(bill.POSH.Tax));
                Assert.Equal(25m, ConvertUtil.Instance.ToDecimal(bill.POSH.Total));
                POSTAX tax = Assert.Single(bill.POSH.POSTAXList);
                Assert.Equal(1, tax.SNO);
                Assert.Equal("VAT", tax.Tax_Code);
            }
            finally
            {
                StoreTax.Instance.TaxList = taxList;
                StoreTax.Instance.TaxSalesHList = taxSalesHList;
            }
        }

        /// <summary>Money rounded by digit position: a raised 9 carries, and zero rounded half up stays zero.</summary>
        [Fact]
        public void MoneyConverter_RoundingUpCarriesANine_AndZeroRoundedHalfUpIsZero()
        {
            // Each result comes back with nine decimal places, whatever rounding was asked.
            Assert.Equal("1.300000000", BLPOSMainHAbstract.MoneyConverter("1.295", "2", "1"));
            Assert.Equal("200.000000000", BLPOSMainHAbstract.MoneyConverter("195", "1", "4"));
            Assert.Equal("0.000000000", BLPOSMainHAbstract.MoneyConverter("0", "1", "1"));
        }

        /// <summary>The sale screen around the bill part: it hands back the bill part; anything else asked of it gives nothing.</summary>
        private class MainBiz : RealProxy
        {
            /// <summary>
            /// Passing the interface type lets GetTransparentProxy be cast to IPOSMainBiz; every
            /// call on it then arrives at Invoke.
            /// </summary>
            public MainBiz() : base(typeof(IPOSMainBiz))
            {
            }

            public IPOSMainHBiz MainH { get; set; }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                // Only the IPOSMainHBiz property getter gets an answer; every other member returns
                // null.
                object result = call.MethodName == "get_IPOSMainHBiz" ? MainH : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
