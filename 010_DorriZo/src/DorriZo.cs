/*
 * Runs as a Windows service that, once activation passes, starts a communication center, a
 * scheduled back-office database backup, an auto-mail sender launcher and an e-invoice submitter,
 * and reacts to BioStar table-change events from ServiceRefreshDataDeamon. OnStart hands the work
 * to a background task, and BeginServiceWork starts each subsystem in its own try block so one
 * failing does not stop the rest. The mail, backup and e-invoice loops each use a one-shot timer
 * that is restarted in finally, so a tick never overlaps the one before it. The two BioStar
 * handlers share one pattern: a counter admits at most three concurrent calls, and a static
 * semaphore runs their syncs one at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;
using NorsaBex.Helper;
using Retail.BusinessLayer.Commincations;
using Retail.Object;
using Retail.Object.EntityEnums;
using VelveTro.MRA.Models;
using Retail.DataLayer;
using Retail.DataAccess;
using System.Threading;
using Retail.BusinessLayer;
using Retail.Util;
using VelveTro.Base;
using Retail.Util.ExceptionCore;
using DorriZo;

namespace DorriZo
{
    /// <summary>
    /// ServiceName is set in InitializeComponent. Most state lives in instance fields, but the
    /// semaphores and counters are static and so are shared by every instance.
    /// </summary>
    public class DorriZo : ServiceBase
    {
        /// <summary>
        /// Makes only the first mail-launcher tick wait an extra two minutes; it is set to false
        /// after that wait.
        /// </summary>
        bool isFirst = true;
        /// <summary>
        /// Seconds between the end of one e-invoice sync and the start of the next; 60 gives a
        /// 60000 ms timer interval.
        /// </summary>
        private int timeSpan = 60;
        /// <summary>
        /// Static gate with one slot, so at most one BioStar access sync runs at a time across all
        /// instances; other admitted callers queue on WaitAsync.
        /// </summary>
        private  static  SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Guards the check-and-increment of the counter below, so two callers can't both see 2 and
        /// both get in.
        /// </summary>
        private static object _counterLock_Instance_AfterBioAccessTableChanged = new object();
        /// <summary>
        /// Number of access-change handlers past the gate, whether syncing or waiting on the
        /// semaphore; capped at 3.
        /// </summary>
        public static int Counter_Instance_AfterBioAccessTableChanged = 0;

        /// <summary>
        /// One-shot timer that drives the auto-mail launcher; OnTimedEvent2Async restarts it in its
        /// finally block.
        /// </summary>
        private System.Timers.Timer timer2;
        private System.Timers.Timer eInvoiceSyncTimer;

        /// <summary>
        /// Loaded and merged by ReportsTimeElapsed. They are created only when the mail sender exe
        /// exists, so otherwise they stay null.
        /// </summary>
        private BLAutoMailLayoutOptionsGroup m_BLAutoMailLayoutOptionsGroup;
        private BLAutoMailExportOptionsGroup m_BLAutoMailExportOptionsGroup;

        /// <summary>
        /// Created on the first access-change sync and reused after that; it is null until then,
        /// which the finally blocks handle with ?.
        /// </summary>
        private BLBioStarAccess m_BLBioStarAccess;
        private BLBioStarUserSync m_BLBioStarUserSync;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Launch strategy for the next mail tick. Each tick that reaches a launch advances it from
        /// Regular to CreateAsUser to StartAsUser and back to Regular.
        /// </summary>
        E_ProcessStart PrecessStartType = E_ProcessStart.Regular;
        private enum E_ProcessStart
        {
            Regular = 0,
            CreateAsUser = 1,
            StartAsUser = 2,
        }

        private void RunSendEmails()
        {
            try
            {
                // Nothing is scheduled when AutoMailSenderApp.exe is absent from the service's
                // base directory.
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\" + "AutoMailSenderApp.exe")) return;

                m_BLAutoMailLayoutOptionsGroup = new BLAutoMailLayoutOptionsGroup();
                m_BLAutoMailExportOptionsGroup = new BLAutoMailExportOptionsGroup();


                timer2 = new System.Timers.Timer(60000); // 1 minutes
                timer2.Elapsed += (_, __) => { OnTimedEvent2Async(); };
                // With AutoReset false the timer fires once. OnTimedEvent2Async restarts it in
                // finally, so the next tick starts 60 s after the previous one finishes.
                timer2.AutoReset = false;
                timer2.Enabled = true;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Runs on a timer thread, and as async void its exceptions can't reach a caller, so
        /// everything is caught and logged here.
        /// </summary>
        private async void OnTimedEvent2Async()
        {
            try
            {
                if (isFirst)
                {
                    // The first tick therefore runs about 180 s after start: the 60 s timer plus
                    // this 120 s delay.
                    await System.Threading.Tasks.Task.Delay(120000);
                    isFirst = false;
                }

                // A launch is attempted only when CheckProcess returns true for this name and 1;
                // otherwise the tick ends and finally restarts the timer.
                if (!SystemUtil.Instance.CheckProcess("AutoMailSenderApp", 1))
                {
                    return;
                }
                // The strategy advances before the start, so if Start throws, the next tick still
                // tries the next strategy.
                if (PrecessStartType== E_ProcessStart.Regular)
                {
                    PrecessStartType = E_ProcessStart.CreateAsUser;
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo();
                    processInfo.FileName= AppDomain.CurrentDomain.BaseDirectory + "\\AutoMailSenderApp.exe";
                    // On OS major version 6 or later, the runas verb asks Windows to start the exe
                    // elevated.
                    if (System.Environment.OSVersion.Version.Major >= 6)
                    {
                        processInfo.Verb = "runas";
                    }
                    process.StartInfo = processInfo;
                    process.Start();
                    return;
                }
                if (PrecessStartType == E_ProcessStart.CreateAsUser)
                {
                    PrecessStartType = E_ProcessStart.StartAsUser;
                    System.Diagnostics.Process process = ProcessHandler.CreateProcessAsUser(AppDomain.CurrentDomain.BaseDirectory + "\\AutoMailSenderApp.exe", null);
                    System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo();
                    processInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "\\AutoMailSenderApp.exe";
                    if (System.Environment.OSVersion.Version.Major >= 6)
                    {
                        processInfo.Verb = "runas";
                    }
                    process.StartInfo = processInfo;
                    process.Start();
                    return;
                }
                if (PrecessStartType == E_ProcessStart.StartAsUser)
                {
                    // Ends the cycle, so the next launch uses the Regular strategy again.
                    PrecessStartType = E_ProcessStart.Regular;
                    System.Diagnostics.Process process = ProcessHandler.CreateProcessAsUser(AppDomain.CurrentDomain.BaseDirectory + "\\AutoMailSenderApp.exe", null, true);
                }
                return;
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }
            finally
            {
                // Restarting in finally keeps the loop alive after errors and early returns alike.
                timer2.Start();
            }
        }

        /// <summary>
        /// Reloads both option groups, merges the export options into the layout groups, and
        /// returns true if any group that isn't hidden has its time elapsed relative to the last
        /// cashier-out time. RunSendEmails must have created both groups first.
        /// </summary>
        bool ReportsTimeElapsed()
        {
            try
            {
                m_BLAutoMailExportOptionsGroup.GetData();
                m_BLAutoMailLayoutOptionsGroup.GetData();

                BLAutoMailLayoutOptionsGroup.Merge(m_BLAutoMailLayoutOptionsGroup.m_AutoMailLayoutOptionsGroupList, m_BLAutoMailExportOptionsGroup.m_AutoMailExportOptionsGroupList);
                return m_BLAutoMailLayoutOptionsGroup.m_AutoMailLayoutOptionsGroupList.Any(G => !ConvertUtil.Instance.ToBoolean(G.HIDE)
                                && G.isGroupTimeElapsed(BLAutoMailLayoutOptionsGroup.GetLastCashierOutDateTiem()));
            }
            catch
            {
                throw;
            }
        }
        public DorriZo()
        {
            InitializeComponent();
            // Subscribed once per instance, so the end of the user session disconnects the
            // communication center.
            Microsoft.Win32.SystemEvents.SessionEnded += SystemEvents_SessionEnded;
        }

        /// <summary>
        /// DEBUG ONLY
        /// </summary>
        public void OnDebug()
        {
            OnStart(null);
        }

        /// <summary>
        /// The work runs on a pool task, so OnStart returns promptly. An exception from the
        /// activation check or BeginServiceWork is logged by its message only, and then the service
        /// is stopped.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            Task.Run(() =>
            {
                try
                {
                    if (ActiviationHelper.IsFullOrDemoOrBeta())
                    {
                        BeginServiceWork();
                    }
                    else
                    {
                        writeerrlog($"Cannot begin service work; key is not active");
                    }
                }
                catch (Exception ex)
                {
                    writeerrlog(ex.Message);
                    Stop();
                }
            });
        }

        /// <summary>
        /// Order: communication center, web API, backup, mail, BioStar events, e-invoice timer.
        /// Because each step is isolated, a failing backup-settings load, for example, still lets
        /// mail and e-invoice start.
        /// </summary>
        private void BeginServiceWork()
        {
            try
            {
                RunCommoncuationCenter();
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }
            try
            {
                RunWebAPI();
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }

            try
            {
                RunShedualBOBackup();
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }
            try
            {
                RunSendEmails();
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }

            try
            {
                ServiceRefreshDataDeamon.Instance.Start = true;
                // The handlers are wrapped in Task.Run so the daemon's raising thread doesn't wait
                // for a sync. Each event spawns its own task, and the counter gate inside the
                // handler bounds how many of them pile up.
                ServiceRefreshDataDeamon.Instance.AfterBioAccessTableChanged += (sender, e) =>
                {
                    Task.Run(() => { Instance_AfterBioAccessTableChanged(sender, e); });
                };

                ServiceRefreshDataDeamon.Instance.AfterBioStarUserSyncTableChanged += (sender, e) =>
                {
                    Task.Run(() => { Instance_AfterBioStarUserSyncableChanged(sender, e); });
                };
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamonEvents");
            }


            try { TryStartEInvoiceSyncTimer(); }
            catch (Exception ex) { Program.WriteLog(ex.ToString()); }

        }

        private void RunWebAPI()
        {
        }
        /// <summary>
        /// The activation product key doubles as the SignalR username. With no key, SignalR init is
        /// turned off, but InitAsync still runs on SERVICE_PORT with listening enabled.
        /// </summary>
        private void RunCommoncuationCenter()
        {
            var currentActivationCode = ActiviationHelper.GetInfo()?.Product_Key;
            CommonucationCenter.Instance.SignalRUsername = currentActivationCode;
            if (string.IsNullOrWhiteSpace(currentActivationCode))
            {
                CommonucationCenter.Instance.InitSignalRFlag = false;
            }
            CommonucationCenter.Instance.InitAsync(canListen: true, mainSocketPort: Retail.BusinessLayer.Commincations.Constants.SERVICE_PORT);
        }

        protected override void OnStop()
        {
        }

        private void SystemEvents_SessionEnded(object sender, Microsoft.Win32.SessionEndedEventArgs e)
        {
            Disconnnect();
        }

        /// <summary>
        /// Disconnect runs on a pool task, so the session-end handler returns without waiting.
        /// </summary>
        private void Disconnnect()
        {
            Task.Run(() =>
            {
                CommonucationCenter.Instance.Disconnect();
            });
        }

        public static void writeerrlog(string msg)
        {
            Retail.Util.Log.ErrorLog(msg);
        }

        /// <summary>
        /// One-shot timer: the first sync happens timeSpan seconds after start, and each later one
        /// timeSpan seconds after the previous sync finishes.
        /// </summary>
        void TryStartEInvoiceSyncTimer()
        {
            eInvoiceSyncTimer = new System.Timers.Timer();
            eInvoiceSyncTimer.AutoReset = false;
            eInvoiceSyncTimer.Elapsed += eInvoiceSyncTimer_Elapsed;
            eInvoiceSyncTimer.Interval = TimeSpan.FromSeconds(timeSpan).TotalMilliseconds;
            eInvoiceSyncTimer.Start();
        }
        /// <summary>
        /// For each store, and each POS with MRA enabled, loads not-synced MRA e-invoice rows and
        /// the POSH bill for each row. It converts the bills to MRA invoices, submits them as one
        /// batch, writes each invoice's outcome back to its row, and then saves the rows.
        /// </summary>
        async void eInvoiceSyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                List<Store> StoreList = new DLStore().GetData() as List<Store>;
                foreach (Store store in StoreList)
                {
                    foreach (POSUnit pos in store.POSUnitList)
                    {
                        if (!pos.MRA_Enabled)
                        {
                            continue;
                        }

                        // Rows are fetched per store and POS, so each submitted batch holds one
                        // POS's invoices only.
                        List<POSH_EINVOICE> pOShs = new DLPOSH_EINVOICE().GetNotSynced(store.Store_CODE, pos.POS_CODE, "MRA", 10);
                        if (pOShs.Count > 0)
                        {
                            DLPOSH dLPOSH = new DLPOSH();
                            List<POSH> pOSHRecords = new List<POSH>();
                            foreach (POSH_EINVOICE E in pOShs)
                            {
                                // The bill key is the plain concatenation of store, POS, date,
                                // bill type and number, e.g. "S1"+"P2"+HDATE+"B"+"7"; it goes in
                                // the last filter argument with the others empty.
                                CommandParameter commandParameter = dLPOSH.spView_POSH_Get("", "", "", "", "", E.Store_CODE + E.POS_CODE + E.HDATE + E.BillType + E.HNO);
                                dLPOSH.GetDataSetProc(ref commandParameter);
                                POSH pOSH = (POSH)dLPOSH.FillData(commandParameter);
                                pOSH.POSH_EINVOICE = E;
                                pOSHRecords.Add(pOSH);
                            }
                            List<VelveTro.MRA.Models.Invoice> listOfInvoices = pOSHRecords.Select(P => BLPOSH_EINVOICE.ConvertPOSHToMRAInvoie(P, store)).ToList();
                            MRA_ServiceProvider MraServ = new MRA_ServiceProvider(store.Store_CODE, pos.POS_CODE, VarDataLayer.AccessBackoffice);
                            try
                            {
                                // A failure here is caught below, so the rows are still saved with
                                // whatever values they already held.
                                InvoiceResponse invoiceResponse = await MraServ.RepeatSubmission(listOfInvoices.ToArray(), 10);
                                if (invoiceResponse != null && invoiceResponse.FiscalisedInvoices != null)
                                {
                                    foreach (FiscalisedInvoice invo in invoiceResponse.FiscalisedInvoices)
                                    {
                                        // Responses are matched by InvoiceIdentifier against
                                        // BillNumber. First throws if nothing matches; the catch
                                        // below logs that, and later responses in the batch are
                                        // left unapplied.
                                        POSH_EINVOICE E = pOShs.First(P => P.BillNumber == invo.InvoiceIdentifier);
                                        E.RowState = E_RowState.Edited;
                                        E.StatusChangedAt = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.CalendarDateAndTime24H);
                                        // "SUCCESS" in any letter case marks the row sent and
                                        // stores the QR and IRN; any other status marks it
                                        // declined, with the error messages joined by newlines.
                                        if (invo.status.Equals("SUCCESS", System.StringComparison.OrdinalIgnoreCase))
                                        {
                                            //Successfull or
                                            E.Status = "1";
                                            E.ReportStatus = ((int)ReportStatus.Sended).ToString();
                                            E.QR = invo.QRCode;
                                            E.IRN = invo.IRN;
                                        }
                                        else
                                        {
                                            //mra specifid error or 
                                            E.Status = "0";
                                            E.ReportStatus = ((int)ReportStatus.Declined).ToString();

                                            E.Errors = string.Join("\n", VelveTro.MRA.Models.FiscalisedInvoice.GetErrorMessagesIfExists(invo));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.WriteLog(ex.ToString());
                            }
                            // Saves every fetched row, including rows whose submission failed or
                            // got no response.
                            DLPOSH_EINVOICE dLPOSH_EINVOICE = new DLPOSH_EINVOICE();
                            pOShs.ForEach(E => dLPOSH_EINVOICE.SaveData(E));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString());
            }
            finally
            {
                // Restarted even after errors, so one failing store doesn't end future syncs.
                eInvoiceSyncTimer.Start();
            }
        }


        /// <summary>
        /// Gate: a call that would be the fourth concurrent handler returns at once. E.g. with 3 in
        /// flight (one syncing, two waiting on _semaphore), a new event is dropped; once one
        /// finishes and the count drops to 2, the next event is admitted.
        /// </summary>
        async void Instance_AfterBioAccessTableChanged(object sender, EventArgs e)
        {
            bool hasLock = false;
            bool allowed = false;
            try
            {
                lock (_counterLock_Instance_AfterBioAccessTableChanged)
                {
                    if (Counter_Instance_AfterBioAccessTableChanged < 3)
                    {
                        Interlocked.Increment(ref Counter_Instance_AfterBioAccessTableChanged);
                        allowed = true;
                    }
                }
                if (!allowed)
                {
                    return;
                }

                // Stamped after passing the gate but before waiting, so it records admission
                // rather than sync completion.
                ServiceRefreshDataDeamon.Instance.LastSucceessful_BioAccessTableChanged_Invoke = DateTime.Now;
                await _semaphore.WaitAsync();
                hasLock = true;

                // Checked after taking the semaphore; returning here still runs finally, which
                // releases it.
                if (!LoginBioStarServer.SalesSyncOptions.IsActive)
                {
                    return;
                }

                if (m_BLBioStarAccess == null)
                {
                    m_BLBioStarAccess = new BLBioStarAccess(VarDataLayer.AccessBackoffice);
                }
                await m_BLBioStarAccess.SyncBioStarAccess();
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "AfterBioAccessTableChanged");
            }
            finally
            {
                // Runs for dropped calls too. The counter is decremented only if this call
                // incremented it, and the semaphore is released only if this call acquired it, but
                // EnableSyncTriger is called on every exit once the instance exists. Errors during
                // cleanup are swallowed.
                try
                {
                    if (allowed)
                    {
                        Interlocked.Decrement(ref Counter_Instance_AfterBioAccessTableChanged);
                    }
                    m_BLBioStarAccess?.EnableSyncTriger();
                    if (hasLock)
                    {
                        _semaphore.Release();
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Creates a fresh BLBioStarAccess on each call and runs outside both _semaphore and the
        /// counter gate; errors are logged under their own tag.
        /// </summary>
        public static void SyncOldSalesWithBioStar()
        {
            try
            {
                BLBioStarAccess blBioStarAccess = new BLBioStarAccess(VarDataLayer.AccessBackoffice);
                blBioStarAccess.SyncOldSales();
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "SyncOldSalesWithBioStar");
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "DorriZo";
        }

        /// <summary>
        /// A separate gate and counter for user-sync events, so these never wait on access syncs;
        /// the cap is also 3.
        /// </summary>
        private static SemaphoreSlim _semaphore_2 = new SemaphoreSlim(1, 1);
        private static object _counterLock_Instance_AfterBioStarUserSyncTableChanged = new object();
        public static int Counter_Instance_AfterBioStarUserSyncTableChanged = 0;
        /// <summary>
        /// Uses the same gate, semaphore and cleanup pattern as the access handler, applied to the
        /// BioStar user sync.
        /// </summary>
        async void Instance_AfterBioStarUserSyncableChanged(object sender, EventArgs e)
        {
            bool hasLock = false;
            bool allowed = false;
            try
            {
                lock (_counterLock_Instance_AfterBioStarUserSyncTableChanged)
                {
                    if (Counter_Instance_AfterBioStarUserSyncTableChanged < 3)
                    {
                        Interlocked.Increment(ref Counter_Instance_AfterBioStarUserSyncTableChanged);
                        allowed = true;
                    }
                }
                if (!allowed)
                {
                    return;
                }
                
                
                ServiceRefreshDataDeamon.Instance.LastSucceessful_BioStarUserSyncTableChanged_Invoke = DateTime.Now;
                await _semaphore_2.WaitAsync();
                hasLock = true;

                if (!LoginBioStarServer.SalesSyncOptions.IsActive)
                {
                    return;
                }

                if (m_BLBioStarUserSync == null)
                {
                    m_BLBioStarUserSync = new BLBioStarUserSync(VarDataLayer.AccessBackoffice);
                }
                await m_BLBioStarUserSync.SyncBioStarUserSync();
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "AfterBioStarUserSyncableChanged");
            }
            finally
            {
                try
                {
                    if (allowed)
                    {
                        Interlocked.Decrement(ref Counter_Instance_AfterBioStarUserSyncTableChanged);
                    }
                    m_BLBioStarUserSync?.EnableSyncTriger();
                    if (hasLock)
                    {
                        _semaphore_2.Release();
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Creates a fresh BLBioStarUserSync per call and runs outside the user-sync gate and
        /// semaphore.
        /// </summary>
        public static void SyncOldCustomersWithBioStar()
        {
            try
            {
                BLBioStarUserSync blBioStarUserSync = new BLBioStarUserSync(VarDataLayer.AccessBackoffice);
                blBioStarUserSync.SyncOldCustomers();
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "SyncOldSalesWithBioStar");
            }
        }



        /// <summary>
        /// The timer is stored in the static BOAutoBackupSettings.timer and is created only if the
        /// settings allow backups at this point; otherwise no backup timer is created here.
        /// </summary>
        void RunShedualBOBackup()
        {
            try
            {
                BOAutoBackupSettings.RefreshData();
                if (!BOAutoBackupSettings.CanTackBackup)
                {
                    return;
                }

                BOAutoBackupSettings.timer = new System.Timers.Timer(60000); // 1 minutes
                BOAutoBackupSettings.timer.Elapsed += OnTimedEvent;
                BOAutoBackupSettings.timer.AutoReset = false;
                BOAutoBackupSettings.timer.Enabled = true;
            }
            catch
            {
                throw;
            }
        }
        

        /// <summary>
        /// Each minute, reloads the settings. Once the scheduled time is reached, it runs the
        /// database backup, then writes the scheduled time plus one day to BASD.Field5 and saves
        /// it. E.g. with a time of 02:00, a tick at 02:00:40 backs up and stores 02:00 of the next
        /// day.
        /// </summary>
        private void OnTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                BOAutoBackupSettings.RefreshData();
                if (!BOAutoBackupSettings.CanTackBackup)
                {
                    return;
                }

                // When time is null the lifted comparison is false, so no backup runs; this keeps
                // the time.Value below from being reached.
                if (BOAutoBackupSettings.time<= DateTime.Now)
                {
                    DBUtil.Instance.RunDatabaseBackup(VarDataLayer.AccessBackoffice, BOAutoBackupSettings.path, BOAutoBackupSettings.maxFileCount, BOAutoBackupSettings.compress, "U", true);
                    BOAutoBackupSettings.BASD.Field5 = ConvertUtil.Instance.ToString(BOAutoBackupSettings.time.Value.AddDays(1));
                    BOAutoBackupSettings.BASD.RowState = E_RowState.Edited;
                    new DLBASD() { AccessLayer = VarDataLayer.AccessBackoffice }.SaveData(BOAutoBackupSettings.BASD);
                }
            }
            catch (Exception ex)
            {
                writeerrlog(ex.ToString());
            }
            finally
            {
                // Restarting in finally keeps the check running every minute, even when backups
                // are disabled or have failed.
                BOAutoBackupSettings.timer.Start();
            }

        }
    }
}
