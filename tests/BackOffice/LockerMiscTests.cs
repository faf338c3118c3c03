/*
 * Tests six BackOffice business classes against the database that BackOfficeLogin.Start connects
 * to. Each test first deletes, with raw SQL, any rows under its own code prefix or month, so
 * earlier runs leave nothing behind. It then stores new items, most of them made by the class's
 * NewItem, and reads them back through GetData. Next it marks one item as changed and one as
 * deleted, through RowState or, for expenses, through DataRow edits, and saves each. A last read,
 * usually through a fresh instance, must find exactly one row carrying the changed value.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's locker, reservation, subscription, notice, expense and free-key screens
    /// through their business classes, against the local MariaDB: two rows each stored, read back,
    /// changed and deleted.
    /// </summary>
    public class LockerMiscTests
    {
        [Fact]
        public void LockerGroupsAreSavedReadRenamedAndDeleted()
        {
            BackOfficeLogin.Start();
            // Clears groups left by an earlier run, so the read-back below finds exactly the two
            // groups inserted here.
            BackOfficeLogin.Sql("DELETE FROM PB_LockerH WHERE LockerH_Code LIKE 'T12H%'");
            var bl = new BLLockerH();
            foreach (var (code, name) in new[] { ("T12H1", "Front lockers"), ("T12H2", "Back lockers") })
            {
                // NewItem returns an untyped item, so it is cast. The test sets no RowState before
                // SaveData, and the read below expects both groups to be stored.
                var h = (LockerH)bl.NewItem();
                h.LockerH_Code = code;
                h.LockerH_Store_CODE = "1000";
                h.Name = name;
                bl.SaveData(h);
            }

            // GetData returns object and is cast to the list type. The Where keeps only this
            // test's groups, since store 1000 may hold others. The expected order, front then
            // back, matches code order: T12H1 before T12H2.
            var groups = ((List<LockerH>)bl.GetData("1000", false)).Where(h => h.LockerH_Code.StartsWith("T12H")).ToList();
            Assert.Equal(new[] { "Front lockers", "Back lockers" }, groups.Select(h => h.Name));
            groups[0].Name = "Entrance lockers";
            // RowState Update makes SaveData write the rename to the existing row; the delete two
            // lines down is driven the same way by RowState Delete.
            groups[0].RowState = E_RowState.Update;
            bl.SaveData(groups[0]);
            groups[1].RowState = E_RowState.Delete;
            bl.SaveData(groups[1]);

            // Reads through a new BLLockerH, so the check does not rest on the first instance's
            // list. Single fails if the deleted group survived or if the renamed one is missing.
            LockerH left = ((List<LockerH>)new BLLockerH().GetData()).Single(h => h.LockerH_Code.StartsWith("T12H"));
            Assert.Equal("Entrance lockers", left.Name);
            // T12H1 still exists, as the line above proves, yet this three-argument GetData with
            // "%", that code and true must return an empty list.
            Assert.Empty((List<LockerH>)new BLLockerH().GetData("%", "T12H1", true));
        }

        [Fact]
        public void LockersAreSavedOneAtATimeAndAsAListAndReadBack()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_LockerD WHERE LockerD_Code LIKE 'T21D%'");
            // REPLACE inserts or overwrites the T21H group, so the lockers below have a group to
            // point at. It is never deleted, so reruns reuse it.
            BackOfficeLogin.Sql("REPLACE INTO PB_LockerH (LockerH_Code, LockerH_Store_CODE, Name) VALUES ('T21H', '1000', 'Gym lockers')");
            var bl = new BLLockerD();
            // Builds a locker in group T21H whose item code is derived from its own code; for
            // example, T21D2 gets item T21-T21D2.
            LockerD Locker(string code)
            {
                var d = (LockerD)bl.NewItem();
                d.LockerD_Code = code;
                d.LockerH_Code = "T21H";
                d.Item_CODE = "T21-" + code;
                d.AdminStore = "1000";
                return d;
            }
            // The object cast sends one locker through SaveData, and the next line sends two as an
            // object array; all three must end up stored.
            bl.SaveData((object)Locker("T21D1"));
            bl.SaveData(new object[] { Locker("T21D2"), Locker("T21D3") });

            // The second argument is a LIKE pattern. The expected order is code order, T21D1 to
            // T21D3.
            var saved = (List<LockerD>)new BLLockerD().GetData("1000", "T21D%");
            Assert.Equal(new[] { "T21D1", "T21D2", "T21D3" }, saved.Select(d => d.LockerD_Code));
        }

        [Fact]
        public void ReservationItemsAreSavedFilteredByCategoryChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_Reservation WHERE Item_CODE LIKE 'T12RS%'");
            var bl = new BLReservation();
            // The two items sit in different large categories, "01" and "02", so the category
            // filter below can tell them apart.
            foreach (var (code, name, category) in new[] { ("T12RS1", "Court hour", "01"), ("T12RS2", "Sauna hour", "02") })
            {
                var r = (Reservation)bl.NewItem();
                r.Item_CODE = code;
                r.ItemName = name;
                r.LargeCategoryCode = category;
                r.AdminStore = "1000";
                bl.SaveData(r);
            }

            // With "%" as store and a null category, both items come back, in code order.
            var all = (List<Reservation>)bl.GetData("%", null, false, "T12RS%");
            Assert.Equal(new[] { "Court hour", "Sauna hour" }, all.Select(r => r.ItemName));
            // Passing category "02" must narrow the result to the second item alone.
            Assert.Equal("T12RS2", ((List<Reservation>)bl.GetData("%", "02", false, "T12RS%")).Single().Item_CODE);
            all = (List<Reservation>)bl.GetData("%", null, false, "T12RS%");
            all[0].ItemName = "Tennis hour";
            all[0].RowState = E_RowState.Update;
            bl.SaveData(all[0]);
            all[1].RowState = E_RowState.Delete;
            bl.SaveData(all[1]);

            // The final read passes true instead of false and uses a new instance; the one row
            // left must carry the new name.
            Reservation left = ((List<Reservation>)new BLReservation().GetData("%", null, true, "T12RS%")).Single();
            Assert.Equal("Tennis hour", left.ItemName);
        }

        [Fact]
        public void SubscriptionItemsAreSavedSearchedChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_Subscription WHERE Item_CODE LIKE 'T12SB%'");
            var bl = new BLSubscription();
            foreach (var (code, name) in new[] { ("T12SB1", "Gym month"), ("T12SB2", "Pool month") })
            {
                var s = (Subscription)bl.NewItem();
                s.Item_CODE = code;
                s.ItemName = name;
                s.LargeCategoryCode = "01";
                s.AdminStore = "1000";
                bl.SaveData(s);
            }

            var all = (List<Subscription>)bl.GetData("%", null, false, "T12SB%");
            Assert.Equal(new[] { "Gym month", "Pool month" }, all.Select(s => s.ItemName));
            // The two-argument form searches by name: the fragment "Pool" must match only the
            // second item.
            Assert.Equal("T12SB2", ((List<Subscription>)bl.GetData("Pool", false)).Single().Item_CODE);
            all = (List<Subscription>)bl.GetData("%", null, false, "T12SB%");
            all[0].ItemName = "Gym year";
            all[0].RowState = E_RowState.Update;
            bl.SaveData(all[0]);
            all[1].RowState = E_RowState.Delete;
            bl.SaveData(all[1]);

            Subscription left = ((List<Subscription>)new BLSubscription().GetData("%", null, false, "T12SB%")).Single();
            Assert.Equal("Gym year", left.ItemName);
        }

        [Fact]
        public void NoticesAreNumberedByDayReadCopiedChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            // Notices are keyed by day, so the cleanup removes every notice in the month through a
            // prefix match on HDATE.
            BackOfficeLogin.Sql("DELETE FROM PB_NOTICE WHERE HDATE LIKE '209912%'");
            var bl = new BLNotice();
            foreach (string title in new[] { "Stock count", "Holiday hours" })
            {
                // Both notices share one day and no INO is set. Saving numbers them, and the check
                // below expects "1" and "2" in insert order.
                var n = (NOTICE)bl.NewItem();
                n.HDATE = "20991201";
                n.Title = title;
                n.Contents = title + " on Friday";
                bl.SaveData(n);
            }

            // Takes a from and to day, both as yyyyMMdd strings.
            var notices = (List<NOTICE>)bl.GetData("20991201", "20991231");
            Assert.Equal(new[] { "1", "2" }, notices.Select(n => n.INO));
            Assert.Equal(new[] { "Stock count", "Holiday hours" }, notices.Select(n => n.Title));
            // CopyData builds a notice from notice 1 of that day. The final Single check only
            // passes if saving this copy leaves notice 1 carrying the new title rather than adding
            // a third notice.
            var copy = (NOTICE)bl.CopyData("20991201", "1");
            copy.Title = "Stock count moved";
            bl.SaveData(copy);
            notices[1].RowState = E_RowState.Delete;
            bl.SaveData(notices[1]);

            NOTICE left = ((List<NOTICE>)new BLNotice().GetData("20991201", "20991231")).Single();
            Assert.Equal("Stock count moved", left.Title);
        }

        [Fact]
        public void TheMonthsExpensesAreAddedAsTableRowsChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_Expense WHERE HDATE LIKE '209912%'");
            var bl = new BLExpenseManagement();
            // The month's table is fetched first so NewRow gets its columns. Rows added to it are
            // in the Added state, which SaveData(table) writes as new expenses.
            var table = (DataTable)bl.GetData("209912");
            foreach (var (hdate, amount) in new[] { ("20991203", 12.5m), ("20991209", 40m) })
            {
                DataRow row = table.NewRow();
                row["Store_CODE"] = "1000";
                row["HDATE"] = hdate;
                // The invoice number is built from the day, so each row can be identified after
                // the amount changes.
                row["InvoiceNumber"] = "INV-" + hdate;
                row["Amount"] = amount;
                row["TotalAmount"] = amount;
                table.Rows.Add(row);
            }
            bl.SaveData(table);

            table = (DataTable)bl.GetData("209912");
            // ToDecimal is used so the comparison works whatever numeric type the Amount column
            // comes back as.
            Assert.Equal(new[] { 12.5m, 40m }, table.Rows.Cast<DataRow>().Select(r => ConvertUtil.Instance.ToDecimal(r["Amount"])));
            table.Rows[0]["Amount"] = 15m;
            // DataRow.Delete only marks the row Deleted, leaving it in the table, so SaveData can
            // still find it and remove it. Row 0 is left Modified by the edit above.
            table.Rows[1].Delete();
            bl.SaveData(table);

            DataRow left = ((DataTable)bl.GetData("209912")).Rows.Cast<DataRow>().Single();
            Assert.Equal(15m, ConvertUtil.Instance.ToDecimal(left["Amount"]));
            // The kept row's invoice number is untouched by the amount edit.
            Assert.Equal("INV-20991203", left["InvoiceNumber"]);
        }

        [Fact]
        public void FreeSetKeysAreSavedSearchedCopiedChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_FreeSetKey WHERE FreeSetCode LIKE 'T12K%'");
            var bl = new BLFreeSetKey();
            bl.GetData("T12K");
            var first = (FreeSetKey)bl.NewItem();
            first.FreeSetCode = "T12K1";
            first.Name = "Drinks";
            bl.SaveData(first);
            // FreeSetCopy builds the second key from the first; only the code and name are changed
            // before saving.
            FreeSetKey second = bl.FreeSetCopy(first);
            second.FreeSetCode = "T12K2";
            second.Name = "Snacks";
            bl.SaveData(second);

            var keys = (List<FreeSetKey>)bl.GetData("T12K");
            Assert.Equal(new[] { "Drinks", "Snacks" }, keys.Select(k => k.Name));
            keys[0].Name = "Cold drinks";
            // This class is driven by RowState Modified and Deleted, not the Update and Delete
            // used by the other classes here.
            keys[0].RowState = E_RowState.Modified;
            bl.SaveData(keys[0]);
            keys[1].RowState = E_RowState.Deleted;
            bl.SaveData(keys[1]);

            FreeSetKey left = ((List<FreeSetKey>)new BLFreeSetKey().GetData("T12K")).Single();
            Assert.Equal("Cold drinks", left.Name);
        }
    }
}
