/*
 * Drives a version update from start to finish and reports everything through events.
 * CheckForUpdate_Process checks the license, builds the ascending list of versions between the
 * installed build and the newest one, and reports their features. Update_Process reuses that list
 * and the two version fields, so it must run after the check. It checks upgrade rights over REST
 * and downloads each needed archive one at a time, blocking on a reset event that the download
 * helper's completion event sets. It then stops the local service, extracts the archives, stamps
 * the new version into the databases, posts an update log and starts the runner executable with
 * connection details.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace POPs_UpdateMiddleEast
{
    class Logic
    {
        const string ShareName = "PopsUpdate";
        /// <summary>
        /// Filled in step by step during Update_Process (start and end times, upgrade end date,
        /// versions, product key, updater version) and sent to the server once, near the end.
        /// </summary>
        private RegistrationHelpers.Models.UpdateLog updateLog = new RegistrationHelpers.Models.UpdateLog();
        POPs_UpdateMiddleEast.Classes.HTTP_Helper downloadManager;
        POPs_UpdateMiddleEast.Classes.VersionXML versionXml;
        /// <summary>
        /// LocalVersion, LastVersion and VersionRange are set by CheckForUpdate_Process and read by
        /// Update_Process; VersionRange holds the versions to apply, in ascending order.
        /// </summary>
        int LocalVersion;
        int LastVersion;
        int[] VersionRange;
        /// <summary>
        /// Set once Init has built the download helper and the version list; both entry methods
        /// call Init lazily while this is false.
        /// </summary>
        bool init = false;
        /// <summary>
        /// Overall progress value from the last two- or three-argument UpdateStatus call. The
        /// one-argument overload reuses it, so byte-level download progress keeps the current stage
        /// value.
        /// </summary>
        double lastP2 = 0;

        /// <summary>
        /// True only when both the back office executable and its settings file exist; a missing
        /// settings file counts as not installed.
        /// </summary>
        public static bool IsBackOfficeInstalled
        {
            get
            {
                return File.Exists(POPs_UpdateMiddleEast.Classes.PathHelper.GetBackOfficeExecutablePath()) && File.Exists(Retail.Object.LoginSystem.Instance.BackofficeSetFile);
            }
        }

        /// <summary>
        /// Uses the same two-file test as IsBackOfficeInstalled, applied to the POS executable and
        /// its settings file.
        /// </summary>
        public static bool IsPOSInstalled
        {
            get
            {
                return File.Exists(POPs_UpdateMiddleEast.Classes.PathHelper.GetPOSExecutablePath()) && File.Exists(Retail.Object.LoginSystem.Instance.POSSetFile);
            }
        }

        public static string ServerIP
        {
            get
            {
                return Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.DatabaseInfo.Server;
            }
        }

        /// <summary>
        /// The payload is null except on download failure, where it carries the value passed by the
        /// helper's DownloadError event.
        /// </summary>
        public event Action<ErrorHandler, object> Error;
        /// <summary>
        /// UpdateFound carries a string array of the newest version and a bullet list of features;
        /// UpgradeExpDate carries the license service's UserData; the other codes carry null.
        /// </summary>
        public event Action<SuccessHandler, object> Success;
        /// <summary>
        /// The first value is progress within the current step. The second is the overall stage
        /// position, which in Update_Process rises through 0, 5, 15, 20, 25, 30, 40, 65 and 80.
        /// </summary>
        public event Action<double, double> ProgressChanged;
        public event Action<string> StatusChanged;

        public enum ErrorHandler : int
        {
            POSGLOBALNotFound,
            UpdateNotFound,
            LicenseNotFound,
            LicenseCannotMakeUpdate,
            LicneseCheckUnknownError,
            UnknownError,
            NotRegistered
        }

        public enum SuccessHandler : int
        {
            UpgradeExpDate,
            UpdateStart,
            CheckForUpdateStart,
            UpdateFound,
            UpdateInstalled,
            SQLApplied,
            MEA_WorkDone
        }

        /// <summary>
        /// Builds the HTTP helper from the App credentials, fetches the versions XML through it and
        /// wraps it in VersionXML, which later answers range, feature and per-version content
        /// queries.
        /// </summary>
        public void Init()
        {
            downloadManager = new POPs_UpdateMiddleEast.Classes.HTTP_Helper
                (App.HTTP_SERVER, App.HTTP_USERNAME, App.HTTP_PASSWORD);
            versionXml = new POPs_UpdateMiddleEast.Classes.VersionXML(downloadManager.GetVersionsXML());
            this.init = true;
        }

        /// <summary>
        /// Reports CheckForUpdateStart first, so the listener hears it even when the license check
        /// or Init fails afterwards.
        /// </summary>
        public void CheckForUpdate_Process()
        {
            try
            {
                Success?.Invoke(SuccessHandler.CheckForUpdateStart, null);
                if (init == false)
                    Init();

                // The license is checked before any version work; an unregistered or
                // non-full/non-demo install gets NotRegistered and nothing else.
                if (!CheckPOPsLicense())
                {
                    Error?.Invoke(ErrorHandler.NotRegistered, null);
                    return;
                }

                LocalVersion = GetFromVersion();
                LastVersion = GetLastVersion();

                // The range is sorted so that features are listed and updates are applied from
                // oldest to newest, and so that VersionRange.Last() is the highest version.
                VersionRange = versionXml.GetAllVersionsBetween(LocalVersion, LastVersion);
                //sort VersionRange
                VersionRange = VersionRange.OrderBy(i => i).ToArray();

                // Equal versions reduce the range to the newest version alone, so its features are
                // still listed and Update_Process reapplies it. A local version above the newest
                // gives UpdateNotFound.
                if (LastVersion == LocalVersion)
                    VersionRange = new int[] { LastVersion };
                else if (LocalVersion > LastVersion)
                {
                    Error?.Invoke(ErrorHandler.UpdateNotFound, null);
                    return;
                }

                StringBuilder stringb = new StringBuilder();
                // Each feature becomes one line prefixed with "*  ", grouped by version in
                // ascending order.
                foreach (int rangeV in VersionRange)
                    foreach (var features in versionXml.GetVersionFeatures(rangeV))
                        stringb.AppendLine("*  " + features);

                Success?.Invoke(SuccessHandler.UpdateFound, new string[] { LastVersion.ToString(), stringb.ToString() });
            }
            catch
            {
                // Any exception, including a failed Init or version parse, is reported only as
                // UnknownError.
                Error?.Invoke(ErrorHandler.UnknownError, null);
            }
        }

        /// <summary>
        /// Runs on the calling thread and blocks it through every download. It expects
        /// CheckForUpdate_Process to have filled VersionRange, LocalVersion and LastVersion.
        /// </summary>
        public void Update_Process()
        {
            try
            {
                // Both timestamps in the update log are converted to this Windows time zone; if
                // the zone ID is not found, the outer catch reports UnknownError.
                var easternTime = TimeZoneInfo.FindSystemTimeZoneById("Arabian Standard Time");
                // Captured so the DownloadError handler can abort this update thread, whichever
                // thread the handler itself runs on.
                Thread updateThread = Thread.CurrentThread;
                // Starts unsignaled. Each download does Reset, starts the transfer and calls
                // WaitOne, and the DownloadDataComplete handler calls Set, so each download
                // finishes before the next one starts.
                ManualResetEvent executionBlock = new ManualResetEvent(false);
                Success?.Invoke(SuccessHandler.UpdateStart, null);

                updateLog.UpdateStart = TimeZoneInfo.ConvertTime(DateTime.Now, easternTime);
                string dataPath = Classes.PathHelper.GetDataPath();
                // Overall stage value shared with the local function below, which reads whatever
                // value is current when it is called.
                int bigStep = 0;

                // For each version in the range that has SQL, downloads that version's SQL-change
                // zip for the given machine type into a per-version, per-machine temp path, one
                // download at a time.
                void Download_SQLCHANGE(string message, POPsAuthService.Models.MachineTypeEnum machineType)
                {
                    UpdateStatus(0, bigStep, message);
                    foreach (int rangeV in VersionRange)
                    {
                        if (versionXml.IsVersionHasSQL(rangeV))
                        {
                            executionBlock.Reset();
                            this.downloadManager.Donwload_SQLCHANGE(rangeV, Classes.PathHelper.GetTempPathZip_SQL(rangeV, machineType), machineType);
                            executionBlock.WaitOne();
                        }
                        UpdateStatus(0, bigStep + (5 / VersionRange.Length));
                    }
                }

                //Licence(10%)
                if (init == false)
                    Init();

                // Progress forwards with the current lastP2, completion releases executionBlock,
                // and an error reports UnknownError and then aborts this thread, ending in the
                // ThreadAbortException catch.
                downloadManager.DownloadProgress += (p) => UpdateStatus(p);
                downloadManager.DownloadDataComplete += () => executionBlock.Set();
                downloadManager.DownloadError += (e) =>
                {
                    Error?.Invoke(ErrorHandler.UnknownError, e);
                    updateThread.Abort();
                };

                UpdateStatus(5, 0, "Fetch License Information...");
                //Licence API Check
                #region Code
                try
                {
                    var ri = Retail.Object.LoginPOS.Instance.RegInfo;
                    // Without registration info, LicenseNotFound is raised; the return still
                    // passes through the finally that clears the running flag.
                    if (ri == null)
                    {
                        Error?.Invoke(ErrorHandler.LicenseNotFound, null);
                        return;
                    }
                    var canUpgrade = Retail.Util.REST_Helper.CanUpgrade(
                        new POPsAuthService.Models.POPsData() { ProductKey = ri.Product_Key });

                    // Failure code 999 maps to LicneseCheckUnknownError and any other code to
                    // LicenseCannotMakeUpdate; both stop the update.
                    if (canUpgrade.Pass == false)
                    {
                        switch (canUpgrade.FailedCode)
                        {
                            case 999:
                                {
                                    Error?.Invoke(ErrorHandler.LicneseCheckUnknownError, null); return;
                                }
                            default:
                                {
                                    if (canUpgrade.Pass == false)
                                    {
                                        Error?.Invoke(ErrorHandler.LicenseCannotMakeUpdate, null); return;
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        // On a pass, stores the license type, reports UserData as the expiry
                        // payload and parses the same value as the log's upgrade end date.
                        NorsaBex.Helper.ActiviationHelper.WriteLicenseType(canUpgrade.LicenseType);
                        Success?.Invoke(SuccessHandler.UpgradeExpDate, canUpgrade.UserData);
                        updateLog.UpgradeEnd = Retail.Util.ConvertUtil.Instance.ToDateTime(canUpgrade.UserData?.ToString());
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                #endregion
                UpdateStatus(10, 5, "Preparing for download...");

                //prepare directory
                if (Directory.Exists(Classes.PathHelper.GetUpdateTempPath()))
                    Directory.Delete(Classes.PathHelper.GetUpdateTempPath(), true);

                Directory.CreateDirectory(Classes.PathHelper.GetUpdateTempPath());

                string DownloadMessage = "Downloading Additional Files...";
                // A null customVersionUpdateByNewForm means a full update. Otherwise its flags
                // pick the parts: AppFiles here, DBSchema or DBData for SQL, and App for
                // executables. MEA and runner downloads always run.
                if (MainWindow.customVersionUpdateByNewForm == null || MainWindow.customVersionUpdateByNewForm.AppFiles)
                {
                    //Files(15%):
                    bigStep = 15;
                    UpdateStatus(0, bigStep, DownloadMessage);
                    foreach (int rangeV in VersionRange)
                    {
                        if (versionXml.IsVersionHasFiles(rangeV))
                        {
                            executionBlock.Reset();
                            this.downloadManager.Download_FilesZip(rangeV, Classes.PathHelper.GetTempPathZip_Files(rangeV));
                            executionBlock.WaitOne();
                        }
                        UpdateStatus(0, bigStep + (5 / VersionRange.Length));

                    }
                }

                //Stop Service
                SetPOPsServiceStatus(false);

                if (MainWindow.customVersionUpdateByNewForm == null || (MainWindow.customVersionUpdateByNewForm.DBSchema || MainWindow.customVersionUpdateByNewForm.DBData))
                {
                    //SQLDownload(20%)
                    if (App.IsServer || Logic.IsPOSInstalled)
                    {
                        bigStep = 20;

                        if (Logic.IsPOSInstalled)
                            Download_SQLCHANGE("Downloading POS Database Update ...", POPsAuthService.Models.MachineTypeEnum.POS);

                        if (Logic.IsBackOfficeInstalled)
                            Download_SQLCHANGE("Downloading Back Office Database Update ...", POPsAuthService.Models.MachineTypeEnum.BackOffice);
                    }
                }

                //MEADOWNLOAD(25%)
                bigStep = 25;
                UpdateStatus(0, bigStep, "Downloading MEA Files...");
                foreach (int rangeV in VersionRange)
                {
                    if (versionXml.IsVersionHasMEA(rangeV))
                    {
                        executionBlock.Reset();
                        downloadManager.Donwload_MEAExeZip(rangeV, Classes.PathHelper.GetTempPathZip_MEA(rangeV));
                        executionBlock.WaitOne();
                    }
                    UpdateStatus(0, bigStep + (5 / VersionRange.Length));

                }

                //PopsDOWNLOAD(30%)
                string popsMessage = "Downloading POPs Retail...";
                if (MainWindow.customVersionUpdateByNewForm == null || MainWindow.customVersionUpdateByNewForm.App)
                {
                    bigStep = 30;
                    UpdateStatus(0, bigStep, popsMessage);
                    if (IsBackOfficeInstalled)
                    {
                        executionBlock.Reset();
                        // Only the LastVersion executables are fetched, not one per version in the
                        // range.
                        this.downloadManager.Download_POPsExeZip(LastVersion,
                            Classes.PathHelper.GetTempPathZip_MideTor(POPsAuthService.Models.MachineTypeEnum.BackOffice), POPsAuthService.Models.MachineTypeEnum.BackOffice);
                        executionBlock.WaitOne();
                    }
                    if (IsPOSInstalled)
                    {
                        executionBlock.Reset();
                        this.downloadManager.Download_POPsExeZip(LastVersion,
                            Classes.PathHelper.GetTempPathZip_MideTor(POPsAuthService.Models.MachineTypeEnum.POS), POPsAuthService.Models.MachineTypeEnum.POS);
                        executionBlock.WaitOne();
                    }
                }

                //PopsMEADOWNLOAD(40%)
                bigStep = 40;
                popsMessage = "Downloading POPs Retail MEA...";
                UpdateStatus(0, bigStep, popsMessage);
                executionBlock.Reset();
                // The runner archive is downloaded on every run, whatever the custom-version flags
                // are.
                this.downloadManager.Download_POPsMEARunner(Classes.PathHelper.GetPOPsRunnerZip());
                executionBlock.WaitOne();

                //Unzip
                #region PopsMEAExtraction

                // Start the extraction.
                if (C1.C1Zip.C1ZipFile.IsZipFile(Classes.PathHelper.GetPOPsRunnerZip()))
                {
                    // Extraction runs only if the download is a valid zip; otherwise it is skipped
                    // without an error.
                    C1.C1Zip.C1ZipFile zip = new C1.C1Zip.C1ZipFile(Classes.PathHelper.GetPOPsRunnerZip());
                    zip.Entries.ExtractFolder(Classes.PathHelper.GetPOPsFolder());
                }
                #endregion
                if (App.IsServer || Logic.IsPOSInstalled)
                {
                    //Unzip SQLs
                    UpdateStatus(0, 65, "Extracting Database Update ...");
                    // Every zip in the temp folder whose name starts with BOSQL or POSSQL is
                    // extracted into a subfolder named after the file without its extension, e.g.
                    // BOSQL_x.zip into temp\BOSQL_x; other zips are left as they are.
                    DirectoryInfo d = new DirectoryInfo(Classes.PathHelper.GetUpdateTempPath());
                    foreach (var file in d.GetFiles())
                    {
                        // Start the extraction.
                        if (C1.C1Zip.C1ZipFile.IsZipFile(file.FullName))
                        {
                            if (file.Name.StartsWith("BOSQL") || file.Name.StartsWith("POSSQL"))
                            {
                                var folder = Classes.PathHelper.GetUpdateTempPath() + "\\" + Path.GetFileNameWithoutExtension(file.Name);
                                C1.C1Zip.C1ZipFile zip = new C1.C1Zip.C1ZipFile(file.FullName);
                                zip.Entries.ExtractFolder(folder);
                            }
                        }
                    }
                }

                UpdateStatus(0, 80, "Refresh Database ...");

                //Database update
                int lastVersion = VersionRange.Last();
                StringBuilder sb;
                string s = lastVersion.ToString().Insert(1, ".").Insert(3, ".").Insert(5, ".");
                sb = new StringBuilder();
                // The product key is reformatted with slashes, both for the log and for the
                // comparison with the decrypted serial further down.
                var productKey = Retail.Object.LoginPOS.Instance.RegInfo?.Product_Key;
                if (!string.IsNullOrWhiteSpace(productKey))
                    productKey = RegistrationHelpers.KeysGenerator.GetKeyWithSlashes(productKey);
                /*write the update log*/
                if (IsBackOfficeInstalled)
                {
                    // The column is added first if it is missing, so the following update works on
                    // an older schema. The back office row is the one with POS_CODE '00'.
                    Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.ExecuteScalar(@"IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PB_POSUnit' AND COLUMN_NAME = 'DBVersion') ALTER TABLE PB_POSUnit ADD DBVersion NVARCHAR(50)");
                    Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.ExecuteScalar(@"update PB_POSUnit SET DBVersion = '" + s + "' where POS_CODE = '00'");
                }
                if (IsPOSInstalled)
                {
                    Retail.Object.LoginPOS.Instance.POSAccessLayer.ExecuteScalar(@"IF NOT EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'PB_POSUnit' AND COLUMN_NAME = 'DBVersion') ALTER TABLE PB_POSUnit ADD DBVersion NVARCHAR(50)");
                    // Updates this POS's own unit row and store setting, matched by store and POS
                    // code; the codes pass through SqlText so quotes in them cannot break the
                    // statement.
                    Retail.Object.LoginPOS.Instance.POSAccessLayer.ExecuteScalar(@"update PB_POSUnit SET DBVersion = '" + s + "' where POS_CODE = '" + SqlText(Retail.Object.LoginPOS.Instance.POSCode) + @"' AND Store_CODE='" + SqlText(Retail.Object.LoginPOS.Instance.StoreCode) + @"'");
                    Retail.Object.LoginPOS.Instance.POSAccessLayer.ExecuteScalar(@"UPDATE PB_StorePOSSetting SET ProgramVersion = '" + s + @"' WHERE Store_CODE = '" + SqlText(Retail.Object.LoginPOS.Instance.StoreCode) + @"' AND POS_CODE = '" + SqlText(Retail.Object.LoginPOS.Instance.POSCode) + @"'");

                    // When the POS and back office databases differ, the back office copy of this
                    // POS's setting is updated too, so both report the same program version.
                    if (!(Retail.DataLayer.VarDataLayer.POSSameBackoffice))
                        Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.ExecuteScalar(@"UPDATE PB_StorePOSSetting SET ProgramVersion = '" + s + @"' WHERE Store_CODE = '" + SqlText(Retail.Object.LoginPOS.Instance.StoreCode) + @"' AND POS_CODE = '" + SqlText(Retail.Object.LoginPOS.Instance.POSCode) + @"'");
                }

                //Approve Updates

                try
                {
                    // The previous version uses the same dotted format. If the REST call fails,
                    // only a message box is shown and the update goes on to launch the runner.
                    updateLog.CurrentVersion = s;
                    updateLog.PreviousVersion = LocalVersion.ToString().Insert(1, ".").Insert(3, ".").Insert(5, ".");
                    updateLog.ProductKey = productKey;
                    updateLog.UpdateEnd = TimeZoneInfo.ConvertTime(DateTime.Now, easternTime);
                    updateLog.UpdaterVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    Retail.Util.REST_Helper.UpdateVersion(updateLog);
                }
                catch (Exception)
                {
                    MessageBox.Show("Cannot Reterive Updates from Server");
                }

                //Launch POPs*Retail to Update Profiles
                Process processRunner = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Classes.PathHelper.GetPOPsRunner();

                // The back office database is used only when it is installed, its server resolves
                // to this machine and the connect method is SQL. Otherwise the POS database is
                // used, and if neither applies dabaseInfo stays null, leaving those argument
                // fields empty.
                var PosSet = Retail.DataLayer.VarDataLayer.BackofficeSet;
                var dbMethod = PosSet.ConnectMethod;
                Retail.DataAccess.DatabaseInfo dabaseInfo = null;
                if (IsBackOfficeInstalled && IsDeviceServer(Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.DatabaseInfo.Server) && dbMethod == Retail.DataAccess.ServiceSetting.Method.SQL)
                    dabaseInfo = Retail.Object.LoginPOS.Instance.BackofficeAccessLayer.DatabaseInfo;
                else if (IsPOSInstalled)
                    dabaseInfo = Retail.Object.LoginPOS.Instance.POSAccessLayer.DatabaseInfo;

                var serial = string.Empty;
                var token = string.Empty;
                try
                {
                    // Only the web-service method yields a serial and token, taken from the first
                    // web-service entry. If decryption throws, both stay empty and isSerialBased
                    // ends up false.
                    if (dbMethod == Retail.DataAccess.ServiceSetting.Method.WebService)
                    {
                        serial = !string.IsNullOrWhiteSpace(PosSet.WebServiceInfo?[0]?.Token) ? RegistrationHelpers.EncryptDecrypt.Decrypt(PosSet.WebServiceInfo?[0]?.Token) : null;
                        token = PosSet.WebServiceInfo?[0]?.Token;
                    }

                }
                catch (Exception)
                {
                    //do nothing
                }
                if (!string.IsNullOrWhiteSpace(serial))
                    serial = RegistrationHelpers.KeysGenerator.GetKeyWithSlashes(serial);
                bool isSerialBased = false;
                // True only under the web-service method when the slashed, decrypted token equals
                // the slashed product key.
                if (productKey == serial && dbMethod == Retail.DataAccess.ServiceSetting.Method.WebService)
                    isSerialBased = true;


                // Builds one quoted argument with fields separated by 'ƒ': server\instance,
                // database, decrypted user, decrypted password, True/False, raw token, and the
                // versions joined by '_', e.g. 4124_4125.
                startInfo.Arguments = "\"" + dabaseInfo?.Server + "\\" + dabaseInfo?.ServerInstance +
                                      "ƒ" + dabaseInfo?.Database +
                                      "ƒ" + (!string.IsNullOrWhiteSpace(dabaseInfo?.User) ?
                                          Retail.Util.EncryptUtil.Instance.DecryptString(dabaseInfo?.User) : "") +
                                      "ƒ" + (!string.IsNullOrWhiteSpace(dabaseInfo?.Password) ?
                                          Retail.Util.EncryptUtil.Instance.DecryptString(dabaseInfo.Password) : "") +
                                      "ƒ" + isSerialBased.ToString() +
                                      "ƒ" + token +
                                      "ƒ" + string.Join("_", VersionRange) + "\"";

                // On Windows version 6 and later, the runas verb makes the runner start with an
                // elevation request.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    startInfo.Verb = "runas";
                }
                processRunner.StartInfo = startInfo;
                processRunner.Start();
                // Success is reported as soon as the runner starts; this method does not wait for
                // the runner to exit.
                Success?.Invoke(SuccessHandler.UpdateInstalled, null);
            }
            catch (ThreadAbortException)
            {
                // This is reached through the DownloadError handler, which has already raised
                // Error, so nothing further is reported here.
                return;
            }
            catch (Exception ex)
            {
                // Every other failure, including license exceptions rethrown above, shows the
                // details and is reported as UnknownError.
                MessageBox.Show(ex.Message + ex.Source + ex.StackTrace);
                Error?.Invoke(ErrorHandler.UnknownError, null);
            }
            finally
            {
                // Clears the running flag on every exit path, including the early returns after
                // license errors.
                MainWindow.isRunning = false;
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL literal, e.g. O'Brien becomes O''Brien; a
        /// null value becomes an empty string.
        /// </summary>
        static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// resume or pause POPs service
        /// </summary>
        /// <param name="start"> start / stop</param>
        public static void SetPOPsServiceStatus(bool start)
        {
            // Called with false to stop the service and kill related processes, or with true to
            // start the service if it is not already running.
            try
            {
                // The process snapshot is taken before the stop, and the kill loops below use it.
                Process[] proc = System.Diagnostics.Process.GetProcesses();
                System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController();
                service.ServiceName = "DorriZo";
                // Stopping waits with no timeout until the service reports Stopped, then kills any
                // remaining process with the service's name.
                if (start && service.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    service.Start();
                }
                else if (!start && service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                    //Kill MideTor service process
                    foreach (var p in proc)
                    {
                        if (p.ProcessName == "DorriZo")
                        {
                            try { p.Kill(); } catch { }
                        }
                    }
                }
                // The mail sender is killed on every stop request, even when the service was
                // already stopped.
                if (!start)
                {
                    //Kill SMS auto sender service process
                    foreach (var p in proc)
                    {
                        if (p.ProcessName == "AutoMailSenderApp")
                        {
                            try { p.Kill(); } catch { }
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Moves, rather than copies, every file under sourceDir to the same relative path under
        /// destDir, overwriting existing files; the source directories stay behind, empty.
        /// </summary>
        void CopyDirectoryContent(string sourceDir, string destDir)
        {
            foreach (string dirPath in Directory.GetDirectories(sourceDir, "*",
               SearchOption.AllDirectories))
                Directory.CreateDirectory(dirPath.Replace(sourceDir, destDir));

            foreach (string fileOldPath in Directory.GetFiles(sourceDir, "*.*",
                SearchOption.AllDirectories))
            {
                // Replace swaps every occurrence of sourceDir in the path, e.g. C:\a\x\f.txt with
                // source C:\a and destination C:\b becomes C:\b\x\f.txt.
                string filenewpath = fileOldPath.Replace(sourceDir, destDir);
                if (File.Exists(filenewpath))
                    File.Delete(filenewpath);
                File.Move(fileOldPath, filenewpath);
            }
        }
        /// <summary>
        /// Precedence: the custom form's From value, then customVersionOld, then the back office
        /// executable's product version.
        /// </summary>
        public int GetFromVersion()
        {
            if (MainWindow.customVersionUpdateByNewForm != null)
                return MainWindow.customVersionUpdateByNewForm.From;
            if (MainWindow.customVersionOld != null)
                return MainWindow.customVersionOld.Value;
            return int.Parse(System.Diagnostics.FileVersionInfo.GetVersionInfo(POPs_UpdateMiddleEast.Classes.PathHelper.GetBackOfficeExecutablePath()).ProductVersion.Replace(".", ""));
        }
        /// <summary>
        /// The custom form's To value takes precedence over the newest version listed in the
        /// versions XML.
        /// </summary>
        int GetLastVersion()
        {
            if (MainWindow.customVersionUpdateByNewForm != null)
                return MainWindow.customVersionUpdateByNewForm.To;
            return this.versionXml.GetLastVersion();
        }


        /// <summary>
        /// Returns the back office product version if it is installed, otherwise the POS one,
        /// otherwise null.
        /// </summary>
        public static string GetPOPsCurrnetVersionString()
        {
            if (Logic.IsBackOfficeInstalled)
                return FileVersionInfo.GetVersionInfo(POPs_UpdateMiddleEast.Classes.PathHelper.GetBackOfficeExecutablePath()).ProductVersion;
            else if (Logic.IsPOSInstalled)
                return FileVersionInfo.GetVersionInfo(POPs_UpdateMiddleEast.Classes.PathHelper.GetPOSExecutablePath()).ProductVersion;
            return null;
        }

        /// <summary>
        /// Reports step and overall progress plus a status text, and remembers the overall value
        /// for the one-argument overload.
        /// </summary>
        void UpdateStatus(double p1, double p2, string status)
        {
            this.ProgressChanged?.Invoke(p1, p2);
            this.StatusChanged?.Invoke(status);
            this.lastP2 = p2;
        }
        void UpdateStatus(double p1, double p2)
        {
            this.ProgressChanged?.Invoke(p1, p2);
            this.lastP2 = p2;
        }
        /// <summary>
        /// Used for download progress; keeps the overall value from the last stage call.
        /// </summary>
        void UpdateStatus(double p1)
        {
            this.ProgressChanged?.Invoke(p1, lastP2);
        }

        /// <summary>
        /// Get Public Ip via checkip.dyndns.org
        /// </summary>
        /// <returns></returns>
        public static string GetIP()
        {
            // Blocks the caller until the page is read; any failure surfaces from Result wrapped
            // in an AggregateException.
            return Task.Run(() => PublicIP()).Result;
        }

        /// <summary>
        /// Both conditions must hold: a full or demo activation and a registered install.
        /// </summary>
        private bool CheckPOPsLicense()
        {
            return NorsaBex.Helper.ActiviationHelper.IsFullOrDemo() &&
                NorsaBex.Helper.ActiviationHelper.IsRegistered();
        }

        private static async Task<string> PublicIP()
        {
            string publicIPAddress = String.Empty;
            // The request and the response are synchronous; only reading the body is awaited.
            var request = System.Net.WebRequest.Create("http://checkip.dyndns.org/");

            using (var response = request.GetResponse())
            using (var sr = new System.IO.StreamReader(response.GetResponseStream()))
            {
                publicIPAddress = await sr.ReadToEndAsync();
            }

            int first = publicIPAddress.IndexOf("Address: ") + 9;
            int last = publicIPAddress.LastIndexOf("</body>");
            publicIPAddress = publicIPAddress.Substring(first, last - first);

            return publicIPAddress;
        }

        /// <summary>
        /// Check Device server
        /// </summary>
        /// <returns></returns>
        static bool IsDeviceServer(string ip)
        {
            bool flag = false;

            if (ip.Contains(@"\"))
                ip = ip.Split(char.Parse(@"\"))[0];

            IPHostEntry adrdresses = Dns.GetHostEntry(Dns.GetHostName());
            // True for loopback, localhost, "." or the text form of any of this host's IPv4 or
            // IPv6 addresses; any other host name, including this machine's own name, gives false.
            if (ip.Equals("127.0.0.1", StringComparison.OrdinalIgnoreCase) ||
                ip.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                ip == "." ||
                adrdresses.AddressList.Where(o => o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ||
                o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6).
                Any(o => o.ToString().Equals(ip, StringComparison.OrdinalIgnoreCase)))
                flag = true;

            return flag;
        }
    }
}
