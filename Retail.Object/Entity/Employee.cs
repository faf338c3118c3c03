/*
 * Entity classes for an employee and what hangs off one: the sign-in row, the role with its menu
 * rights, customer policies and the till work screens. Employee holds these as one nested object
 * graph. Each object property starts as a new empty instance and each list as an empty list. So a
 * freshly made employee can be walked without null checks until a caller assigns null through the
 * public setters.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_Employee.</summary>
    public class Employee : EntityBase
    {
        public string Employee_CODE { get; set; }
        public string Store_CODE { get; set; }
        public string Name { get; set; }
        public string RoleID { get; set; }
        public string UseLanguageField { get; set; }
        public string Type { get; set; }
        public string Customer_CODE { get; set; }
        public string WorkDisplayLocation { get; set; }
        public string HIDE { get; set; }

        /// <summary>
        /// Replacing Login or RolePolicy swaps the whole object.
        /// </summary>
        public EmployeeLogin Login { get; set; } = new EmployeeLogin();
        public RolePolicy RolePolicy { get; set; } = new RolePolicy();
        public List<CustomerPolicy> CustomerPolicyList { get; set; } = new List<CustomerPolicy>();
        public List<POSWorkDisplay> POSWorkDisplayList { get; set; } = new List<POSWorkDisplay>();
    }

    /// <summary>PB_EmployeeLogin: how an employee signs in.</summary>
    public class EmployeeLogin : EntityBase
    {
        public string Employee_CODE { get; set; }
        public string LoginID { get; set; }
        public string LoginPassword { get; set; }
        public string MSRCode { get; set; }
    }

    /// <summary>PB_RolePolicy: a role and the menus it controls.</summary>
    public class RolePolicy : EntityBase
    {
        public string RoleID { get; set; }
        public string RoleName { get; set; }
        public string Memo { get; set; }

        /// <summary>
        /// Each RoleMenuControl carries its own RoleID, so rows put here are not tied to this
        /// policy by the list alone.
        /// </summary>
        public List<RoleMenuControl> RoleMenuControlList { get; set; } = new List<RoleMenuControl>();
    }

    /// <summary>PB_RoleMenuControl: what a role may do with a menu.</summary>
    public class RoleMenuControl : EntityBase
    {
        public string RoleID { get; set; }
        public string MenuID { get; set; }
        public string UseLevel { get; set; }
        public string HIDE { get; set; }
    }

    /// <summary>PB_POSWorkDisplay: the work screens an employee sees on the till.</summary>
    public class POSWorkDisplay : EntityBase
    {
        /// <summary>
        /// EmployeeLogin also carries Employee_CODE; the employee code repeats in each employee
        /// row.
        /// </summary>
        public string Employee_CODE { get; set; }
        public string DisplayCode { get; set; }
        public string UseYN { get; set; }
    }
}
