using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Retail.BusinessLayer;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using Xunit;

namespace Retail.Tests.AutoMail
{
    /// <summary>
    /// The auto mail sender behind its licence check (which refuses here): the program's settings,
    /// database and splash data as Program_Initialize/Program_Start set them up, then the due rule
    /// and a test send through Logic.StartLogic to a local SMTP server. Needs the MariaDB of
    /// database/start.sh (RETAIL_DB_PORT when not 3306), an X display and MONO_IOMAP=all.
    /// </summary>
    public class AutoMailTests
    {
        private static readonly Type Program = typeof(AutoMailSenderApp.frmDeamon).Assembly.GetType("AutoMailSenderApp.Program");
        private static readonly object Sync = new object();
        private static bool started;

        private static void StartBehindLicenceCheck()
        {
            lock (Sync)
            {
                if (started) return;
                LoginSystem.Instance.SetConfigFile("BackOffice");
                SystemUtil.Instance.SetDomainCulture("en-US");
                VarDataLayer.ReadInfomationFile();
                string port = Environment.GetEnvironmentVariable("RETAIL_DB_PORT");
                if (!string.IsNullOrEmpty(port))
                    VarDataLayer.BackofficeDatabaseInfo.Server = "127.0.0.1," + port; // a MariaDB of database/start.sh on another port
                VarDataLayer.AccessBackoffice = VarDataLayer.CreateBackofficeLayer();
                LoginPOS.Instance.BackofficeAccessLayer = VarDataLayer.AccessBackoffice;
                Assert.True(VarDataLayer.AccessBackoffice.CheckConnection());
                VarDataLayer.BOState = true;
                Program.GetMethod("SplashData").Invoke(null, null);

                // BOAssembly loads the BackOffice program from Application.StartupPath, which in a test
                // run is the test host's folder: load it as BOAssembly does from the tests' folder.
                Type boAssembly = Program.Assembly.GetType("AutoMailSenderApp.BOAssembly");
                object bo = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(boAssembly);
                boAssembly.GetField("<Assembly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(bo, Assembly.Load(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Retail.Main.BackOffice.exe"))));
                boAssembly.GetField("m_BOAssembly", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, bo);
                started = true;
            }
        }

        [Fact]
        public void Due_groups_are_those_not_sent_since_the_last_cashier_out()
        {
            StartBehindLicenceCheck();
            BLAutoMailLayoutOptionsGroup groups = new BLAutoMailLayoutOptionsGroup();
            groups.GetData();
            DateTime lastCashierOut = BLAutoMailLayoutOptionsGroup.GetLastCashierOutDateTiem();

            // SENT went out after the last cashier-out but before a later shift row of another type.
            Assert.Equal(new[] { "DAILY" }, groups.m_AutoMailLayoutOptionsGroupList.Where(g => g.isGroupTimeElapsed(lastCashierOut)).Select(g => g.Group_Code));
        }

        /// <summary>The mail server is a base code of its own: the till's refund days check (A0198) on leaves it as it is.</summary>
        [Fact]
        public void Test_send_mails_the_group_reports_to_its_recipients()
        {
            StartBehindLicenceCheck();
            BASD refundDays = VarObject.g_BasInfo.GetBASD("A0198");
            string[] inUse = { refundDays.Field1, refundDays.Field2 };
            refundDays.Field1 = "1";
            refundDays.Field2 = "30";
            string mailDir = Path.Combine(Path.GetTempPath(), "automail-test-" + Guid.NewGuid().ToString("N"));
            string sink = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "AutoMail", "smtp_sink.py");
            using (Process smtp = Process.Start(new ProcessStartInfo("python3", $"\"{sink}\" 127.0.0.1 2525 \"{mailDir}\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    Assert.NotNull(smtp.StandardOutput.ReadLine()); // the server is listening
                    Program.GetField("TestSend_GroupCode").SetValue(null, "DAILY");
                    Program.GetMethod("StartJustInCase_ShutDown_timer").Invoke(null, null);

                    object logic = Program.Assembly.GetType("AutoMailSenderApp.Logic").GetProperty("Instance").GetValue(null, null);
                    ((Task)logic.GetType().GetMethod("StartLogic").Invoke(logic, null)).Wait(TimeSpan.FromMinutes(3));

                    string mail = null;
                    for (int i = 0; i < 50 && mail == null; i++, Thread.Sleep(100))
                        mail = Directory.Exists(mailDir) ? Directory.GetFiles(mailDir, "*.eml").Select(File.ReadAllText).FirstOrDefault() : null;
                    Assert.NotNull(mail);

                    Assert.Contains("X-Envelope-To: manager@store.test, owner@store.test", mail);
                    Assert.Matches(@"(?m)^Subject: Daily reports\r?$", mail);
                    Match attachment = Regex.Match(mail, "name=\"?Cashier-out report\\.csv\"?.*?\\r?\\n\\r?\\n([A-Za-z0-9+/=\\r\\n]+)", RegexOptions.Singleline);
                    Assert.True(attachment.Success, mail);
                    string csv = Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Groups[1].Value.Replace("\r", "").Replace("\n", "")));
                    string[] lines = csv.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal("POS_CODE,Employee_CODE,StartTime,EndTime,SalesAmount", lines[0]);
                    Assert.Equal(new[] { "980.00", "1234.50" }, lines.Skip(1).Select(l => l.Split(',').Last()));
                }
                finally
                {
                    ((System.Timers.Timer)Program.GetProperty("JustInCase_ShutDown_timer").GetValue(null, null))?.Stop();
                    Program.GetField("TestSend_GroupCode").SetValue(null, null);
                    if (!smtp.HasExited) smtp.Kill();
                    refundDays.Field1 = inUse[0];
                    refundDays.Field2 = inUse[1];
                }
            }
        }
    }
}
