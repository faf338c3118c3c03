/*
 * Manages role policies through a local list cache and keeps the shared employee list in step
 * after a save. SaveData saves through the data layer, then applies the same insert, change or
 * delete to the cache and swaps in the modified employees. NewItem and CopyRolePolicy create
 * unsaved objects marked for insertion.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
	public class BLRolePolicy 
	{
		private DLRolePolicy m_DLRolePolicy;
		private List<RolePolicy> m_RolePolicyList;
	
		public BLRolePolicy()
		{
			try
			{ 
				m_DLRolePolicy = new DLRolePolicy();
				m_RolePolicyList = new List<RolePolicy>();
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
				// Clear empties the list that a previous call returned, before the field is
				// pointed at the new list.
				m_RolePolicyList.Clear();
				m_RolePolicyList = (List<RolePolicy>)m_DLRolePolicy.GetData();
				return m_RolePolicyList;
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
                // The dictionary must hold a RolePolicy under "RolePolicy" and a list of Employee
                // under "Employee".
                Dictionary<string, object> dicSaveData = (Dictionary<string, object>)obj;

                RolePolicy RolePolicy = (RolePolicy)dicSaveData["RolePolicy"];
                List<Employee> ModifyList = (List<Employee>)dicSaveData["Employee"];

                // Saving is refused with a localized error unless the logged-in store code is
                // "1000".
                if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3107"));
                }

				// The row state is read before the save call, so the cache branch follows the
				// state the caller sent.
				E_RowState tempRowState =  RolePolicy.RowState;

				m_DLRolePolicy.SaveData(obj);
				
				int index = 0;

				switch (tempRowState)
				{					 
					case E_RowState.Insert:						
						m_RolePolicyList.Add(RolePolicy);
						break;
					// Replacing the entry at the same index keeps the cache order.
					case E_RowState.Modified:
						index = m_RolePolicyList.FindIndex(delegate(RolePolicy p){return p.RoleID == RolePolicy.RoleID;});
						// A role that is not cached leaves the cache as it is.
						if (index < 0) break;
						m_RolePolicyList.RemoveAt(index);
						m_RolePolicyList.Insert(index, RolePolicy);
						break;
					case E_RowState.Deleted:
						index = m_RolePolicyList.FindIndex(delegate(RolePolicy p){return p.RoleID == RolePolicy.RoleID;});
						if (index < 0) break;
						m_RolePolicyList.RemoveAt(index);
						break;
				}

                // Employees found in the shared list are replaced in place; employees not found
                // are not added.
                foreach (Employee tempEmployee in ModifyList)
                {
                    index = VarObject.g_EmployeeInfo.m_EmployeeList.FindIndex(delegate (Employee p) { return p.Employee_CODE == tempEmployee.Employee_CODE; });
                    if (index > -1)
                    {
                        VarObject.g_EmployeeInfo.m_EmployeeList.RemoveAt(index);
                        VarObject.g_EmployeeInfo.m_EmployeeList.Insert(index, tempEmployee);
                    }
                }
			}
			catch
			{
				throw;
			}
        }

		public  object NewItem()
		{
			try
			{
				RolePolicy roleplicy = new RolePolicy();
				roleplicy.RowState = E_RowState.Insert;//新增状态
				return roleplicy;
			}
			catch
			{
				throw;
			}	
		}

        /// <summary>
        /// Builds a menu control for the given role, with UseLevel "0".
        /// </summary>
        public object NewItem(string roldid)
        {
            try
            {
                RoleMenuControl roleplicy = new RoleMenuControl();
                roleplicy.RoleID = roldid;
                roleplicy.UseLevel = "0";
                roleplicy.RowState = E_RowState.Insert;//新增状态
                return roleplicy;
            }
            catch
            {
                throw;
            }
        }

        public RolePolicy CopyRolePolicy(object obj)
        {
            try
            {
                // The copy gets RoleID "***", and every menu control it keeps gets the same ID, so
                // they stay matched. Name and memo are blanked.
                RolePolicy rolepolicyCopy = (RolePolicy)ObjectUtil.Instance.CopyObject(obj);
                rolepolicyCopy.RoleID = "***";
                rolepolicyCopy.RoleName = "";
                rolepolicyCopy.Memo = "";
                rolepolicyCopy.RowState = E_RowState.None;
                rolepolicyCopy.RowState = E_RowState.Insert;

                // Only menu controls whose HIDE is "0" are kept in the copy.
                rolepolicyCopy.RoleMenuControlList.RemoveAll(
                    delegate (RoleMenuControl rolemenucontrol)
                    {
                        return !rolemenucontrol.HIDE.Equals("0");
                    }
                    );

                rolepolicyCopy.RoleMenuControlList.ForEach(
                    delegate (RoleMenuControl rolemenucontrol)
                    {
                        rolemenucontrol.RoleID = "***";
                        rolemenucontrol.RowState = E_RowState.None;
                        rolemenucontrol.RowState = E_RowState.Insert;
                    }
                    );
                return rolepolicyCopy;
            }
            catch
            {
                throw;
            }
        }
    }
}
