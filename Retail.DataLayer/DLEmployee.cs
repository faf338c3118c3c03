using System.Collections.Generic;
using Retail.Object;

namespace Retail.DataLayer
{
    public class DLEmployee : DLBase<Employee>
    {
        public void Merge(List<Employee> employeeList, List<EmployeeLogin> employeeLoginList)
        {
            foreach (Employee employee in employeeList)
            {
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

    public class DLRolePolicy : DLBase<RolePolicy>
    {
    }

    public class DLRoleMenuControl : DLBase<RoleMenuControl>
    {
    }

    public class DLPOSWorkDisplay : DLBase<POSWorkDisplay>
    {
    }
}
