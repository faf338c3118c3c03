/*
 * Exercises the member, point and shipping address business classes against the database after
 * BackOfficeLogin.Start has signed in and loaded the caches. Each fact deletes its own rows
 * through BackOfficeLogin.Sql first, then saves, reads back, changes and deletes through RowState,
 * rereading to check the result.
 */
using System.Collections.Generic;
using System.Linq;
using Retail.BusinessLayer;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's customer screens through their business classes, against the local MariaDB:
    /// members, their points and their shipping addresses, each stored, read back, changed and deleted.
    /// </summary>
    public class CustomerTests
    {
        [Fact]
        public void MembersAreSavedFoundByCodeAndCheckedForADuplicatePhone()
        {
            IAccessLayer db = BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_Member WHERE Member_CODE LIKE 'T12M%'");
            var bl = new BLMember();
            // Two members with distinct codes and phones are saved, so the duplicate check below
            // has one phone to collide on.
            foreach (var (code, name, phone) in new[] { ("T12M1", "Ann", "555-1201"), ("T12M2", "Bob", "555-1202") })
            {
                var member = (Member)bl.NewItem();
                member.Member_CODE = code;
                member.Name = name;
                member.Phone = phone;
                member.IDNO = "ID-" + code;
                bl.SaveData(member);
            }

            // The two-argument search with "%" returns both test members in code order.
            List<Member> found = (List<Member>)bl.GetData("%", "T12M");
            Assert.Equal(new[] { "Ann", "Bob" }, found.Select(m => m.Name));
            // AdminStore and Type were never set, so store 1000 of the signed-in employee and type
            // "M" are filled in by the business class.
            Assert.All(found, m => Assert.Equal("1000", m.AdminStore));
            Assert.All(found, m => Assert.Equal("M", m.Type));
            // The check is true when a member other than the given code already has the phone: Ann
            // owns it, so it is a duplicate for T12M2 but not for T12M1.
            Assert.True(bl.CheckDuplicatePhone("555-1201", "T12M2"));
            Assert.False(bl.CheckDuplicatePhone("555-1201", "T12M1"));

            // The member screen reads the whole row, and saves it back with the phone changed.
            Member ann = (Member)bl.GetData(E_ProcType.C, "T12M1");
            ann.Phone = "555-1299";
            ann.RowState = E_RowState.Modified;
            bl.SaveData(ann);
            Member bob = found[1];
            bob.RowState = E_RowState.Deleted;
            bl.SaveData(bob);

            // The static read by code shows the saved phone and that Customer_CODE is the member
            // code.
            Member stored = BLMember.GetMemberInfoByCode(db, "T12M1");
            Assert.Equal(new[] { "555-1299", "T12M1", "1000", "ID-T12M1", "M" }, new[] { stored.Phone, stored.Customer_CODE, stored.AdminStore, stored.IDNO, stored.Type });
            // Bob's delete leaves only T12M1 under the one-argument search.
            Assert.Equal(new[] { "T12M1" }, ((List<Member>)bl.GetData("T12M")).Select(m => m.Member_CODE));
        }

        [Fact]
        public void PointsAreSavedReadBetweenTwoDatesChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_POINT WHERE Customer_CODE = 'T12P1'");
            var bl = new BLPOINT();
            foreach (var (hdate, point) in new[] { ("20261201", "10"), ("20261205", "2.5") })
            {
                var p = (POINT)bl.NewItem();
                p.Customer_CODE = "T12P1";
                p.BillSection = "1";
                p.HDATE = hdate;
                p.Point = point;
                bl.SaveData(p);
            }

            // The arguments are customer, BillSection ("%" for any) and a date range, and both
            // points fall in it.
            var points = (List<POINT>)bl.GetData("T12P1", "%", "20261201", "20261231");
            Assert.Equal(new[] { 10m, 2.5m }, points.Select(p => ConvertUtil.Instance.ToDecimal(p.Point)));
            points[0].Point = "12";
            points[0].RowState = E_RowState.Modified;
            bl.SaveData(points[0]);
            points[1].RowState = E_RowState.Deleted;
            bl.SaveData(points[1]);

            // Filtering on BillSection "1" finds the one point left, now 12.
            POINT left = ((List<POINT>)bl.GetData("T12P1", "1", "20261201", "20261231")).Single();
            Assert.Equal(12m, ConvertUtil.Instance.ToDecimal(left.Point));
            // A range starting after the first point's date finds nothing, because the later point
            // was deleted.
            Assert.Empty((List<POINT>)bl.GetData("T12P1", "%", "20261202", "20261231"));
        }

        [Fact]
        public void ShippingAddressesAreSavedAsAListReadChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_ShippingAddress WHERE Customer_CODE = 'T12S1'");
            var bl = new BLShippingAddress();
            var list = new List<ShippingAddress>();
            foreach (string address in new[] { "1 First Street", "2 Second Street" })
            {
                var a = (ShippingAddress)bl.NewItem();
                a.Customer_CODE = "T12S1";
                a.Address = address;
                list.Add(a);
            }
            // The business class takes the whole list, and the new rows are inserted without
            // RowState being set here.
            bl.SaveData(list);

            var saved = (List<ShippingAddress>)bl.GetData("T12S1");
            Assert.Equal(new[] { "1 First Street", "2 Second Street" }, saved.Select(a => a.Address));
            saved[0].Address = "1 First Avenue";
            saved[0].RowState = E_RowState.Modified;
            saved[1].RowState = E_RowState.Deleted;
            bl.SaveData(saved);

            ShippingAddress left = ((List<ShippingAddress>)bl.GetData("T12S1")).Single();
            Assert.Equal("1 First Avenue", left.Address);
            // The kept address has the same SEQ, so it was updated rather than replaced.
            Assert.Equal(saved[0].SEQ, left.SEQ);
        }
    }
}
