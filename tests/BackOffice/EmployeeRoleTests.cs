/*
 * Runs the employee, role, time clock, language pack and reason code business classes against the
 * database after BackOfficeLogin.Start. Each fact first deletes its own rows through
 * BackOfficeLogin.Sql, including the child tables written with the parent. It then saves new
 * objects and reads them back through a fresh business object or the same loaded one. Next it
 * changes and deletes through RowState and rereads. The time clock fact writes its rows by SQL and
 * only reads them through the business class.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Retail.BusinessLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.BackOffice
{
    /// <summary>
    /// The BackOffice's employee and role screens through their business classes, against the
    /// local MariaDB: employees with their sign-in, roles with their menus, the language pack and
    /// the reason codes stored, read back, changed and deleted; the time clock read.
    /// </summary>
    public class EmployeeRoleTests
    {
        [Fact]
        public void EmployeesAreSavedWithTheirSignInReadWithTheirRoleChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_Employee WHERE Employee_CODE LIKE 'T12E%'");
            BackOfficeLogin.Sql("DELETE FROM PB_EmployeeLogin WHERE Employee_CODE LIKE 'T12E%'");
            // Sign-ins and customer policies are saved with each employee, so they are cleared as
            // well, or a rerun would meet the old rows.
            BackOfficeLogin.Sql("DELETE FROM PB_CustomerPolicy WHERE Employee_CODE LIKE 'T12E%'");
            var bl = new BLEmployee();
            foreach (var (code, name) in new[] { ("T12E1", "Carol"), ("T12E2", "Dave") })
            {
                var employee = (Employee)bl.NewItem();
                employee.Employee_CODE = code;
                employee.Store_CODE = "1000";
                employee.Name = name;
                employee.RoleID = "1";
                // The sign-in and the policy are marked Added so one SaveData inserts them with
                // the employee.
                employee.Login = new EmployeeLogin { LoginID = code.ToLower(), LoginPassword = "pw", RowState = E_RowState.Added };
                employee.CustomerPolicyList.Add(new CustomerPolicy { Policy_CODE = "01", Employee_CODE = code, Name = "Discount", PolicyValue = "10", RowState = E_RowState.Added });
                bl.SaveData(employee);
            }

            var found = ((List<Employee>)bl.GetData()).Where(e => e.Employee_CODE.StartsWith("T12E")).ToList();
            Assert.Equal(new[] { "Carol", "Dave" }, found.Select(e => e.Name));
            Assert.Equal("t12e1", found[0].Login.LoginID);
            // RoleID "1" reads back with its RolePolicy, which the test expects to be named
            // Administrator.
            Assert.Equal("Administrator", found[0].RolePolicy.RoleName);
            Assert.Equal("10", found[0].CustomerPolicyList.Single().PolicyValue);
            // WorkDisplayLocation and Type were never set, so "0" and "E" come from NewItem or the
            // save.
            Assert.Equal("0", found[0].WorkDisplayLocation);
            Assert.Equal("E", found[0].Type);
            found[0].Name = "Caroline";
            found[0].RowState = E_RowState.Modified;
            bl.SaveData(found[0]);
            found[1].RowState = E_RowState.Deleted;
            bl.SaveData(found[1]);

            Employee left = ((List<Employee>)new BLEmployee().GetData()).Single(e => e.Employee_CODE.StartsWith("T12E"));
            Assert.Equal("Caroline", left.Name);
            // Saving employees leaves the signed-in employee in VarObject.g_EmployeeInfo as
            // SERVICE.
            Assert.Equal("SERVICE", VarObject.g_EmployeeInfo.m_LoginEmployee.Employee_CODE);
        }

        [Fact]
        public void RolesAreSavedWithTheirMenusRenamedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_RolePolicy WHERE RoleID LIKE 'T12R%'");
            BackOfficeLogin.Sql("DELETE FROM PB_RoleMenuControl WHERE RoleID LIKE 'T12R%'");
            var bl = new BLRolePolicy();
            bl.GetData();
            foreach (var (id, name) in new[] { ("T12R1", "Cashier"), ("T12R2", "Manager") })
            {
                var role = (RolePolicy)bl.NewItem();
                role.RoleID = id;
                role.RoleName = name;
                // The NewItem overload that takes a role ID returns a menu row for that role
                // rather than a new role.
                var menu = (RoleMenuControl)bl.NewItem(id);
                menu.MenuID = "M100";
                role.RoleMenuControlList.Add(menu);
                // SaveData takes a dictionary with the role under "RolePolicy" and an employee
                // list under "Employee", here empty.
                bl.SaveData(new Dictionary<string, object> { ["RolePolicy"] = role, ["Employee"] = new List<Employee>() });
            }

            var roles = ((List<RolePolicy>)bl.GetData()).Where(r => r.RoleID.StartsWith("T12R")).ToList();
            Assert.Equal(new[] { "Cashier", "Manager" }, roles.Select(r => r.RoleName));
            // UseLevel was not set on the menu row, so it reads back as "0".
            Assert.Equal("0", roles[0].RoleMenuControlList.Single().UseLevel);
            roles[0].RoleName = "Head cashier";
            roles[0].RowState = E_RowState.Modified;
            roles[0].RoleMenuControlList[0].UseLevel = "9";
            // The menu row carries its own RowState, and without Modified its new UseLevel would
            // not be written.
            roles[0].RoleMenuControlList[0].RowState = E_RowState.Modified;
            bl.SaveData(new Dictionary<string, object> { ["RolePolicy"] = roles[0], ["Employee"] = new List<Employee>() });
            roles[1].RowState = E_RowState.Deleted;
            bl.SaveData(new Dictionary<string, object> { ["RolePolicy"] = roles[1], ["Employee"] = new List<Employee>() });

            RolePolicy left = ((List<RolePolicy>)new BLRolePolicy().GetData()).Single(r => r.RoleID.StartsWith("T12R"));
            Assert.Equal("Head cashier", left.RoleName);
            Assert.Equal("9", left.RoleMenuControlList.Single().UseLevel);
        }

        [Fact]
        public void TheTimeClockIsReadBetweenTwoDaysForAnEmployee()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_EmployeeTimeClock WHERE Store_CODE = 'T12'");
            // Two rows belong to SERVICE on different days and one to OTHER, so the employee
            // filter must drop the third.
            foreach (var (hdate, serial, employee) in new[] { ("20261201", "1", "SERVICE"), ("20261202", "2", "SERVICE"), ("20261202", "3", "OTHER") })
                BackOfficeLogin.Sql("INSERT INTO PB_EmployeeTimeClock (Store_CODE, POS_CODE, HDATE, BillSerialNo, Employee_CODE, ClockIn, ClockOut) VALUES ('T12', '01', @D, @S, @E, '09:00', '17:00')",
                    "@D", hdate, "@S", serial, "@E", employee);

            // The arguments are a date range, "%" and the employee code. The rows are then
            // narrowed to this fact's store, since other stores' clock rows can fall in the same
            // range.
            var rows = ((DataTable)new BLEmployeeTimeClock().GetData("20261201", "20261231", "%", "SERVICE")).Rows.Cast<DataRow>().Where(r => (string)r["Store_CODE"] == "T12").ToList();

            Assert.Equal(new[] { "20261201", "20261202" }, rows.Select(r => (string)r["HDATE"]));
            // Name is the employee's name joined in by the read, not a column written by the
            // inserts.
            Assert.All(rows, r => Assert.Equal("Service", r["Name"]));
        }

        [Fact]
        public void LanguageTextsAreAddedChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_LanguagePack WHERE LanguageCode LIKE 'T12L%'");
            var bl = new BLLanguagePack();
            // Find_List searches the list loaded by GetData, so each business object is loaded
            // before lookups.
            bl.GetData();
            foreach (var (id, text) in new[] { ("T12L1", "Hello"), ("T12L2", "Goodbye") })
            {
                var pack = (LanguagePack)bl.NewItem();
                pack.ID = id;
                pack.English = text;
                bl.SaveData(pack);
            }

            var read = new BLLanguagePack();
            read.GetData();
            Assert.Equal("Hello", read.Find_List("T12L1").English);
            LanguagePack hello = read.Find_List("T12L1"), bye = read.Find_List("T12L2");
            hello.English = "Hi";
            // This class uses Update and Delete rather than Modified and Deleted.
            hello.RowState = E_RowState.Update;
            read.SaveData(hello);
            bye.RowState = E_RowState.Delete;
            read.SaveData(bye);

            var again = new BLLanguagePack();
            again.GetData();
            Assert.Equal("Hi", again.Find_List("T12L1").English);
            Assert.Null(again.Find_List("T12L2"));
            // The delete also removes the entry from the list of the object that saved it, not
            // only from the database.
            Assert.Null(read.Find_List("T12L2"));
        }

        [Fact]
        public void ReasonCodesOfAGroupAreSavedAsAListChangedAndDeleted()
        {
            BackOfficeLogin.Start();
            BackOfficeLogin.Sql("DELETE FROM PB_ReasonCodeManage WHERE CodeGroup = 'T12'");
            var bl = new BLReasonCodeManage();
            // The group is saved as one list, with each row marked Added.
            bl.SaveData(new List<ReasonCodeManage>
            {
                new ReasonCodeManage { CodeGroup = "T12", ReasonCode = "01", Name = "Damaged", RowState = E_RowState.Added },
                new ReasonCodeManage { CodeGroup = "T12", ReasonCode = "02", Name = "Expired", RowState = E_RowState.Added },
            });

            List<ReasonCodeManage> codes = bl.GetData("T12");
            Assert.Equal(new[] { "Damaged", "Expired" }, codes.Select(c => c.Name));
            codes[0].Name = "Broken";
            codes[0].RowState = E_RowState.Modified;
            codes[1].RowState = E_RowState.Deleted;
            // One list save applies both the change and the delete.
            bl.SaveData(codes);

            Assert.Equal(new[] { "Broken" }, new BLReasonCodeManage().GetData("T12").Select(c => c.Name));
        }
    }
}
