/*
 * Saves a zip code through BLZipCode on the connection from MRAServiceProviderTests.Database,
 * reads it back, changes its delivery fee and reads it again.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Retail.Tests.MRA;
using Retail.Util;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// A BackOffice maintenance class's save and load through its DL class and procedures, against
    /// the local MariaDB: the zip codes with their delivery fees.
    /// </summary>
    public class BLZipCodeTests
    {
        [Fact]
        public void ANewZipCodeIsSavedReadBackAndItsFeeChanged()
        {
            IAccessLayer db = MRAServiceProviderTests.Database();
            // The test row is removed with a parameterised delete, so a rerun can insert the same
            // ZIP.
            var clear = new CommandParameter("DELETE FROM PB_ZipCode WHERE ZIP = @ZIP");
            clear.AddParameter("@ZIP", "T70001");
            db.ExecSqlParam(ref clear);

            var bl = new BLZipCode(db);
            var zipCode = (ZipCode)bl.NewItem();
            zipCode.ZIP = "T70001";
            zipCode.Delivery_Fee = "3.5";
            bl.SaveData(zipCode);

            var screen = new BLZipCode(db);
            ZipCode saved = ((List<ZipCode>)screen.GetData("T70001")).Single();
            // Fees are strings, so they are compared as decimals, and a stored form such as
            // "3.5000" still equals 3.5.
            Assert.Equal(3.5m, ConvertUtil.Instance.ToDecimal(saved.Delivery_Fee));
            // Delivery_EMPCharge was never set, so it reads back as zero.
            Assert.Equal(0m, ConvertUtil.Instance.ToDecimal(saved.Delivery_EMPCharge));
            // Rows read from the database come back Unchanged, so they must be marked Modified
            // before a save does anything.
            Assert.Equal(E_RowState.Unchanged, saved.RowState);

            saved.Delivery_Fee = "4.25";
            saved.RowState = E_RowState.Modified;
            screen.SaveData(saved);

            ZipCode changed = ((List<ZipCode>)new BLZipCode(db).GetData("T70001")).Single();
            // The same SEQ shows the fee was updated in place rather than written as a new row.
            Assert.Equal(saved.SEQ, changed.SEQ);
            Assert.Equal(4.25m, ConvertUtil.Instance.ToDecimal(changed.Delivery_Fee));
        }
    }
}
