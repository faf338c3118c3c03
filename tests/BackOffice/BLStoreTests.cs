/*
 * Drives the store, till, logo and company business classes against the database and checks what
 * they write. Each fact signs in through the statically imported BLBaseCodeTests.SignIn and first
 * deletes its own test rows, so a rerun starts from the same state. The usual cycle is to create
 * an object, save it, and read it back through a fresh business object. The test then sets
 * RowState to an update or delete value, saves again and rereads. Some results are checked by
 * direct SQL through the same statically imported Sql helper.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Xunit;
using static Retail.Tests.BackOffice.BLBaseCodeTests;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's store, till, logo and company screens through BLStore, BLPOSUnit,
    /// BLStoreLogo and BLCompany, against the local MariaDB.
    /// </summary>
    public class BLStoreTests
    {
        /// <summary>
        /// Returns the number of rows the query yields, not the value of a COUNT(*), so callers
        /// pass SELECT * queries and compare the row count.
        /// </summary>
        private static int Count(IAccessLayer db, string sql)
        {
            return BLReceivingRegisterTests.Sql(db, sql).Rows.Count;
        }

        [Fact]
        public void StoresWithTheirWarehousesTillsAndLogosAreSavedSearchedChangedAndDeleted()
        {
            IAccessLayer db = SignIn();
            // Rows are cleared from the store table and from each child table keyed by Store_CODE.
            // Otherwise warehouses, tills, logos or policies left by an earlier run would remain
            // and could break the reads and counts below.
            foreach (string table in new[] { "PB_Store", "PB_WareHouse", "PB_POSUnit", "PB_StoreLogo", "PB_CustomerPolicy" })
            {
                Sql(db, "DELETE FROM " + table + " WHERE Store_CODE IN ('T121', 'T122')");
            }

            var bl = new BLStore();
            // GetData loads the list before NewItem and the saves, the same order the other facts
            // in this file use for these classes.
            bl.GetData();
            var north = (Store)bl.NewItem();
            north.Store_CODE = "T121";
            north.Name = "North";
            // Each child row is marked Added so SaveData inserts it together with its store.
            north.WareHouseList.Add(new WareHouse { Store_CODE = "T121", WareHouse_CODE = "01", Name = "Back room", RowState = E_RowState.Added });
            // The till's WareHouse_CODE refers to the back room warehouse added just above.
            north.POSUnitList.Add(new POSUnit { Store_CODE = "T121", POS_CODE = "01", Name = "Till 1", WareHouse_CODE = "01", RowState = E_RowState.Added });
            north.CustomerPolicyList.Add(new CustomerPolicy { Policy_CODE = "P1", Store_CODE = "T121", Name = "Credit", PolicyValue = "100", RowState = E_RowState.Added });
            bl.SaveData(north);
            var south = (Store)bl.NewItem();
            south.Store_CODE = "T122";
            south.Name = "South";
            // South is saved through SaveBase, with only a logo image set, and the BLStoreLogo
            // read below shows that this path also writes the logo row.
            south.m_StoreLogo.StoreImage = new byte[] { 1, 2, 3 };
            bl.SaveBase(south);

            var screen = new BLStore();
            screen.GetData();
            List<Store> found = screen.SearchData("T12");
            // The search text matches both codes, and the test expects North before South, in the
            // order of their codes T121 and T122.
            Assert.Equal(new[] { "North", "South" }, found.Select(s => s.Name));
            Store saved = found[0];
            // Type is never set on the object, so "S" must be filled in by NewItem, the save or
            // the read.
            Assert.Equal("S", saved.Type);
            Assert.Equal("Back room", saved.WareHouseList.Single().Name);
            Assert.Equal("01", saved.POSUnitList.Single().WareHouse_CODE);
            // The customer policy is checked in the table directly, since the read-back store is
            // not asserted for it.
            Assert.Equal(1, Count(db, "SELECT * FROM PB_CustomerPolicy WHERE Store_CODE = 'T121' AND PolicyValue = '100'"));
            // GetData returns the logos of every store, so the test picks the one for T122.
            Assert.Equal(new byte[] { 1, 2, 3 }, ((List<StoreLogo>)new BLStoreLogo().GetData()).Single(l => l.Store_CODE == "T122").StoreImage);

            Store renamed = found[1];
            renamed.Name = "South Mall";
            // The save decides between insert, update and delete from RowState, so a changed
            // object must be marked by hand.
            renamed.RowState = E_RowState.Modified;
            screen.SaveData(renamed);
            saved.RowState = E_RowState.Deleted;
            // The store's warehouses and tills are marked Deleted along with it, and the zero-till
            // count at the end checks that their rows go too.
            saved.WareHouseList.ForEach(w => w.RowState = E_RowState.Deleted);
            saved.POSUnitList.ForEach(p => p.RowState = E_RowState.Deleted);
            screen.SaveData(saved);

            var reread = new BLStore();
            reread.GetData();
            // Only the renamed South store is left under the search text.
            Assert.Equal(new[] { "South Mall" }, reread.SearchData("T12").Select(s => s.Name));
            Assert.Equal(0, Count(db, "SELECT * FROM PB_POSUnit WHERE Store_CODE = 'T121'"));
        }

        [Fact]
        public void TillsAreAddedAndChangedButNotDeleted()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_POSUnit WHERE Store_CODE = 'T123'");

            var bl = new BLPOSUnit();
            bl.GetData();
            foreach (string code in new[] { "01", "02" })
            {
                // This class uses the Insert, Update and Delete members of E_RowState rather than
                // Added, Modified and Deleted.
                bl.SaveData(new POSUnit { Store_CODE = "T123", POS_CODE = code, Name = "Till " + code, WareHouse_CODE = "01", RowState = E_RowState.Insert });
            }
            var screen = new BLPOSUnit();
            POSUnit second = ((List<POSUnit>)screen.GetData()).Single(p => p.Store_CODE == "T123" && p.POS_CODE == "02");
            Assert.Equal("Till 02", second.Name);
            // MRA_Enabled was not set when saving, so a new till reads back with it false.
            Assert.False(second.MRA_Enabled);

            second.MRA_Enabled = true;
            second.RowState = E_RowState.Update;
            screen.SaveData(second);
            Assert.True(((List<POSUnit>)new BLPOSUnit().GetData()).Single(p => p.Store_CODE == "T123" && p.POS_CODE == "02").MRA_Enabled);

            second.RowState = E_RowState.Delete;
            // Deleting a till through BLPOSUnit throws JalvaNiaException, so tills can be added
            // and changed but not removed here.
            Assert.Throws<JalvaNiaException>(() => screen.SaveData(second));
        }

        [Fact]
        public void LogosAreSavedReadBackReplacedAndDeleted()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_StoreLogo WHERE Store_CODE IN ('T124', 'T125')");

            var bl = new BLStoreLogo();
            bl.GetData();
            foreach (string store in new[] { "T124", "T125" })
            {
                var logo = (StoreLogo)bl.NewItem();
                logo.Store_CODE = store;
                // The last byte comes from the store code's fourth character, so T124 gets '4' and
                // T125 gets '5', which makes the two images distinguishable.
                logo.StoreImage = new byte[] { 0x89, 0x50, (byte)store[3] };
                bl.SaveData(logo);
            }
            var screen = new BLStoreLogo();
            // GetData returns every store's logo, so only this fact's two stores are kept.
            List<StoreLogo> logos = ((List<StoreLogo>)screen.GetData()).FindAll(l => l.Store_CODE == "T124" || l.Store_CODE == "T125");
            Assert.Equal(new byte[] { 0x89, 0x50, (byte)'5' }, logos.Single(l => l.Store_CODE == "T125").StoreImage);

            logos[0].StoreImage = new byte[] { 7 };
            logos[0].RowState = E_RowState.Modified;
            screen.SaveData(logos[0]);
            logos[1].RowState = E_RowState.Deleted;
            // After one logo is replaced and the other deleted, the final read must find exactly
            // one logo, holding the replacement image.
            screen.SaveData(logos[1]);

            List<StoreLogo> stored = ((List<StoreLogo>)new BLStoreLogo().GetData()).FindAll(l => l.Store_CODE == "T124" || l.Store_CODE == "T125");
            Assert.Equal(new byte[] { 7 }, stored.Single().StoreImage);
        }

        [Fact]
        public void TheCompanyAndItsOwnerAreSavedAndReadBack()
        {
            SignIn();
            var bl = new BLCompany();
            // BLCompany.GetData returns the single Company object, with its owner in Customer.
            var company = (Company)bl.GetData();
            // The original values are kept so the shared company row can be restored at the end.
            string name = company.BusinessName;
            string owner = company.Customer.Name;
            string city = company.City;
            company.BusinessName = "T12 Trading";
            company.City = "Port Louis";
            company.Customer.Name = "T12 Owner";
            // One SaveData writes both the company fields and the owner's name.
            bl.SaveData(company);

            var saved = (Company)new BLCompany().GetData();
            Assert.Equal("T12 Trading", saved.BusinessName);
            Assert.Equal("Port Louis", saved.City);
            Assert.Equal("T12 Owner", saved.Customer.Name);

            saved.BusinessName = name;
            saved.City = city;
            saved.Customer.Name = owner;
            // The originals are written back so other tests and later runs see the company as it
            // was.
            bl.SaveData(saved);
            Assert.Equal(name, ((Company)new BLCompany().GetData()).BusinessName);
        }
    }
}
