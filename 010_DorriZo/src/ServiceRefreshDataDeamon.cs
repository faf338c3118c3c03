/*
 * Runs a background polling loop that, every three seconds once Start is set, reads the
 * back-office settings row A0217 and reacts to the timestamps stored in it. A newer Field1 reloads
 * the login and initial data through Program.SplashData. Field4 and Field5 drive the
 * AfterBioAccessTableChanged and AfterBioStarUserSyncTableChanged events, which also fire on fixed
 * fallback intervals. The same cycle turns certificate checking for web requests on or off from
 * setting A0178 and, when BioStar sales sync is active and automatic, launches the old-sales and
 * old-customers sync tasks on their own intervals. The single instance is created lazily, and its
 * thread starts at construction.
 */
using Retail.BusinessLayer;
using Retail.DataLayer;
using Retail.DataLayer.BASBioStarServer;
using Retail.Object;
using Retail.Util;
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable

namespace DorriZo
{
    public class ServiceRefreshDataDeamon
    {
        /// <summary>
        /// Gates only the work; the thread keeps looping and sleeping while this is false.
        /// </summary>
        public bool Start { get; set; }

        private static ServiceRefreshDataDeamon m_ServiceRefreshDataDeamon;
        private Thread m_Thread;
        private object m_ForceExcute = "0";

        #region Code

        private ServiceRefreshDataDeamon()
        {
            try
            {
                // Both splash times start at construction, so the first reload happens only for an
                // A0217 Field1 later than this moment.
                LoginSystem.Instance.LastSplashStartDateTime = DateTime.Now;
                LoginSystem.Instance.LastSplashEndDateTime = DateTime.Now;
                m_dLBASD = new DLBASD();

                m_Thread = new Thread(DeamonThread);
                // A background thread does not keep the process alive after the service stops.
                m_Thread.IsBackground = true;
                m_Thread.Start();
            }
            catch
            {
                throw;
            }
        }

        public static ServiceRefreshDataDeamon Instance
        {
            // The first access creates the instance and starts its polling thread.
            get
            {
                if (m_ServiceRefreshDataDeamon == null)
                {
                    m_ServiceRefreshDataDeamon = new ServiceRefreshDataDeamon();
                }
                return m_ServiceRefreshDataDeamon;
            }
        }
        private void DeamonThread()
        {
            try
            {
                while (true)
                {
                    if (Start)
                    {
                        try
                        {
                            DeamonProcess();
                        }
                        catch (Exception ex)
                        {
                            // A failed cycle is logged, and the loop goes on with the next cycle
                            // after the sleep.
                            Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                        }
                    }
                    Thread.Sleep(3000);
                }
            }
            catch (Exception ex)
            {
                Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
            }
        }

        private BASD m_BASD;
        private DLBASD m_dLBASD;
        private static bool m_DidByPassCertificateValidation = false;
        private void DeamonProcess()
        {
            try
            {
                Program.ConfigureSSLForWebRequests();

                // First throws when no A0217 row exists; that exception ends the cycle and
                // DeamonThread logs it.
                m_BASD = m_dLBASD.GetData("%", "A0217").First();
                try
                {
                    // Example: a Field1 of 10:05 against a last splash end of 10:00 triggers a
                    // reload. SplashData then sets the end time to now, so the same Field1 does
                    // not trigger again. While BOState is false, SplashData changes nothing and
                    // the reload is attempted on every cycle.
                    if (ConvertUtil.Instance.ToDateTime(m_BASD.Field1) > LoginSystem.Instance.LastSplashEndDateTime)
                    {
                        Thread.Sleep(500);
                        LoginSystem.Instance.LastSplashStartDateTime = DateTime.Now;
                        Program.SplashData();
                    }
                }
                catch (Exception ex)
                {
                    Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                }

                var ignoreCertChecking = ConvertUtil.Instance.ToBoolean(VarObject.g_BasInfo.GetBASD("A0178").Field5);
                // The flag makes sure the callback that accepts every certificate is added only
                // once. When the setting is turned off, assigning null removes every handler on
                // the callback, not only this one.
                if (ignoreCertChecking && !m_DidByPassCertificateValidation)
                {
                    ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => { return true; };
                    m_DidByPassCertificateValidation = true;
                }
                else if (!ignoreCertChecking && m_DidByPassCertificateValidation)
                {
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    m_DidByPassCertificateValidation = false;
                }

                try
                {
                    DateTime lastBioAccessTableChanged_DateTime = ConvertUtil.Instance.ToDateTime(m_BASD.Field4);
                    // The event fires when Field4 is newer than the last recorded invoke, or when
                    // that invoke is more than five minutes old. This method never updates that
                    // time, so while it stays old the event fires on every cycle.
                    if (LastSucceessful_BioAccessTableChanged_Invoke < lastBioAccessTableChanged_DateTime || LastSucceessful_BioAccessTableChanged_Invoke < DateTime.Now.AddMinutes(-5))
                    {
                        AfterBioAccessTableChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                catch (Exception ex)
                {
                    Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                }

                try
                {
                    if (LoginBioStarServer.SalesSyncOptions.IsActive && LoginBioStarServer.SalesSyncOptions.DataSyncOptions == E_DataSyncOption.Automatic)
                    {
                        // The sync starts on the first cycle after the option becomes active and
                        // then every 15 minutes; the check time is stamped when the task launches,
                        // not when it completes.
                        if (!BioAccessOldSales_wasPreviouslyActive || LastSuccessful_BioAccessOldSalesChecked < DateTime.Now.AddMinutes(-15))
                        {
                            // The busy flag stops this loop from launching a second sync task
                            // while one is running. The task clears the flag even when the sync
                            // throws, because those exceptions are swallowed.
                            if (CurrentlyProssessingSyncOldSalesWithBioStar == false)
                            {
                                LastSuccessful_BioAccessOldSalesChecked = DateTime.Now;
                                CurrentlyProssessingSyncOldSalesWithBioStar = true;
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        DorriZo.SyncOldSalesWithBioStar();
                                    }
                                    catch { }
                                    CurrentlyProssessingSyncOldSalesWithBioStar = false;
                                });
                            }
                        }
                        // Remembering the previous state means re-enabling the option triggers a
                        // sync at once instead of waiting out the interval.
                        BioAccessOldSales_wasPreviouslyActive = true;
                    }
                    else
                    {
                        BioAccessOldSales_wasPreviouslyActive = false;
                    }
                }
                catch (Exception ex)
                {
                    Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                }

                try
                {
                    DateTime lastBioStarUserSyncTableChanged_DateTime = ConvertUtil.Instance.ToDateTime(m_BASD.Field5);
                    // Same rule as the access table event, using Field5 and a three-minute
                    // fallback interval.
                    if (LastSucceessful_BioStarUserSyncTableChanged_Invoke < lastBioStarUserSyncTableChanged_DateTime || LastSucceessful_BioStarUserSyncTableChanged_Invoke < DateTime.Now.AddMinutes(-3))
                    {
                        AfterBioStarUserSyncTableChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                catch (Exception ex)
                {
                    Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                }

                try
                {
                    if (LoginBioStarServer.SalesSyncOptions.IsActive && LoginBioStarServer.SalesSyncOptions.DataSyncOptions == E_DataSyncOption.Automatic)
                    {
                        // The customer sync follows the sales sync switch, with a 20-minute
                        // interval and its own busy flag.
                        if (!BioStarUserSyncOldSales_wasPreviouslyActive || LastSuccessful_BioStarUserSyncOldSalesChecked < DateTime.Now.AddMinutes(-20))
                        {
                            if (CurrentlyProssessingSyncOldCustomersWithBioStar == false)
                            {
                                LastSuccessful_BioStarUserSyncOldSalesChecked = DateTime.Now;
                                CurrentlyProssessingSyncOldCustomersWithBioStar = true;
                                Task.Run(() =>
                                {
                                    try
                                    {
                                        DorriZo.SyncOldCustomersWithBioStar();
                                    }
                                    catch { }
                                    CurrentlyProssessingSyncOldCustomersWithBioStar = false;
                                });
                            }
                        }
                        BioStarUserSyncOldSales_wasPreviouslyActive = true;
                    }
                    else
                    {
                        BioStarUserSyncOldSales_wasPreviouslyActive = false;
                    }
                }
                catch (Exception ex)
                {
                    Program.WriteLog(ex.ToString(), "ServiceRefreshDataDeamon");
                }
            }
            catch
            {
                throw;
            }
        }
        public event EventHandler AfterSplash;

        #endregion

        #region BioAccessTableChanged

        public event EventHandler AfterBioAccessTableChanged;
        /// <summary>
        /// Compared with A0217 Field4 on each cycle; only callers of the public setter move it.
        /// </summary>
        public DateTime LastSucceessful_BioAccessTableChanged_Invoke { get; set; }

        public DateTime LastSuccessful_BioAccessOldSalesChecked { get; private set; }
        public bool BioAccessOldSales_wasPreviouslyActive { get; private set; }
        public bool CurrentlyProssessingSyncOldSalesWithBioStar { get; set; }

        #endregion

        #region UIS Sync

        public event EventHandler AfterBioStarUserSyncTableChanged;
        public DateTime LastSucceessful_BioStarUserSyncTableChanged_Invoke { get; set; }

        public DateTime LastSuccessful_BioStarUserSyncOldSalesChecked { get; private set; }
        public bool BioStarUserSyncOldSales_wasPreviouslyActive { get; private set; }
        public bool CurrentlyProssessingSyncOldCustomersWithBioStar { get; set; }

        #endregion
    }
}
