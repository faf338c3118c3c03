using System;
using System.Linq;
using System.Windows.Forms;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.POS
{
    /// <summary>
    /// The till's keys that read the walk-in customer (A0101) and the plain settings seeded for
    /// them (database/90_till.sql, 95_devices.sql), on the same till as TillTests.
    /// </summary>
    public partial class TillTests
    {
        /// <summary>
        /// On an empty bill the mode keys change the mode, the till close asks how to close and
        /// the drawer key opens without a password; a second cash tender takes the first one's
        /// place, kept in cents; a scale item's (T13-W) weight is kept as weighed.
        /// </summary>
        [Fact]
        public void TillKeys_ModeCloseDrawerSecondCashTenderAndScaleQuantity_ReadTheSeededSettings()
        {
            CommandParameter setup = new CommandParameter("INSERT IGNORE INTO PB_Item (Item_CODE, ItemName, ItemType, Barcode, OutPrice, InPrice, OutRateBracket)" +
                " VALUES ('T13-W', 'Apples', 'I0102', '130000000004', '3.00', '1.00', '')");
            Database().ExecSqlParam(ref setup);
            BLPOSMainAbstract till = Scan(LoginPOS.E_POSMode.Sale, new TillForm());
            foreach (string key in new[] { "100379", "100373", "100367", "100462", "100392" })
            {
                LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Add(new RoleMenuControl { MenuID = key, UseLevel = "1" });
            }

            till.IPOSFunctionBiz.Action(new POSButton { ButtonValue = "100379" });
            Assert.Equal(LoginPOS.E_POSMode.Quote, LoginPOS.Instance.POSMode);
            till.IPOSFunctionBiz.Action(new POSButton { ButtonValue = "100373" });
            Assert.Equal(LoginPOS.E_POSMode.Sale, LoginPOS.Instance.POSMode);

            string asked = Answer(DialogResult.Cancel, () => till.IPOSFunctionBiz.Action(new POSButton { ButtonValue = "100367" }));
            Assert.Equal(LoginLanguage.Instance.GetValue("1850"), asked);
            Assert.Null(Record.Exception(() => till.IPOSFunctionBiz.Action(new POSButton { ButtonValue = "100462" })));

            Assert.True(till.IPOSItemBiz.SearchBarcode("130000000001"));
            Assert.True(till.IPOSItemBiz.SearchBarcode("130000000002"));
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "2" });
            till.IPOSPaymentBiz.Action(new POSButton { ButtonValue = "100423", ButtonValueExtend = "4.48" });
            POSAC cash = till.IPOSMainHBiz.POSH.POSACList.Single();
            Assert.Equal("4.48:4.48", cash.PayAmount + ":" + cash.CurrencyAmount);

            Assert.True(till.IPOSItemBiz.SearchBarcode("130000000004"));
            string raised = null;
            till.IPOSMessageBiz.OnRaiseMessage += (sender, e) => raised = ((POSMessageEventArgs)e).Message;
            Assert.Equal(Application.ProductName, Answer(DialogResult.OK, () => TypeIn(till, "2")));
            Assert.Equal(LoginLanguage.Instance.GetValue("4631"), raised);
            Assert.Equal(1m, ConvertUtil.Instance.ToDecimal(till.IPOSMainHBiz.POSH.POSDList.Single(d => d.Item_CODE == "T13-W").Quantity));
        }
    }
}
