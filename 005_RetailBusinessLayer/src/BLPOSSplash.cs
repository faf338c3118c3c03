/*
 * Fills the POS session's global state at startup from one stored-procedure call. Load_Data runs
 * sp_PB_POSSplash_GetAll for the logged-in employee and POS, keeps the returned DataSet, and then
 * calls a chain of Write_ methods. Each method takes the next result tables in turn through
 * GotoNextTable, turns them into object lists with data-layer FillData calls, and links child
 * lists to their parents with Merge. The results go into singletons such as LoginPOS, LoginStore,
 * LoginEmployee and StoreTax, or into VarObject globals. Because all steps share one table index,
 * the order of the Write_ calls must match the order of the result tables; reordering or removing
 * a call shifts every later read. LoginDevice_Splash is a separate static path that reloads only
 * the POS devices.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataAccess;

    using Retail.DataLayer;

    using Retail.Object;
    using Object = Retail.Object;

    using Retail.Util;

    using System;

    using System.Collections.Generic;

    using System.Data;

    public class BLPOSSplash
    {
        #region Private Variables

        /// <summary>
        /// Holds the stored procedure's result; Load_Data sets it, and it is then read table by
        /// table through GotoNextTable and by the promotion reader.
        /// </summary>
        private DataSet m_DataSet;

        /// <summary>
        /// Holds the table the current Write_ step is reading; only GotoNextTable sets it.
        /// </summary>
        private DataTable m_DataTable;

        /// <summary>
        /// Gives the position of m_DataTable in m_DataSet. It starts at -1 so the first
        /// GotoNextTable reads table 0. It is only ever incremented, here or by
        /// DLPromotion.FillData, which gets it by ref, and Load_Data does not reset it.
        /// </summary>
        private int m_TableIndex = -1;

        #endregion

        #region Public Methods

        public void Load_Data()
        {
            try
            {
                // These parameters select the data for the logged-in employee and POS, so
                // LoginEmployee and LoginPOS must already hold their codes.
                CommandParameter cmParam = new CommandParameter("sp_PB_POSSplash_GetAll");
                cmParam.AddParameter("@EmployeeCode", LoginEmployee.Instance.Employee_CODE);
                cmParam.AddParameter("@POS_CODE", LoginPOS.Instance.POSCode);

                m_DataSet = VarDataLayer.AccessPOS.GetProc(ref cmParam);

                // Write_BasCode runs first because it fills VarObject.g_BasInfo, and
                // Write_POSSale, Write_PromotionInfo and WriteMSRLogin later depend on its GetBASD
                // lookups.
                this.Write_BasCode();
                
                this.Write_Store();

                // Write_EmployeeInfo must come before Write_MenuManager, which reads the
                // LoginEmployee.Instance.RolePolicy set by the copy in it.
                this.Write_EmployeeInfo();

                this.Write_Tax();

                this.Write_POSSale();

                this.Write_ReceiptFormat();

                this.Write_PluInfo();

                this.Write_PromotionInfo();

                this.Write_ItemCategory();

                this.Write_PointSetting();

                this.Write_MenuManager();

                // WriteMSRLogin and Write_Company read no tables of m_DataSet and do not move the
                // index.
                this.WriteMSRLogin();

                this.Write_Company();
            }
            catch
            {
                throw;
            }
        }

        private void Write_Company()
        {
            // Company data comes from its own BLCompany query, not from m_DataSet; the as-cast
            // leaves g_company null if GetData returns anything other than a Company.
            BLCompany boCompany = new BLCompany();
            VarObject.g_company = boCompany.GetData() as Company;
        }

        private void WriteMSRLogin()
        {
            try
            {
                // The Field1 of code A0196 is copied to LoginSystem and then written to
                // LoginSystem's config file under section MSRLogin, key CheckValue.
                LoginSystem.Instance.MSRLogin = VarObject.g_BasInfo.GetBASD("A0196").Field1;
                FileUtil.Instance.WriteIniFile(
                    "MSRLogin",
                    "CheckValue",
                    LoginSystem.Instance.MSRLogin,
                    LoginSystem.Instance.ConfigFile);
            }
            catch
            {
                throw;
            }
        }

        private void Write_ReceiptFormat()
        {
            try
            {
                this.GotoNextTable();
                List<ReceiptPrintSetting> listPrintSetting = (List<ReceiptPrintSetting>)new DLReceiptPrintSetting().FillData(m_DataTable);
                // Keeps only settings whose HIDE is exactly "0"; a null or any other value drops
                // the row before formats are merged in.
                listPrintSetting.RemoveAll(p => p.HIDE != "0");

                this.GotoNextTable();
                DLReceiptFormat dBReceiptFormat = new DLReceiptFormat();
                List<ReceiptFormat> listReceiptFormat = dBReceiptFormat.FillData(m_DataTable);

                this.GotoNextTable();
                DLReportFormat dBReportFormat = new DLReportFormat();
                List<ReportFormat> listReportFormat = dBReportFormat.FillData(m_DataTable);

                // Both format lists are merged into the filtered settings, so hidden settings
                // receive no formats; the merged list then becomes LoginDevice's receipt print
                // settings.
                dBReceiptFormat.Merge(listPrintSetting, listReceiptFormat);
                dBReportFormat.Merge(listPrintSetting, listReportFormat);
                LoginDevice.Instance.ReceiptPrintSettingList = listPrintSetting;
            }
            catch
            {
                throw;
            }
        }

        private void Write_PluInfo()
        {
            try
            {
                this.GotoNextTable();
                List<POSShortCut> listDBPluInfo = (List<POSShortCut>)new DLPOSShortCut().FillData(m_DataTable);

                // With no shortcut row, the POS gets a new default layout and the XML step is
                // skipped.
                if (listDBPluInfo.Count == 0)
                {
                    LoginPOS.Instance.PLUSet = new POSShortCutLayout();

                    return;
                }

                // Only the first row is used; ObjectUtil turns the XML in its ShortCutClass into a
                // POSShortCutLayout.
                POSShortCut DBPluInfo = listDBPluInfo[0];
                LoginPOS.Instance.PLUSet = (POSShortCutLayout)ObjectUtil.Instance.ConvertXmlString(
                    typeof(POSShortCutLayout),
                    DBPluInfo.ShortCutClass);
            }
            catch
            {
                throw;
            }
        }

        private void Write_PromotionInfo()
        {
            try
            {
                this.GotoNextTable();
                // GotoNextTable first moves to the promotion's first table. FillData then gets the
                // whole DataSet and the index by ref, so it can read several tables and leave
                // m_TableIndex wherever it stops; later Write_ methods continue from there.
                LoginPromotion.Instance.PromotionAll = new DLPromotion().FillData(m_DataSet, ref m_TableIndex);
                // This lookup depends on Write_BasCode having already filled g_BasInfo.
                LoginPromotion.Instance.ItemQtyDisplayMode = VarObject.g_BasInfo.GetBASD("A0162").Field1;
            }
            catch
            {
                throw;
            }
        }

        private void GotoNextTable()
        {
            try
            {
                // The index is incremented before the lookup; an index past the last table makes
                // the Tables indexer throw, and the catch rethrows it.
                m_TableIndex++;
                m_DataTable = m_DataSet.Tables[m_TableIndex];
            }
            catch
            {
                throw;
            }
        }

        private void Write_BasCode()
        {
            try
            {
                DLBASH dlBasH = new DLBASH();
                DLBASF dlBasF = new DLBASF();
                DLBASD dlBasD = new DLBASD();

                // Reads three tables in order: BASH headers, then BASF and BASD rows, each merged
                // into the header list held by g_BasInfo.
                this.GotoNextTable();
                VarObject.g_BasInfo.m_BASHList = (List<BASH>)dlBasH.FillData(m_DataTable);

                this.GotoNextTable();
                List<BASF> listBasF = (List<BASF>)dlBasF.FillData(m_DataTable);
                dlBasH.Merge(VarObject.g_BasInfo.m_BASHList, listBasF);

                this.GotoNextTable();
                List<BASD> listBasD = dlBasD.FillData(m_DataTable);
                dlBasH.Merge(VarObject.g_BasInfo.m_BASHList, listBasD);

                // SetBASValue runs only after both merges, so it works from the complete code set.
                LoginSystem.Instance.SetBASValue();
            }
            catch
            {
                throw;
            }
        }

        private void Write_Store()
        {
            try
            {
                DLStore dlStore = new DLStore();
                this.GotoNextTable();
                List<Store> listStore = (List<Store>)dlStore.FillData(m_DataTable);
                // The list is published before the empty check, so an empty result still replaces
                // the previous store list.
                VarObject.g_StoreInfo.m_StoreList = listStore;

                // With no stores, the method returns here and the merges and login-store copy
                // below do not run.
                if (listStore.Count.Equals(0))
                {
                    return;
                }

                this.GotoNextTable();
                List<CustomerPolicy> listCustomerPolicy = (List<CustomerPolicy>)new DLCustomerPolicy().FillData(m_DataTable);
                dlStore.Merge(listStore, listCustomerPolicy);

                this.GotoNextTable();
                List<WareHouse> listWareHouse = (List<WareHouse>)new DLWareHouse().FillData(m_DataTable);
                dlStore.Merge(listStore, listWareHouse);

                this.GotoNextTable();
                DLPOSUnit dlPOSUnit = new DLPOSUnit();
                List<POSUnit> listPOSUnit = (List<POSUnit>)dlPOSUnit.FillData(m_DataTable);
                // Warehouses are merged into the POS units before the units are merged into the
                // stores; devices are then merged into the unit list.
                dlPOSUnit.Merge(listPOSUnit, listWareHouse);
                dlStore.Merge(listStore, listPOSUnit);

                this.GotoNextTable();
                DLPOSDevice dlPOSDevice = new DLPOSDevice();
                List<POSDevice> listPOSDevice = (List<POSDevice>)dlPOSDevice.FillData(m_DataTable);
                dlPOSDevice.Merge(listPOSUnit, listPOSDevice);

                this.GotoNextTable();
                List<StoreLogo> listStoreLogo = (List<StoreLogo>)new DLStoreLogo().FillData(m_DataTable);
                dlStore.Merge(listStore, listStoreLogo);

                // Copies the store whose Store_CODE equals LoginPOS's store code into the
                // LoginStore singleton.
                Store DBStore = listStore.Find(p => p.Store_CODE == LoginPOS.Instance.StoreCode);
                ObjectUtil.Instance.CopyObjectValue(DBStore, LoginStore.Instance);
                // This uses LoginEmployee's Store_CODE as it stands now, before Write_EmployeeInfo
                // refreshes LoginEmployee, so it can name a different store from the one copied
                // above.
                VarObject.g_StoreInfo.m_LoginStore = VarObject.g_StoreInfo.GetStore(LoginEmployee.Instance.Store_CODE);
                LoginDevice.Instance.POSDeviceList = listPOSDevice;
            }
            catch
            {
                throw;
            }
        }

        private void Write_EmployeeInfo()
        {
            try
            {
                DLEmployee dlEmployee = new DLEmployee();
                this.GotoNextTable();
                List<Employee> listEmployee = (List<Employee>)dlEmployee.FillData(m_DataTable);

                // With no employee rows, nothing below runs and LoginEmployee keeps its current
                // values.
                if (listEmployee.Count.Equals(0))
                {
                    return;
                }

                this.GotoNextTable();
                List<EmployeeLogin> listEmployeeLogin = (List<EmployeeLogin>)new DLEmployeeLogin().FillData(m_DataTable);
                dlEmployee.Merge(listEmployee, listEmployeeLogin);

                this.GotoNextTable();
                List<CustomerPolicy> listCustomerPolicy = (List<CustomerPolicy>)new DLCustomerPolicy().FillData(m_DataTable);
                dlEmployee.Merge(listEmployee, listCustomerPolicy);

                this.GotoNextTable();
                List<RolePolicy> listRolePolicy = (List<RolePolicy>)new DLRolePolicy().FillData(m_DataTable);
                dlEmployee.Merge(listEmployee, listRolePolicy);

                this.GotoNextTable();
                List<RoleMenuControl> listRoleMenuControl = (List<RoleMenuControl>)new DLRoleMenuControl().FillData(m_DataTable);
                DLRolePolicy dlRolePolicy = new DLRolePolicy();
                // Role menu controls are merged into the role policy list, which was already
                // merged into the employees above.
                dlRolePolicy.Merge(listRolePolicy, listRoleMenuControl);

                this.GotoNextTable();
                List<POSWorkDisplay> listPOSWorkDisplay = (List<POSWorkDisplay>)new DLPOSWorkDisplay().FillData(m_DataTable);
                dlEmployee.Merge(listEmployee, listPOSWorkDisplay);

                this.GotoNextTable();
                List<POSWorkDisplay> listPOSWorkDisplayForAll = (List<POSWorkDisplay>)new DLPOSWorkDisplay().FillData(m_DataTable);
                // The work displays from this table and the next are appended to the first
                // employee's own list.
                listEmployee[0].POSWorkDisplayList.AddRange(listPOSWorkDisplayForAll);

                this.GotoNextTable();
                List<POSWorkDisplay> listPOSWorkDisplayForAll2 = (List<POSWorkDisplay>)new DLPOSWorkDisplay().FillData(m_DataTable);
                listEmployee[0].POSWorkDisplayList.AddRange(listPOSWorkDisplayForAll2);

                // The password and language are read before the copy and put back after it, so
                // these values already in LoginEmployee survive CopyObjectValue; only the first
                // employee row is copied.
                string password = LoginEmployee.Instance.Login.LoginPassword;
                string language = LoginEmployee.Instance.UseLanguageField;
                ObjectUtil.Instance.CopyObjectValue(listEmployee[0], LoginEmployee.Instance);
                LoginEmployee.Instance.Login.LoginPassword = password;
                LoginEmployee.Instance.UseLanguageField = language;
            }
            catch
            {
                throw;
            }
        }

        private void Write_Tax()
        {
            try
            {
                // Six tables build the tax tree: headers get details, details get taxes and
                // locations, taxes get sheets, and locations get aliases. Only the header and tax
                // lists are stored in StoreTax.
                this.GotoNextTable();
                List<TaxSalesH> listTaxSalesH = (List<TaxSalesH>)new DLTaxSalesH().FillData(m_DataTable);

                this.GotoNextTable();
                List<TaxSalesD> listTaxSalesD = (List<TaxSalesD>)new DLTaxSalesD().FillData(m_DataTable);
                new DLTaxSalesH().Merge(listTaxSalesH, listTaxSalesD);

                this.GotoNextTable();
                List<Tax> listTax = (List<Tax>)new DLTax().FillData(m_DataTable);
                new DLTaxSalesD().Merge(listTaxSalesD, listTax);

                this.GotoNextTable();
                List<TaxSheet> listTaxSheet = (List<TaxSheet>)new DLTaxSheet().FillData(m_DataTable);
                new DLTax().Merge(listTax, listTaxSheet);

                this.GotoNextTable();
                List<TaxLocation> listTaxLocation = (List<TaxLocation>)new DLTaxLocation().FillData(m_DataTable);
                new DLTaxSalesD().Merge(listTaxSalesD, listTaxLocation);

                this.GotoNextTable();
                List<TaxLocationAlias> listTaxLocationAlias = (List<TaxLocationAlias>)new DLTaxLocationAlias().FillData(m_DataTable);
                new DLTaxLocation().Merge(listTaxLocation, listTaxLocationAlias);

                StoreTax.Instance.TaxSalesHList = listTaxSalesH;
                StoreTax.Instance.TaxList = listTax;
            }
            catch
            {
                throw;
            }
        }

        private void Write_POSSale()
        {
            try
            {
                DLWORKChange dlWORKChange = new DLWORKChange();

                this.GotoNextTable();
                // Each of these two tables gives at most one row; an empty table leaves the
                // earlier LoginPOS value in place.
                if (m_DataTable.Rows.Count > 0)
                {
                    LoginPOS.Instance.EmployeeChange = dlWORKChange.FillData(m_DataTable.Rows[0]);
                }

                this.GotoNextTable();
                if (m_DataTable.Rows.Count > 0)
                {
                    LoginPOS.Instance.WorkEnd = dlWORKChange.FillData(m_DataTable.Rows[0]);
                }

                BASD basdWorkEnd = VarObject.g_BasInfo.GetBASD("A0159"); // 0: 일마감, 1: 주마감, 2:월마감
                // Traced: a Field1 of "1" sets OnWeekEnd, "2" skips the first check and sets
                // OnMonthEnd, and any other value, empty included, keeps OnShiftEnd.
                LoginPOS.Instance.WorkEndOption = LoginPOS.E_WorkEndOption.OnShiftEnd;
                if (basdWorkEnd.Field1.Equals("1")) LoginPOS.Instance.WorkEndOption = LoginPOS.E_WorkEndOption.OnWeekEnd;
                if (basdWorkEnd.Field1.Equals("2")) LoginPOS.Instance.WorkEndOption = LoginPOS.E_WorkEndOption.OnMonthEnd;

                LoginPOS.Instance.WorkEndHour = ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0160").Field1);
                // Only a Field1 of exactly "0" gives false; any other value, empty text included,
                // gives true.
                LoginPOS.Instance.EmployeeChangeOption = (VarObject.g_BasInfo.GetBASD("A0158").Field1.Equals("0") ? false : true);
                LoginPOS.Instance.EmployeeChangeCheck = (VarObject.g_BasInfo.GetBASD("A0180").Field1.Equals("0") ? false : true);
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
                // Reads two tables, category items then item categories; only the category-item
                // list is sorted.
                this.GotoNextTable();
                DLCategoryItem dlCategoryItem = new DLCategoryItem();
                VarObject.g_CategoryInfo.m_CategoryItemList = (List<CategoryItem>)dlCategoryItem.FillData(m_DataTable);

                this.GotoNextTable();
                DLItemCategory dlItemCategory = new DLItemCategory();
                VarObject.g_CategoryInfo.m_ItemCategoryList = (List<ItemCategory>)dlItemCategory.FillData(m_DataTable);

                // String CompareTo uses the current culture; a null CategoryItemName on the left
                // side throws NullReferenceException.
                VarObject.g_CategoryInfo.m_CategoryItemList.Sort((p1, p2) => p1.CategoryItemName.CompareTo(p2.CategoryItemName));
            }
            catch
            {
                throw;
            }
        }

        private void Write_PointSetting()
        {
            try
            {
                this.GotoNextTable();
                DLPointSetting dlPointSetting = new DLPointSetting();
                VarObject.g_pointSetting = (List<PointSetting>)dlPointSetting.FillData(m_DataTable);
            }
            catch
            {
                throw;
            }
        }

        private void Write_MenuManager()
        {
            try
            {
                // This is the last table Load_Data reads.
                this.GotoNextTable();
                DLMenuManager dlMenuManager = new DLMenuManager();
                List<MenuManager> listMenuManager = dlMenuManager.FillData(m_DataTable);

                // This relies on the RolePolicy that Write_EmployeeInfo copied into LoginEmployee;
                // with no employee rows, it is whatever value LoginEmployee held before.
                SystemMenu.Instance.CheckAddon(listMenuManager, LoginEmployee.Instance.RolePolicy.RoleMenuControlList);
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Reloads only the POS devices from the back-office database, outside Load_Data; it is
        /// static, so it uses no instance fields and leaves the shared table index alone.
        /// </summary>
        public static void LoginDevice_Splash(IPOSMainHBiz pOSMainHBiz)
        {
            try
            {
                DLPOSDevice dlPOSDevice = new DLPOSDevice();
                // Selects devices for the login store and POS codes, with "%" as the third filter
                // value.
                CommandParameter cmParam = dlPOSDevice.Param_Select(
                    LoginPOS.Instance.StoreCode,
                    LoginPOS.Instance.POSCode,
                    "%");
                DataSet dataSet = VarDataLayer.AccessBackoffice.GetProc(ref cmParam);
                List<POSDevice> listPOSDevice = (List<POSDevice>)dlPOSDevice.FillData(dataSet.Tables[0]);

                // Old devices are released and the thermal printer is cleared before the new list
                // is assigned; a null pOSMainHBiz skips the printer step.
                LoginDevice.Instance.ReleaseDevice();

                if (pOSMainHBiz != null)
                {
                    pOSMainHBiz.CleareThermalPrinter();
                }

                LoginDevice.Instance.POSDeviceList = listPOSDevice;
                // The reloaded devices are also merged into LoginStore's POS units.
                dlPOSDevice.Merge(LoginStore.Instance.POSUnitList, listPOSDevice);
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
