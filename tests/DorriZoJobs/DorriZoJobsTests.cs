using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Retail.DataLayer;
using Retail.Object;
using Retail.Tests.MRA;
using Retail.Util;
using Xunit;

namespace Retail.Tests.DorriZoJobs
{
    /// <summary>
    /// DorriZo's jobs started as BeginServiceWork starts them (behind OnStart's licence check,
    /// which stays in force), against the local MariaDB, each read from what it leaves.
    /// </summary>
    [Collection("DorriZo service")]
    public class DorriZoJobsTests
    {
        private static object Run(object service, string method, params object[] args)
        {
            return typeof(global::DorriZo.DorriZo).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }

        private static global::DorriZo.DorriZo Service()
        {
            VarDataLayer.AccessBackoffice = MRAServiceProviderTests.Database();
            VarDataLayer.IsServer = true;
            VarDataLayer.BOState = true;
            return new global::DorriZo.DorriZo();
        }

        private static JObject Ask(string command)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", Retail.BusinessLayer.Commincations.Constants.SERVICE_PORT))
                    {
                        var stream = client.GetStream();
                        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
                        writer.Write(command + "\n");
                        return JObject.Parse(new StreamReader(stream, Encoding.UTF8).ReadLine());
                    }
                }
                catch (SocketException) when (DateTime.Now < until)
                {
                    Thread.Sleep(500);
                }
            }
        }

        [Fact]
        public void GetReportsSentToTheServiceListenerIsAnsweredWithTheReportAsJson()
        {
            Run(Service(), "RunCommoncuationCenter");

            var args = new JArray(new[] { "1000", "20260601", "20260601" }.Select(v => new JObject { ["Type"] = "System.String", ["Value"] = JsonConvert.SerializeObject(v) }));
            JObject answer = Ask(new JObject { ["Command"] = "get_reports", ["Tag"] = "7", ["Data"] = new JArray("Rep_Get_Sales_Summary", args, false) }.ToString(Formatting.None));

            Assert.Equal("7", (string)answer["Tag"]);
            JObject report = JObject.Parse((string)answer["Result"]);
            Assert.Equal(17m, (decimal)report["Sales"]["NetSales"]);
            Assert.Equal(18.7m, (decimal)report["Sales"]["TotalAmount"]);
            Assert.Equal(14.3m, (decimal)report["Payments"]["Cash"]);
            Assert.Equal(4.4m, (decimal)report["Payments"]["Card"]);
            Assert.Equal(2, (int)report["Statistics"]["NumberOfSales"]);

            // A request without its arguments is refused in words, not run.
            JObject refused = Ask("{\"Command\":\"get_reports\",\"Tag\":\"8\",\"Data\":[\"Rep_Get_Sales_Summary\",\"[]\"]}");
            Assert.Equal("Request has invalid elements", (string)refused["Result"]);
        }

        [Fact]
        public void ADueBackupIsWrittenOldOnesArePrunedAndTheNextTimeMovesOnADay()
        {
            var service = Service();
            string folder = Path.Combine(Path.GetTempPath(), "dorrizo-backup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "retail_U_20000101_000000.bak"), "old");
            File.WriteAllText(Path.Combine(folder, "retail_U_20000102_000000.bak"), "old");
            DateTime due = new DateTime(2026, 1, 5, 3, 0, 0);

            var dl = new DLBASD { AccessLayer = VarDataLayer.AccessBackoffice };
            BASD a0216 = dl.GetData("%", "A0216").Single();
            BASD saved = dl.GetData("%", "A0216").Single();
            a0216.Field1 = "2";
            a0216.Field3 = folder;
            a0216.Field4 = "1";
            a0216.Field5 = ConvertUtil.Instance.ToString(due);
            a0216.Field6 = "0";
            a0216.RowState = E_RowState.Edited;
            dl.SaveData(a0216);
            try
            {
                Run(service, "RunShedualBOBackup");
                Run(service, "OnTimedEvent", null, null);
                global::DorriZo.BOAutoBackupSettings.timer.Stop();

                string[] files = Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                Assert.Equal(2, files.Length);
                Assert.Equal("retail_U_20000102_000000.bak", files[0]);
                Assert.Contains("CREATE TABLE `pb_basd`", File.ReadAllText(Path.Combine(folder, files[1])), StringComparison.OrdinalIgnoreCase);
                DateTime next;
                Assert.True(DateTime.TryParse(dl.GetData("%", "A0216").Single().Field5, out next));
                Assert.Equal(due.AddDays(1), next);
            }
            finally
            {
                saved.RowState = E_RowState.Edited;
                dl.SaveData(saved);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EachLaunchTickStartsOneMailSenderWhenNoneRuns()
        {
            // A program standing for AutoMailSenderApp.exe beside the service: each process notes that it
            // ran in a file of its own and stays up a while, as the sender does.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoMailSenderApp.exe");
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Func<int> started = () => Directory.GetFiles(folder, "AutoMailSenderApp.started.*").Length;
            foreach (string old in Directory.GetFiles(folder, "AutoMailSenderApp.started.*")) File.Delete(old);
            // The built sender (019, which the auto mail tests load) is set aside while the stand-in takes its name.
            string built = exe + ".built";
            if (File.Exists(exe) && !File.Exists(built)) File.Move(exe, built);
            try
            {
                var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                    "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"AutoMailSenderApp.started.\" + System.Guid.NewGuid()), \"started\"); System.Threading.Thread.Sleep(3000); } }");
                Assert.False(compiled.Errors.HasErrors);
                Action waitTillNoneRuns = () => { for (int i = 0; i < 80 && !SystemUtil.Instance.CheckProcess("AutoMailSenderApp", 1); i++) Thread.Sleep(250); };
                // One left from an earlier run would hold the launch back until it ends.
                waitTillNoneRuns();

                // The service runs as its own program, whose base folder ends with a separator as its
                // path joins expect; the test host's folder has none, so the job runs in a domain that
                // has the service's form.
                AppDomain domain = AppDomain.CreateDomain("DorriZo", null, new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar,
                    ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,
                });
                try
                {
                    var launcher = (MailSenderLauncher)domain.CreateInstanceAndUnwrap(typeof(MailSenderLauncher).Assembly.FullName, typeof(MailSenderLauncher).FullName);
                    launcher.Start();
                    // The ticks go through the three ways of starting the sender (plain, created for the
                    // user, started for the user); each starts one.
                    for (int tick = 1; tick <= 3; tick++)
                    {
                        launcher.RunOneTick();
                        for (int i = 0; i < 80 && started() < tick; i++) Thread.Sleep(250);
                        Assert.True(started() >= tick, "tick " + tick + " started no sender");
                        if (tick == 1)
                        {
                            // While it runs, the next tick starts no second one.
                            Assert.False(SystemUtil.Instance.CheckProcess("AutoMailSenderApp", 1));
                        }
                        waitTillNoneRuns();
                        Assert.Equal(tick, started());
                    }
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
            finally
            {
                foreach (string old in Directory.GetFiles(folder, "AutoMailSenderApp.started.*")) File.Delete(old);
                if (File.Exists(built)) { File.Delete(exe); File.Move(built, exe); }
            }
        }
    }

    /// <summary>Starts the mail sender's launcher as BeginServiceWork does and runs its ticks.</summary>
    public class MailSenderLauncher : MarshalByRefObject
    {
        private global::DorriZo.DorriZo service;

        public void Start()
        {
            service = new global::DorriZo.DorriZo();
            Type type = typeof(global::DorriZo.DorriZo);
            type.GetMethod("RunSendEmails", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null);
            Assert.NotNull(Timer());
            Timer().Stop();
            // The first tick's extra two-minute wait is skipped.
            type.GetField("isFirst", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, false);
        }

        public void RunOneTick()
        {
            typeof(global::DorriZo.DorriZo).GetMethod("OnTimedEvent2Async", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null);
            Timer().Stop();
        }

        private System.Timers.Timer Timer()
        {
            return (System.Timers.Timer)typeof(global::DorriZo.DorriZo).GetField("timer2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
        }
    }
}
