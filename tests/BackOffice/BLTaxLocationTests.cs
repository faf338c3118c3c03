/*
 * Checks BLTaxLocation against the database with one fact. The fact clears its test rows, inserts
 * two locations (one with two alias rows), and reads them back through a new business object. It
 * also checks DuplicateAliasCheck, then changes a name and deletes one alias through Update_Data.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Xunit;
using static Retail.Tests.BackOffice.BLBaseCodeTests;

namespace Retail.Tests.BackOffice
{
    /// <summary>The BackOffice's tax location screen through BLTaxLocation, against the local MariaDB.</summary>
    public class BLTaxLocationTests
    {
        [Fact]
        public void LocationsWithTheirOtherNamesAreSavedReadBackAndChanged()
        {
            IAccessLayer db = SignIn();
            Sql(db, "DELETE FROM PB_TaxLocationAlias WHERE TaxLocation_CODE IN ('T121', 'T122')");
            // Alias rows are deleted before their locations, children first.
            Sql(db, "DELETE FROM PB_TaxLocation WHERE TaxLocation_CODE IN ('T121', 'T122')");

            var bl = new BLTaxLocation();
            bl.GetDataAll();
            TaxLocation city = bl.NewItem();
            city.TaxLocation_CODE = "T121";
            city.Name = "T12 City";
            city.TaxLocationAliasList.Add(new TaxLocationAlias { Arias = "T12 Town", RowState = E_RowState.Added });
            city.TaxLocationAliasList.Add(new TaxLocationAlias { Arias = "T12 Borough", RowState = E_RowState.Added });
            // Insert_Data writes the location together with its alias list.
            bl.Insert_Data(city);
            TaxLocation county = bl.NewItem();
            county.TaxLocation_CODE = "T122";
            county.Name = "T12 County";
            county.Type = "COUNTY";
            bl.Insert_Data(county);

            var screen = new BLTaxLocation();
            List<TaxLocation> locations = screen.GetDataAll().FindAll(l => l.TaxLocation_CODE.StartsWith("T12"));
            // Type was only set for the county, so "CITY" for the first location is filled in by
            // NewItem or the save.
            Assert.Equal(new[] { "CITY", "COUNTY" }, locations.Select(l => l.Type));
            // The aliases come back sorted, Borough before Town, although Town was added first.
            Assert.Equal(new[] { "T12 Borough", "T12 Town" }, locations[0].TaxLocationAliasList.Select(a => a.Arias));
            // The check is true when another location already uses the alias: Town belongs to
            // T121, so asking for T122 finds it and asking for T121 does not.
            Assert.True(screen.DuplicateAliasCheck("T122", "T12 Town"));
            Assert.False(screen.DuplicateAliasCheck("T121", "T12 Town"));

            TaxLocation changed = locations[0];
            changed.Name = "T12 Metro";
            changed.RowState = E_RowState.Modified;
            // Given the sorted order, index 0 is Borough, so only Town should remain after the
            // update.
            changed.TaxLocationAliasList[0].RowState = E_RowState.Deleted;
            screen.Update_Data(changed);

            TaxLocation saved = new BLTaxLocation().GetDataAll().Single(l => l.TaxLocation_CODE == "T121");
            Assert.Equal("T12 Metro", saved.Name);
            Assert.Equal("T12 Town", saved.TaxLocationAliasList.Single().Arias);
        }
    }
}
