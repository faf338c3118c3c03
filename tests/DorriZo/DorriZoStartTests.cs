using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Retail.DataLayer;
using Retail.Object;
using Xunit;

namespace Retail.Tests.DorriZo
{
    /// <summary>
    /// DorriZo's start as Program.Main runs it before ServiceBase.Run: settings files, BackOffice
    /// database, service login, language pack and splash data, against the seeded local MariaDB
    /// (database/), with the settings files the build copies beside the program; then the
    /// service's OnStart, whose licence check refuses without a registration.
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
            Assert.Equal("01", VarObject.g_StoreInfo.m_LoginStore.POSUnitList.Find(p => p.POS_CODE == "01").WareHouseList[0].WareHouse_CODE);
            Assert.Equal("1", VarObject.g_EmployeeInfo.m_LoginEmployee.RolePolicy.RoleID);
            Assert.Equal("01", StoreTax.Instance.TaxSalesHList.Find(p => p.TaxSalesH_CODE == "01").TaxSalesDList[0].TaxList[0].Tax_Code);
            Assert.Contains(VarObject.g_CategoryInfo.m_CategoryItemList, p => p.CategoryItemName == "General");
            Assert.Equal(3, LoginDevice.Instance.ReceiptPrintSettingList.Find(p => p.ReceiptCode == "R001").ReceiptFormatList.Count);
            Assert.Contains(SystemMenu.Instance.m_MenuList, p => p.MenuID == "M200");
            Assert.Equal("0", LoginSystem.Instance.MSRLogin);
            Assert.NotEqual(default(DateTime), LoginSystem.Instance.LastSplashEndDateTime);

            // The service then starts: without a registration the licence check refuses the
            // service work and says so in the log.
            string log = Path.Combine(Retail.Util.Log.LogFolder, Retail.Util.DateUtil.Instance.GetFormatString(Retail.Util.DateUtil.DateTimeFormat.Log) + ".log");
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;
            object service = Activator.CreateInstance(program.Assembly.GetType("DorriZo.DorriZo", true));
            service.GetType().GetMethod("OnDebug").Invoke(service, null);
            string written = string.Empty;
            for (int i = 0; i < 100 && !written.Contains("key is not active"); i++)
            {
                Thread.Sleep(100);
                written = File.Exists(log) ? System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(log).Skip((int)logLength).ToArray()) : string.Empty;
            }
            Assert.Contains("Cannot begin service work; key is not active", written);
        }
    }
}
