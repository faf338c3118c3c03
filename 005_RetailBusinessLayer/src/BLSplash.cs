/*
 * Loads the start-up reference data from one stored procedure call and spreads its result tables
 * into the shared VarObject caches and the login singletons. Load_InitData runs the procedure
 * once, then calls the Write_ methods in a fixed order. Each of them pulls its tables through
 * GotoNextTable, which walks the shared m_DataSet by a running index. So the order of these calls,
 * and the number of tables each one reads, must match the order of the procedure's result sets.
 * Later steps read state that earlier ones set: the login store, the role menu controls and the
 * base codes. RefreshTax reloads only the tax lists, through the tax business classes, without
 * touching the data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Retail.Object;
using Retail.DataLayer;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 시작 시 초기 데이터 로드
    /// </summary>
    public class BLSplash
    {
        /// <summary>
        /// Holds every result table of the start-up procedure; filled once in Load_InitData and
        /// read only through GotoNextTable.
        /// </summary>
        private DataSet m_DataSet = null;
        /// <summary>
        /// The table most recently selected by GotoNextTable; each Write_ method reads it right
        /// after advancing.
        /// </summary>
        private DataTable m_DataTable = null;
        /// <summary>
        /// Starts at -1 so that the first GotoNextTable reads table 0; nothing in this class sets
        /// it back.
        /// </summary>
        private int m_TableIndex = -1;


        public BLSplash()
        {
        }


        public void Load_InitData()
        {
            try
            {
                // The procedure is filtered by the login employee's store, language field and
                // role, so the lists it returns belong to that login.
                CommandParameter db = new CommandParameter("sp_PB_Splash_GetAll");
                db.AddParameter("@Store_CODE", ((Employee)LoginEmployee.Instance).Store_CODE);
                db.AddParameter("@LanguageField", ((Employee)LoginEmployee.Instance).UseLanguageField);
                db.AddParameter("@RoleID", ((Employee)LoginEmployee.Instance).RoleID);

                m_DataSet = VarDataLayer.AccessBackoffice.GetProc(ref db);

                // Order matters: 3 tables for base codes, 4 for the store, 6 for employees, 6 for
                // tax, 2 for categories, 1 for the logo, 3 for receipt formats and 1 for menus, 26
                // in all, read in this sequence. WriteMSRLogin reads no table but needs the base
                // codes loaded first.
                Write_BasCode();
                Write_StoreInfo();
                Write_EmployeeInfo();
                Write_Tax();
                Write_ItemCategory();
                Write_StoreLogo();
                Write_ReceiptFormat();
                Write_MenuManager();
                WriteMSRLogin();

                // Runs after Write_EmployeeInfo has replaced m_LoginEmployee with the loaded
                // record, and writes the login identity back onto it.
                VarObject.g_EmployeeInfo.m_LoginEmployee.Store_CODE = ((Employee)LoginEmployee.Instance).Store_CODE;
                VarObject.g_EmployeeInfo.m_LoginEmployee.Employee_CODE = ((Employee)LoginEmployee.Instance).Employee_CODE;
                VarObject.g_EmployeeInfo.m_LoginEmployee.RoleID = ((Employee)LoginEmployee.Instance).RoleID;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 기준코드
        /// </summary>
        private void Write_BasCode()
        {
            try
            {
                // Table order here is header, then F rows, then D rows; both detail lists are
                // merged into the header list held in g_BasInfo.
                DLBASH dlBASH = new DLBASH();
                DLBASF dlBASF = new DLBASF();
                DLBASD dlBASD = new DLBASD();

                GotoNextTable();
                VarObject.g_BasInfo.m_BASHList = dlBASH.FillData(m_DataTable);

                GotoNextTable();
                List<BASF> basfList = dlBASF.FillData(m_DataTable);
                dlBASH.Merge(VarObject.g_BasInfo.m_BASHList, basfList);

                GotoNextTable();
                List<BASD> basdList = dlBASD.FillData(m_DataTable);
                // SetBASValue runs only after both merges, so it sees the complete base-code tree.
                dlBASH.Merge(VarObject.g_BasInfo.m_BASHList, basdList);

                // 체크
                LoginSystem.Instance.SetBASValue();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 점원 정보
        /// </summary>
        private void Write_EmployeeInfo()
        {
            try
            {
                // Reads six tables in a row; the first becomes the employee list and most of the
                // others are merged into it. The fifth table, role menu controls, is kept as its
                // own list, which Write_MenuManager later uses.
                GotoNextTable();

                DLEmployee dlEmployee = new DLEmployee();
                VarObject.g_EmployeeInfo.m_EmployeeList = dlEmployee.FillData(m_DataTable);

                GotoNextTable();
                DLEmployeeLogin dlEmployeeLogin = new DLEmployeeLogin();
                List<EmployeeLogin> empLoginList = dlEmployeeLogin.FillData(m_DataTable);
                dlEmployee.Merge(VarObject.g_EmployeeInfo.m_EmployeeList, empLoginList);

                GotoNextTable();
                DLCustomerPolicy dlCustomerPolicy = new DLCustomerPolicy();
                List<CustomerPolicy> coustomerPolicyList = dlCustomerPolicy.FillData(m_DataTable);
                dlEmployee.Merge(VarObject.g_EmployeeInfo.m_EmployeeList, coustomerPolicyList);

                GotoNextTable();
                DLRolePolicy dlRolePolicy = new DLRolePolicy();
                List<RolePolicy> rolePolicyList = dlRolePolicy.FillData(m_DataTable);
                dlEmployee.Merge(VarObject.g_EmployeeInfo.m_EmployeeList, rolePolicyList);

                GotoNextTable();
                DLRoleMenuControl dlRoleMenuControl = new DLRoleMenuControl();
                VarObject.g_EmployeeInfo.m_RoleMenuControlList = dlRoleMenuControl.FillData(m_DataTable);

                GotoNextTable();
                DLPOSWorkDisplay dlPOSWorkDisplay = new DLPOSWorkDisplay();
                List<POSWorkDisplay> posWorkDisplayList = dlPOSWorkDisplay.FillData(m_DataTable);
                dlEmployee.Merge(VarObject.g_EmployeeInfo.m_EmployeeList, posWorkDisplayList);

                // The login employee is looked up by code in the freshly loaded list.
                VarObject.g_EmployeeInfo.m_LoginEmployee = VarObject.g_EmployeeInfo.GetEmployee(((Employee)LoginEmployee.Instance).Employee_CODE);

                // The typed password and the chosen language field are set aside, because the copy
                // below overwrites the singleton's properties with the loaded record; both are
                // written back after the copy.
                string saveLoginPassword = ((Employee)LoginEmployee.Instance).Login.LoginPassword;
                string saveLanguageField = ((Employee)LoginEmployee.Instance).UseLanguageField;

                ObjectUtil.Instance.CopyObjectValue(VarObject.g_EmployeeInfo.m_LoginEmployee, LoginEmployee.Instance); //x- Login Employee에 Splash에서 로그인 한 점원내용을 넣어줌.

                ((Employee)LoginEmployee.Instance).Login.LoginPassword = saveLoginPassword;
                ((Employee)LoginEmployee.Instance).UseLanguageField = saveLanguageField;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 상점 정보
        /// </summary>
        private void Write_StoreInfo()
        {
            try
            {
                // Four tables follow: stores, customer policies, warehouses and POS units.
                // Customer policies are merged here into stores, separately from the employee
                // merge.
                GotoNextTable();

                DLStore dlStore = new DLStore();
                VarObject.g_StoreInfo.m_StoreList = dlStore.FillData(m_DataTable);

                GotoNextTable();
                DLCustomerPolicy dlCustomerPolicy = new DLCustomerPolicy();
                List<CustomerPolicy> coustomerPolicyList = dlCustomerPolicy.FillData(m_DataTable);
                dlStore.Merge(VarObject.g_StoreInfo.m_StoreList, coustomerPolicyList);

                GotoNextTable();
                DLWareHouse dlWareHouse = new DLWareHouse();
                List<WareHouse> wareHouseList = dlWareHouse.FillData(m_DataTable);
                dlStore.Merge(VarObject.g_StoreInfo.m_StoreList, wareHouseList);

                GotoNextTable();
                DLPOSUnit dlPOSUnit = new DLPOSUnit();
                List<POSUnit> posUnitList = dlPOSUnit.FillData(m_DataTable);

                // Warehouses are merged into POS units first, then the same POS unit list into the
                // stores, so each store's POS units come with their warehouse data.
                dlPOSUnit.Merge(posUnitList, wareHouseList);
                dlStore.Merge(VarObject.g_StoreInfo.m_StoreList, posUnitList);

                // m_LoginStore is chosen by the login employee's store code; Write_StoreLogo later
                // depends on it.
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(((Employee)LoginEmployee.Instance).Store_CODE);
                ObjectUtil.Instance.CopyObjectValue(VarObject.g_StoreInfo.m_LoginStore, LoginStore.Instance); //x- Login Store에 Splash에서 로그인 한 점포내용을 넣어줌.
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 세금
        /// </summary>
        private void Write_Tax()
        {
            try
            {
                // Six tax tables chain together: sales headers take sales details, details take
                // taxes and tax locations, taxes take sheets, and locations take aliases.
                GotoNextTable();
                DLTaxSalesH dlTaxSalesCode = new DLTaxSalesH();
                List<TaxSalesH> taxSalesHList = dlTaxSalesCode.FillData(m_DataTable);

                GotoNextTable();
                DLTaxSalesD dlTaxSalesLocation = new DLTaxSalesD();
                List<TaxSalesD> taxSalesDList = dlTaxSalesLocation.FillData(m_DataTable);
                dlTaxSalesCode.Merge(taxSalesHList, taxSalesDList);

                GotoNextTable();
                DLTax dlTax = new DLTax();
                List<Tax> taxList = dlTax.FillData(m_DataTable);
                dlTaxSalesLocation.Merge(taxSalesDList, taxList);

                GotoNextTable();
                DLTaxSheet dlTaxSheet = new DLTaxSheet();
                List<TaxSheet> taxSheetList = dlTaxSheet.FillData(m_DataTable);
                dlTax.Merge(taxList, taxSheetList);

                GotoNextTable();
                DLTaxLocation dlTaxLocation = new DLTaxLocation();
                // The tax location list is stored globally, in g_StoreInfo, while the other tax
                // lists go only into StoreTax.
                VarObject.g_StoreInfo.m_TaxLocationList = dlTaxLocation.FillData(m_DataTable);
                dlTaxSalesLocation.Merge(taxSalesDList, VarObject.g_StoreInfo.m_TaxLocationList);

                GotoNextTable();
                DLTaxLocationAlias dlTaxLocationArias = new DLTaxLocationAlias();
                List<TaxLocationAlias> taxLocationAliasList = dlTaxLocationArias.FillData(m_DataTable);
                dlTaxLocation.Merge(VarObject.g_StoreInfo.m_TaxLocationList, taxLocationAliasList);

                // Only the header list and the tax list are published to StoreTax; the detail,
                // sheet and alias lists are reachable only through the merges above.
                StoreTax.Instance.TaxSalesHList = taxSalesHList;
                StoreTax.Instance.TaxList = taxList;
            }
            catch
            {
                throw;
            }
        }

        private void Write_ItemCategory()
        {
            try
            {
                GotoNextTable();
                DLCategoryItem dlCategoryItem = new DLCategoryItem();
                VarObject.g_CategoryInfo.m_CategoryItemList = dlCategoryItem.FillData(m_DataTable);

                GotoNextTable();
                DLItemCategory dlItemCategory = new DLItemCategory();
                VarObject.g_CategoryInfo.m_ItemCategoryList = dlItemCategory.FillData(m_DataTable);

                // Sorts the category items by name, so lists built from this cache come out in
                // name order.
                VarObject.g_CategoryInfo.m_CategoryItemList.Sort((p1, p2) => p1.CategoryItemName.CompareTo(p2.CategoryItemName));
            }
            catch
            {
                throw;
            }
        }

        private void Write_StoreLogo()
        {
            try
            {
                const string DEFAULTSTORE = "1000";
                // The table is advanced before the early return below, so the table position stays
                // in step even when there is no login store.
                GotoNextTable();

                DLStoreLogo dlStoreLogo = new DLStoreLogo();
                List<StoreLogo> logoList = dlStoreLogo.FillData(m_DataTable);

                if (VarObject.g_StoreInfo.m_LoginStore == null) return;

                // Example: the login store "2000" with no logo row gets RowState None and the
                // image of store "1000", if that row exists. If "2000" has its own row, its image
                // is used with RowState Unchanged.
                StoreLogo logo = logoList.Find(p => p.Store_CODE.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE));

                if (logo == null)
                {
                    VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.RowState = E_RowState.None;

                    logo = logoList.Find(p => p.Store_CODE.Equals(DEFAULTSTORE));

                    if (logo != null)
                    {
                        VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage = logo.StoreImage;
                    }
                }
                else
                {
                    VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.StoreImage = logo.StoreImage;
                    VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.RowState = E_RowState.Unchanged;
                }

                // The logo's store code is always set to the login store's code, including when
                // the image came from the default store.
                VarObject.g_StoreInfo.m_LoginStore.m_StoreLogo.Store_CODE = VarObject.g_StoreInfo.m_LoginStore.Store_CODE;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tabel 순서대로 읽기.<br/>
        /// 
        /// table 연결 순서는 아래와 같다<br/>
        /// 1. BASH/BASF/BASD<br/>
        /// 2. STORE/CUSTOMERPOLICY/WAREHOUSE/POSUNIT <br/>
        /// 3. EMPLOYEE/EMPLOYEELOGIN/CUSTOMERPOLICY/ROLEPOLICY/ROLEMENUCONTROL/POSWORKDISPLAY<br/>
        /// 4. TAXSALESH/TAXSALESD/TAX/TAXSHEET/TAXLOCATION/TAXLOCATIONALIAS<br/>
        /// 5. CATEGORYITEM/ITEMCATEGORY<br/>
        /// 6. STORELOGO
        /// 7. RECEIPTPRINTSETTING/RECEIPTFORMAT/REPORTFORMAT
        /// 8. MENUMANAGER
        /// </summary>
        private void GotoNextTable()
        {
            try
            {
                // The index is advanced first and then used, so each call moves exactly one table
                // forward.
                m_TableIndex++;
                m_DataTable = m_DataSet.Tables[m_TableIndex];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Receipt Form 정보
        /// </summary>
        private void Write_ReceiptFormat()
        {
            try
            {
                GotoNextTable();
                DLReceiptPrintSetting dlSetting = new DLReceiptPrintSetting();
                List<ReceiptPrintSetting> settinglist = dlSetting.FillData(m_DataTable);

                // Only settings whose HIDE is "0" are kept, and the receipt and report formats are
                // merged into that filtered list.
                settinglist.RemoveAll(p => p.HIDE != "0");

                GotoNextTable();
                DLReceiptFormat dlFormat = new DLReceiptFormat();
                List<ReceiptFormat> formatList = dlFormat.FillData(m_DataTable);

                GotoNextTable();
                DLReportFormat dlReportFormat = new DLReportFormat();
                List<ReportFormat> reportList = dlReportFormat.FillData(m_DataTable);

                dlFormat.Merge(settinglist, formatList);
                dlReportFormat.Merge(settinglist, reportList);

                LoginDevice.Instance.ReceiptPrintSettingList = settinglist;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Menu Manager 정보
        /// </summary>
        private void Write_MenuManager()
        {
            try
            {
                GotoNextTable();
                DLMenuManager dlMenu = new DLMenuManager();
                List<MenuManager> menuManagerList = dlMenu.FillData(m_DataTable);

                // m_AllMenusFromSplash comes from a separate Select_MenuManager_All call with "%",
                // not from the splash data set.
                SystemMenu.Instance.m_AllMenusFromSplash = dlMenu.Select_MenuManager_All("%");

                // Depends on m_RoleMenuControlList, which Write_EmployeeInfo filled earlier in
                // Load_InitData.
                SystemMenu.Instance.CheckAddon(menuManagerList, Retail.Object.VarObject.g_EmployeeInfo.m_RoleMenuControlList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// MSR check방법에 대한 설정치.
        /// </summary>
        private void WriteMSRLogin()
        {
            try
            {
                // Reads Field1 of base code "A0196", so it must run after Write_BasCode. The value
                // is also saved to the config ini file, under section "MSRLogin" and key
                // "CheckValue".
                LoginSystem.Instance.MSRLogin = VarObject.g_BasInfo.GetBASD("A0196").Field1;
                FileUtil.Instance.WriteIniFile("MSRLogin", "CheckValue", LoginSystem.Instance.MSRLogin, LoginSystem.Instance.ConfigFile);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces both StoreTax lists with freshly fetched ones from BLTaxSalesH and BLTax,
        /// without touching m_DataSet or m_TableIndex.
        /// </summary>
        public void RefreshTax()
        {
            try
            {
                BLTax blTax = new BLTax();
                BLTaxSalesH blTaxSalesCode = new BLTaxSalesH();
                StoreTax.Instance.TaxSalesHList = (List<TaxSalesH>)blTaxSalesCode.GetData();
                StoreTax.Instance.TaxList = blTax.GetDataAll();
            }
            catch
            {
                throw;
            }
        }

    }
}
