/*
 * Manages employees across two lists: the shared list in VarObject.g_EmployeeInfo, which holds
 * every employee loaded from the data layer, and m_EmployeeList, the subset this object shows.
 * GetData reloads the shared list and filters it by the login store. The search overload filters
 * the shared list already in memory without going to the data layer. SaveData enforces the store
 * rule, persists the employee, updates both lists by Employee_CODE and refreshes the logged-in
 * employee. A login to store code "1000" can see and save employees of any store.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;

    public class BLEmployee : IBizLayer
    {
        private DLEmployee m_DLEmployee;
        /// <summary>
        /// Filtered view; SaveData edits it alongside the shared list so both stay in step without
        /// a reload.
        /// </summary>
        public List<Retail.Object.Employee> m_EmployeeList;

        public BLEmployee()
        {
            try
            {
                this.m_DLEmployee = new DLEmployee();
                this.m_EmployeeList = new List<Retail.Object.Employee>();
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                this.m_EmployeeList.Clear();
                VarObject.g_EmployeeInfo.m_EmployeeList = (List<Retail.Object.Employee>)this.m_DLEmployee.GetData();
                // The login employee is looked up again by its own code so the global reference
                // points at the freshly loaded object rather than one from the previous load.
                VarObject.g_EmployeeInfo.m_LoginEmployee = VarObject.g_EmployeeInfo.GetEmployee(VarObject.g_EmployeeInfo.m_LoginEmployee.Employee_CODE);
                foreach (Retail.Object.Employee employee in VarObject.g_EmployeeInfo.m_EmployeeList)
                {
                    // Example: logged in to store "2001", employees of "2001" are kept and those
                    // of "3005" are dropped; logged in to "1000", both are kept.
                    if (employee.Store_CODE.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE) || VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                    {
                        this.m_EmployeeList.Add(employee);
                    }
                }
                return this.m_EmployeeList;
            }
            catch
            {
                throw;
            }
        }

        public object GetData(string searchtext, bool isallsearch)
        {
            try
            {
                this.m_EmployeeList.Clear();
                foreach (Retail.Object.Employee employee in VarObject.g_EmployeeInfo.m_EmployeeList)
                {
                    // Unlike GetData(), a "1000" login gets no special case here; seeing other
                    // stores needs isallsearch set to true.
                    if (isallsearch || employee.Store_CODE.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE))
                    {
                        // A null, empty or "%" search keeps every employee that passed the store
                        // filter.
                        if (string.IsNullOrEmpty(searchtext) || searchtext.Equals("%"))
                        {
                            this.m_EmployeeList.Add(employee);
                        }
                        else
                        {
                            // Keeps the employee when searchtext appears anywhere in the code or
                            // the name. The match is case-sensitive: "12" matches code "E0123",
                            // but "abc" does not match name "ABC".
                            if ((employee.Employee_CODE.IndexOf(searchtext).Equals(-1) && (employee.Name.IndexOf(searchtext).Equals(-1))))
                            {
                                continue;
                            }
                            this.m_EmployeeList.Add(employee);
                        }
                    }
                }
                return this.m_EmployeeList;
            }
            catch
            {
                throw;
            }
        }

        public void GetComboData(ref List<RolePolicy> rolepolicylist, ref List<POSWorkDisplay> posworkdisplaylist)
        {
            try
            {
                this.m_DLEmployee.GetComboData(ref rolepolicylist, ref posworkdisplaylist);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                Retail.Object.Employee employee = obj as Retail.Object.Employee;
                // Runs before the data layer is called, so a refused employee is neither saved nor
                // changed in either list.
                if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000") && !VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals(employee.Store_CODE))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3003"));
                }
                // Captured before the save so the list updates follow the state the caller set.
                E_RowState rowState = employee.RowState;
                this.m_DLEmployee.SaveData(employee);
                switch (rowState)
                {
                    case E_RowState.Insert:
                        // Both lists get the new employee appended, with no duplicate check.
                        VarObject.g_EmployeeInfo.m_EmployeeList.Add(employee);
                        this.m_EmployeeList.Add(employee);
                        break;

                    case E_RowState.Modify:
                        {
                            // The shared list and the filtered list hold different positions, so
                            // each index is looked up separately. A code missing from a list leaves
                            // that list, and the lists after it, as they are.
                            int index = VarObject.g_EmployeeInfo.m_EmployeeList.FindIndex(p => p.Employee_CODE == employee.Employee_CODE);
                            if (index < 0) break;
                            VarObject.g_EmployeeInfo.m_EmployeeList.RemoveAt(index);
                            VarObject.g_EmployeeInfo.m_EmployeeList.Insert(index, employee);
                            index = this.m_EmployeeList.FindIndex(p => p.Employee_CODE == employee.Employee_CODE);
                            if (index < 0) break;
                            this.m_EmployeeList.RemoveAt(index);
                            this.m_EmployeeList.Insert(index, employee);
                            break;
                        }
                    case E_RowState.Delete:
                        {
                            // If the code is missing from the shared list, the filtered list is
                            // left as it is too.
                            int num2 = VarObject.g_EmployeeInfo.m_EmployeeList.FindIndex(p => p.Employee_CODE == employee.Employee_CODE);
                            if (num2 < 0) break;
                            VarObject.g_EmployeeInfo.m_EmployeeList.RemoveAt(num2);
                            num2 = this.m_EmployeeList.FindIndex(p => p.Employee_CODE == employee.Employee_CODE);
                            if (num2 < 0) break;
                            this.m_EmployeeList.RemoveAt(num2);
                            break;
                        }
                }
                // Re-resolving after every save keeps the global login reference on the current
                // object when its own record has been modified.
                VarObject.g_EmployeeInfo.m_LoginEmployee = VarObject.g_EmployeeInfo.GetEmployee(VarObject.g_EmployeeInfo.m_LoginEmployee.Employee_CODE);
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                // Starts with Type "E" and a WorkDisplayLocation read from Field1 of the BASD
                // setting "A0179". The new employee is not added to either list until SaveData.
                Retail.Object.Employee employee = new Retail.Object.Employee
                {
                    Type = "E",
                    WorkDisplayLocation = ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0179").Field1)
                };
                employee.RowState = E_RowState.Insert;
                return employee;
            }
            catch
            {
                throw;
            }
        }

        public Retail.Object.Employee CopyEmployee(object employee)
        {
            try
            {
                // The copy keeps the source's other fields but gets "****" in both codes and a
                // blank name, and it ends with RowState Insert. It is not added to either list.
                Retail.Object.Employee employee2 = (Retail.Object.Employee)ObjectUtil.Instance.CopyObject(employee);
                employee2.Customer_CODE = "****";
                employee2.Employee_CODE = "****";
                employee2.Name = "";
                employee2.RowState = E_RowState.None;
                employee2.RowState = E_RowState.Insert;
                return employee2;
            }
            catch
            {
                throw;
            }
        }
    }
}
