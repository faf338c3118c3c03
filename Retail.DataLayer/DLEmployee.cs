/*
 * Loads employees with their sign-in, role policy, customer policies and work screens, and saves
 * an employee, or a role, together with what hangs off it. Reading runs one procedure per list and
 * joins the results in memory. The sign-in and the role are single objects found by Employee_CODE
 * or RoleID, while customer policies and work screens are gathered for each employee through
 * MergeList. Both save methods write the parent first and then copy its key onto the children, so
 * the children carry the key the parent holds after its save.
 */
using Retail.DataAccess;
using System.Collections.Generic;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLEmployee : DLBase<Employee>
    {
        /// <summary>Every employee with sign-in, role, customer policies and work screens.</summary>
        public object GetData()
        {
            List<Employee> employeeList = GetList("sp_PB_Employee_Get");
            Merge(employeeList, FillList<EmployeeLogin>(GetDataTableProc(NewCommand("sp_PB_EmployeeLogin_Get"))));
            Merge(employeeList, FillList<RolePolicy>(GetDataTableProc(NewCommand("sp_PB_RolePolicy_Get"))));
            Merge(employeeList, FillList<CustomerPolicy>(GetDataTableProc(NewCommand("sp_PB_CustomerPolicy_Get"))));
            Merge(employeeList, FillList<POSWorkDisplay>(GetDataTableProc(NewCommand("sp_PB_POSWorkDisplay_Get"))));
            return employeeList;
        }

        /// <summary>The roles and the work screens the employee screen offers.</summary>
        public void GetComboData(ref List<RolePolicy> rolePolicyList, ref List<POSWorkDisplay> posWorkDisplayList)
        {
            // Both ref arguments are replaced with new lists, not added to.
            rolePolicyList = FillList<RolePolicy>(GetDataTableProc(NewCommand("sp_PB_RolePolicy_Get")));
            posWorkDisplayList = FillList<POSWorkDisplay>(GetDataTableProc(NewCommand("sp_PB_POSWorkDisplay_Get")));
        }

        /// <summary>Saves the employee, then its sign-in, customer policies and work screens, each by its RowState.</summary>
        public void SaveData(Employee employee)
        {
            SaveEntities(employee, "Employee");
            // This is copied after the employee's save, so the sign-in carries the code the
            // employee holds at that point. Customer policies and work screens get no such copy
            // here.
            employee.Login.Employee_CODE = employee.Employee_CODE;
            SaveEntities(employee.Login, "EmployeeLogin");
            SaveEntities(employee.CustomerPolicyList, "CustomerPolicy");
            SaveEntities(employee.POSWorkDisplayList, "POSWorkDisplay");
            // This runs after both list saves and drops from the lists every entry whose RowState
            // is None at that point.
            employee.CustomerPolicyList.RemoveAll(p => p.RowState == E_RowState.None);
            employee.POSWorkDisplayList.RemoveAll(p => p.RowState == E_RowState.None);
        }

        public void Merge(List<Employee> employeeList, List<EmployeeLogin> employeeLoginList)
        {
            foreach (Employee employee in employeeList)
            {
                // Find takes the first sign-in with the code, and an employee with none keeps
                // whatever Login it already had.
                EmployeeLogin login = employeeLoginList.Find(p => p.Employee_CODE == employee.Employee_CODE);
                if (login != null)
                {
                    employee.Login = login;
                }
            }
        }

        public void Merge(List<Employee> employeeList, List<CustomerPolicy> customerPolicyList)
        {
            MergeList(employeeList, customerPolicyList, (e, c) => e.Employee_CODE == c.Employee_CODE, e => e.CustomerPolicyList);
        }

        public void Merge(List<Employee> employeeList, List<RolePolicy> rolePolicyList)
        {
            foreach (Employee employee in employeeList)
            {
                // List.Find gives back the list's own object, so employees with the same RoleID
                // share one RolePolicy instance, and a change made through one shows in all.
                RolePolicy rolePolicy = rolePolicyList.Find(p => p.RoleID == employee.RoleID);
                if (rolePolicy != null)
                {
                    employee.RolePolicy = rolePolicy;
                }
            }
        }

        public void Merge(List<Employee> employeeList, List<POSWorkDisplay> posWorkDisplayList)
        {
            MergeList(employeeList, posWorkDisplayList, (e, w) => e.Employee_CODE == w.Employee_CODE, e => e.POSWorkDisplayList);
        }
    }

    public class DLEmployeeLogin : DLBase<EmployeeLogin>
    {
    }

    public partial class DLRolePolicy : DLBase<RolePolicy>
    {
        /// <summary>The roles with the menus each controls.</summary>
        public object GetData()
        {
            List<RolePolicy> rolePolicyList = GetList("sp_PB_RolePolicy_Get");
            MergeList(rolePolicyList, FillList<RoleMenuControl>(GetDataTableProc(NewCommand("sp_PB_RoleMenuControl_Get"))), (r, m) => r.RoleID == m.RoleID, r => r.RoleMenuControlList);
            return rolePolicyList;
        }

        /// <summary>
        /// Saves "RolePolicy" (a role with its menu controls) and "Employee" (the employees whose
        /// role changed) of the dictionary given, each by its RowState.
        /// </summary>
        public void SaveData(object obj)
        {
            // This throws if obj is not a Dictionary<string, object> or if it lacks either the
            // RolePolicy or the Employee key.
            Dictionary<string, object> saveData = (Dictionary<string, object>)obj;
            RolePolicy rolePolicy = (RolePolicy)saveData["RolePolicy"];
            SaveEntities(rolePolicy, "RolePolicy");
            // This runs after the role's save, so every menu control takes the RoleID the role
            // holds at that point.
            rolePolicy.RoleMenuControlList.ForEach(m => m.RoleID = rolePolicy.RoleID);
            SaveEntities(rolePolicy.RoleMenuControlList, "RoleMenuControl");
            SaveEntities(saveData["Employee"], "Employee");
        }
    }

    public class DLRoleMenuControl : DLBase<RoleMenuControl>
    {
    }

    public class DLPOSWorkDisplay : DLBase<POSWorkDisplay>
    {
    }
}
