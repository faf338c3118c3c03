using System;
using System.Reflection;
using Retail.DataLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.DorriZo
{
    /// <summary>
    /// DorriZo's start as Program.Main runs it before ServiceBase.Run: settings files, BackOffice
    /// database, service login, language pack and splash data, against the seeded local MariaDB
    /// (database/), with the settings files the build copies beside the program.
    /// </summary>
    public class DorriZoStartTests
    {
        [Fact]
        public void StartFillsTheLoginSessionAndTheSplashCachesFromTheBackOfficeDatabase()
        {
            Type program = Assembly.Load("DorriZo").GetType("DorriZo.Program", true);
            Action<string> call = name => program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            call("Program_Initialize");
            Assert.True((bool)program.GetProperty("IsBackOfficeInstalled").GetValue(null));
            Assert.True(VarDataLayer.IsServer);

            call("Program_Start");

            Assert.True(VarDataLayer.BOState);
            Assert.Equal("SERVICE", LoginEmployee.Instance.Employee_CODE);
            Assert.Equal("1000", LoginEmployee.Instance.Store_CODE);
            Assert.Equal("English", LoginEmployee.Instance.UseLanguageField);
            Assert.Equal("Cash", LoginLanguage.Instance.GetValue("4021"));

            // Every splash table landed where the later steps read it.
            Assert.Equal("100000", VarObject.g_BasInfo.GetBASD("A0197").Field20);
            Assert.Equal("1000", VarObject.g_StoreInfo.m_LoginStore.Store_CODE);
            Assert.Equal("01", Assert.Single(VarObject.g_StoreInfo.m_LoginStore.POSUnitList).WareHouseList[0].WareHouse_CODE);
            Assert.Equal("1", VarObject.g_EmployeeInfo.m_LoginEmployee.RolePolicy.RoleID);
            Assert.Equal("01", Assert.Single(StoreTax.Instance.TaxSalesHList).TaxSalesDList[0].TaxList[0].Tax_Code);
            Assert.Equal("General", VarObject.g_CategoryInfo.m_CategoryItemList[0].CategoryItemName);
            Assert.Equal(3, Assert.Single(LoginDevice.Instance.ReceiptPrintSettingList).ReceiptFormatList.Count);
            Assert.Equal(2, SystemMenu.Instance.m_MenuList.Count);
            Assert.Equal("0", LoginSystem.Instance.MSRLogin);
            Assert.NotEqual(default(DateTime), LoginSystem.Instance.LastSplashEndDateTime);
        }
    }
}
