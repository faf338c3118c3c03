/*
 * Checks that auto-mail layout groups are stored, changed and deleted through
 * BLAutoMailLayoutOptionsGroup, and that BLAutoMailExportOptionsGroup and
 * BLAutoMailLayoutOptionsGroup each save a whole changed list at once. Both tests work on rows
 * keyed by T14G, T21E and T21G codes, which they clear or REPLACE first so the tests can run
 * again. The first test moves one group through SaveData as added, modified and deleted, and reads
 * it back through Stored after each step. The second test loads groups by LIKE pattern, marks them
 * all Modified with ChangeListRowState and writes them with UpdateAll. The Sql and Database
 * helpers come in through the static import of BLReceivingRegisterTests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Xunit;
using static Retail.Tests.BackOffice.BLReceivingRegisterTests;

namespace Retail.Tests.AutoMail
{
    /// <summary>
    /// The auto-mail layout groups kept through BLAutoMailLayoutOptionsGroup: a new group stored,
    /// changed and deleted; the export and layout groups' lists changed and saved at once.
    /// </summary>
    public class LayoutOptionsGroupTests
    {
        /// <summary>
        /// Each call builds a new BL so the result comes from the database, not from the list held
        /// by the test's own bl. If GetData returns another type, the `as` cast gives null and the
        /// next Single or Empty throws.
        /// </summary>
        private static List<AutoMailLayoutOptionsGroup> Stored()
        {
            return new BLAutoMailLayoutOptionsGroup().GetData("T14G") as List<AutoMailLayoutOptionsGroup>;
        }

        [Fact]
        public void ANewGroupIsStoredChangedAndDeletedWithItsReports()
        {
            IAccessLayer db = Database();
            // The rows counted at the end of the test are cleared before the group row, so that
            // rows left by an aborted run cannot make Single() fail or the count come out
            // non-zero.
            Sql(db, "DELETE FROM PB_AutoMailLayoutOptions WHERE Group_Code = 'T14G'");
            Sql(db, "DELETE FROM PB_AutoMailLayoutOptionsGroup WHERE Group_Code = 'T14G'");

            var bl = new BLAutoMailLayoutOptionsGroup();
            var group = (AutoMailLayoutOptionsGroup)bl.NewItem();
            group.Group_Code = "T14G";
            group.GName = "Weekly";
            group.OptionsGroup_Code = "EXP1";
            group.Store_Code = "1000";
            group.DaysBefore = "-7";
            group.DaysAfter = "0";
            group.TimeOutMinuts = "2";
            // LastSendedTime is a string, so it holds the local time in the current culture's
            // default format.
            group.LastSendedTime = DateTime.Now.ToString();
            group.MenuManagers.Add(new MenuManager { MenuID = "R9001" });
            bl.SaveData(group);

            // Assert.Same checks reference identity: saving a new item is expected to keep this
            // instance in the BL's list, not a copy of it.
            Assert.Same(group, bl.AutoMailLayoutOptionsGroupList.Single());
            AutoMailLayoutOptionsGroup stored = Stored().Single();
            Assert.Equal(("Weekly", "EXP1", "-7"), (stored.GName, stored.OptionsGroup_Code, stored.DaysBefore));
            Assert.Equal(new[] { "R9001" }, stored.MenuManagers.Select(m => m.MenuID));

            group.GName = "Weekly, tills";
            // The list is replaced, not added to. The read-back expects only R9002, so a Modify
            // save replaces the stored reports instead of appending to them.
            group.MenuManagers = new List<MenuManager> { new MenuManager { MenuID = "R9002" } };
            group.RowState = E_RowState.Modify;
            bl.SaveData(group);
            stored = Stored().Single();
            Assert.Equal("Weekly, tills", stored.GName);
            Assert.Equal(new[] { "R9002" }, stored.MenuManagers.Select(m => m.MenuID));

            // A Delete save is expected to remove the group in three places: from its table, from
            // bl's in-memory list, and from the report rows under its code.
            group.RowState = E_RowState.Delete;
            bl.SaveData(group);
            Assert.Empty(Stored());
            Assert.Empty(bl.AutoMailLayoutOptionsGroupList);
            Assert.Equal(0L, Convert.ToInt64(Sql(db, "SELECT COUNT(*) FROM PB_AutoMailLayoutOptions WHERE Group_Code = 'T14G'").Rows[0][0]));
        }

        [Fact]
        public void EveryChangedGroupOfTheListsIsSaved()
        {
            IAccessLayer db = Database();
            // REPLACE INTO deletes any row with the same key and inserts it again, so leftovers
            // from a failed run cannot cause duplicate-key errors.
            Sql(db, "REPLACE INTO PB_AutoMailExportOptionsGroup (OptionsGroup_Code, Name) VALUES ('T21E1', 'One'), ('T21E2', 'Two')");
            Sql(db, "REPLACE INTO PB_AutoMailLayoutOptionsGroup (Group_Code, GName) VALUES ('T21G1', 'One'), ('T21G2', 'Two')");

            var exports = new BLAutoMailExportOptionsGroup();
            exports.GetData("T21E%");
            exports.AutoMailExportOptionsGroupList.ForEach(g => g.Name += ", changed");
            // Changing Name in memory only edits the objects. Marking every loaded group Modified
            // is what makes UpdateAll write each of them.
            exports.ChangeListRowState(E_RowState.Modified);
            exports.UpdateAll();
            var layouts = new BLAutoMailLayoutOptionsGroup();
            layouts.GetData("T21G%");
            layouts.AutoMailLayoutOptionsGroupList.ForEach(g => g.GName += ", changed");
            layouts.ChangeListRowState(E_RowState.Modified);
            layouts.UpdateAll();

            Assert.Equal(new[] { "One, changed", "Two, changed" }, ((List<AutoMailExportOptionsGroup>)new BLAutoMailExportOptionsGroup().GetData("T21E%")).Select(g => g.Name));
            Assert.Equal(new[] { "One, changed", "Two, changed" }, ((List<AutoMailLayoutOptionsGroup>)new BLAutoMailLayoutOptionsGroup().GetData("T21G%")).Select(g => g.GName));
            // Cleanup runs only when every assertion passes. The REPLACE setup lets the next run
            // start over if it does not.
            Sql(db, "DELETE FROM PB_AutoMailExportOptionsGroup WHERE OptionsGroup_Code LIKE 'T21E%'; DELETE FROM PB_AutoMailLayoutOptionsGroup WHERE Group_Code LIKE 'T21G%'");
        }
    }
}
