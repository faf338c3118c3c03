/*
 * Runs the first-time POS setup on a background thread behind a borderless progress dialog. OnLoad
 * wires the events and creates the DemonProcess when the daemon is in use. OnShown starts
 * StartProcess, which either clears POS data and receives master and initial data, or restores a
 * backup file and then receives data, pushing each step onto the UI through Invoke. A timer polls
 * the worker until it stops, then shows the stored error or closes the dialog with OK. The static
 * StartProcessSyncAll compares restore dates on the back-office and POS connections and, when they
 * differ, reruns the clear-and-receive sequence and records this POS's settings.
 */
using Retail.Component.Base;
using Retail.Object;
using Retail.Util;
using System;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using Retail.DataAccess;
using Retail.DataLayer;
using System.IO;

namespace Retail.Daemon
{
    public partial class frmFirstSetting : UForm
    {
        #region | Private Value |

        /// <summary>
        /// Created only when VarDemon.DemonUse() is true; otherwise it stays null and every call
        /// through it uses ?., so those steps do nothing.
        /// </summary>
        private DemonProcess m_DemonProcess;
        /// <summary>
        /// Started in OnShown; timer1_Tick polls its ThreadState and OnFormClosing aborts it.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Set by timer1_Tick after a successful run so OnFormClosing skips the confirmation
        /// question.
        /// </summary>
        private bool m_Closing;
        /// <summary>
        /// Written by StartProcess on the worker thread and read by timer1_Tick once that thread
        /// has stopped; a non-empty value means the run failed.
        /// </summary>
        private string m_ErrorMessage = string.Empty;

        #endregion

        #region | Constructors |

        /// <summary>
        /// Only builds the designer controls; event wiring waits for OnLoad and the worker waits
        /// for OnShown.
        /// </summary>
        public frmFirstSetting()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region | Public Properties |

        /// <summary>
        /// When set, an XML file loaded into a DataSet and applied as master data instead of
        /// ApplyMaster("1"); it is read only when RestoreFile is empty.
        /// </summary>
        public string MasterFile { get; set; }

        /// <summary>
        /// A non-empty value switches StartProcess to the restore branch; the path goes into
        /// RESTORE DATABASE with single quotes doubled.
        /// </summary>
        public string RestoreFile { get; set; }

        #endregion

        #region ===== Control Event =====

        /// <summary>
        /// Called from OnLoad outside design mode. Events are hooked before the worker starts, so
        /// progress events from the POS connection reach the form from the first step.
        /// </summary>
        private void Control_Init()
        {
            try
            {
                Create_Events();

                if (VarDemon.DemonUse())
                {
                    m_DemonProcess = new DemonProcess();    
                }

                // Keeps the dialog above other windows while setup runs.
                this.TopMost = true;

                // The first tick comes after 3000 ms; timer1_Tick then shortens the interval to
                // 1000 ms.
                timer1.Interval = 3000;
                timer1.Enabled = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lets code on any thread change the step label; Invoke runs the update on the UI thread
        /// and blocks the caller until it is done.
        /// </summary>
        public void StatusProgress(string text, string code)
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblProgress.Text = LoginLanguage.Instance.GetValue(code, text);
                }));
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region | Private Events |

        private void Create_Events()
        {
            try
            {
                // These two handlers belong to the form's own controls; only the POS connection
                // handler is removed again in OnFormClosing.
                this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
                // The POS connection is shared through VarDemon.Instance, so this subscription
                // outlives the form unless OnFormClosing removes it.
                VarDemon.Instance.POSConnection.OnProgressChanged += POSConnection_OnProgressChanged;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on m_Thread. progressTotal moves 0, 25, 50, 100 through the steps. Exceptions are
        /// not rethrown; their message is kept for timer1_Tick.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                // With the daemon off, no step is shown; the thread stops at once and timer1_Tick
                // closes the dialog with OK.
                if (!VarDemon.DemonUse())
                {
                    return;
                }

                // Empty RestoreFile selects the reset path: delete POS data, receive master data,
                // then receive the last upload.
                if (string.IsNullOrEmpty(this.RestoreFile))
                {
                    // Steps with no measured progress show the marquee; steps passing showprogress
                    // true show the bar that POSConnection_OnProgressChanged fills.
                    StartProcessStep("[Database initialization]", "4931", 0, false, true);

                    m_DemonProcess?.ApplyDeletePOS();
                    // Only the worker sleeps, so the dialog keeps repainting during these
                    // one-second pauses.
                    System.Threading.Thread.Sleep(1000);

                    StartProcessStep("[Receive basic information data]", "4932", 25, true, false);

                    // Exactly one master source is used: the server with argument "1" when no file
                    // is set, otherwise the XML file.
                    if (string.IsNullOrEmpty(this.MasterFile))
                    {
                        m_DemonProcess?.ApplyMaster("1");                        
                    }                    

                    if (!string.IsNullOrEmpty(this.MasterFile))
                    {
                        this.LoadMaterFile();
                    }

                    System.Threading.Thread.Sleep(1000);

                    StartProcessStep("[Receive initial data data]", "4933", 50, true, false);
                    m_DemonProcess?.ApplyLastUpload();
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    // The database is replaced from RestoreFile first, then master data comes
                    // through the parameterless ApplyMaster overload.
                    StartProcessStep("[Restore database]", "6447", 0, false, true);
                    RestoreDatabase();
                    System.Threading.Thread.Sleep(1000);

                    StartProcessStep("[Receive basic information data]", "4932", 25, true, false);
                    m_DemonProcess?.ApplyMaster();
                    System.Threading.Thread.Sleep(1000);

                    StartProcessStep("[Receive initial data data]", "4933", 50, true, false);
                    m_DemonProcess?.ApplyLastUpload();
                    System.Threading.Thread.Sleep(1000);
                }

                StartProcessStep("[All work is done]", "5535", 100, false, true);

                // The worker stays alive five more seconds with the finished step showing, so
                // timer1_Tick sees it stopped only after that.
                System.Threading.Thread.Sleep(5000);
            }
            catch (Exception e)
            {
                // Storing the message instead of throwing keeps an unhandled exception from ending
                // the process from a background thread; timer1_Tick raises it on the UI thread.
                this.m_ErrorMessage = e.Message;
            }
        }

        /// <summary>
        /// Static and without UI; runs on the caller's thread. It acts only when the daemon is in
        /// use and VarDataLayer.BOState is true, and exceptions go back to the caller.
        /// </summary>
        public static void StartProcessSyncAll()
        {
            try
            {
                if (!VarDemon.DemonUse())
                {
                    return;
                }

                if (VarDataLayer.BOState)
                {
                    DemonProcess vDemonProcess = new DemonProcess();

                    bool mIsSyncAll = false;
                    string mQuery = string.Format("Select TOP(1) Restore_Date FROM [PB_POSUnit] Where POS_CODE='00' and Store_CODE={0}", LoginPOS.Instance.StoreCode);

                    // The same Restore_Date query runs on the back-office and POS connections; a
                    // blank result from either ends the method with no change.
                    var mBODate = VarDemon.Instance.BOConnection.SelectOneValue(mQuery);
                    var mPOSDate = VarDemon.Instance.POSConnection.SelectOneValue(mQuery);

                    if (string.IsNullOrWhiteSpace(mBODate) || string.IsNullOrWhiteSpace(mPOSDate))
                    {
                        return; 
                    }

                    // DateTime.Parse throws on an unreadable value, and that exception reaches the
                    // caller.
                    DateTime mBOBackupDate = DateTime.Parse(mBODate);
                    DateTime mPOSBackupDate = DateTime.Parse(mPOSDate);

                    // Equal dates end the method with nothing done; differing dates trigger the
                    // full resync below.
                    if (mBOBackupDate != mPOSBackupDate)
                    {
                        mIsSyncAll = true;

                        // The back-office date is written to every PB_POSUnit row on POS before
                        // the resync, so a later call finds equal dates and skips it even if a
                        // step below throws.
                        CommandParameter mComParam = new CommandParameter("update PB_POSUnit set Restore_Date=@Date");
                        mComParam.AddParameter("@Date", mBOBackupDate);
                        VarDemon.Instance.POSConnection.ExecSqlParam(ref mComParam);
                    }

                    if (mIsSyncAll)
                    {
                        vDemonProcess?.ApplyDeletePOS();
                        System.Threading.Thread.Sleep(1000);
                        
                        vDemonProcess?.ApplyMaster("1");
                        System.Threading.Thread.Sleep(1000);

                        vDemonProcess?.ApplyLastUpload();
                        System.Threading.Thread.Sleep(1000);
                        

                        // The back-office path comes from the INI key LOGIN/BackofficePath; when
                        // blank, Field20 of BASD "A0126" is used if that record exists, otherwise
                        // it stays blank.
                        string mBackofficePath = FileUtil.Instance.ReadIniFile("LOGIN", "BackofficePath", LoginSystem.Instance.ConfigFile);

                        if (mBackofficePath.Trim() == string.Empty)
                        {
                            BASD mCURI = VarObject.g_BasInfo.GetBASD("A0126");

                            if (mCURI != null)
                            {
                                mBackofficePath = mCURI.Field20.Trim();
                            }
                        }

                        // Records this POS's settings; the three sync parameters are all formatted
                        // from VarDemon.Instance.SyncMaster as yyyyMMdd_HHmmss.
                        CommandParameter mComParam = new CommandParameter("sp_PB_StorePOSSetting_Insert");
                        mComParam.AddParameter("@Store_CODE", VarDemon.Instance.StoreCode);
                        mComParam.AddParameter("@POS_CODE", VarDemon.Instance.POSCode);
                        mComParam.AddParameter("@BackofficeExcutePath", ConvertUtil.Instance.ToString(mBackofficePath));
                        mComParam.AddParameter("@POSExcutePath", Application.ExecutablePath);
                        mComParam.AddParameter("@MacAddress", LoginSystem.Instance.MacAddress);

                        mComParam.AddParameter("@TrainingMode", ConvertUtil.Instance.ToBoolString(LoginPOS.Instance.IsTraningMode));
                        mComParam.AddParameter("@SyncMaster", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.yyyyMMdd_HHmmss));
                        mComParam.AddParameter("@SyncUpload", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.yyyyMMdd_HHmmss));
                        mComParam.AddParameter("@SyncPOSData", DateUtil.Instance.GetFormatString(VarDemon.Instance.SyncMaster, DateUtil.DateTimeFormat.yyyyMMdd_HHmmss));

                        mComParam.AddParameter("@Reg_Employee", VarDemon.Instance.EmployeeCode);
                        
                        VarDataLayer.AccessPOS.ExecProc(ref mComParam);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the POS database with the RestoreFile backup. The current database is renamed
        /// aside, the backup restored under the original name, post-restore work run, and the
        /// renamed copy dropped; the catch reverses the rename on failure.
        /// </summary>
        private void RestoreDatabase()
        {
            string mDatabase = VarDataLayer.AccessPOS.DatabaseInfo.Database;
            // For a database named SHOP the renamed copy is SHOP_TEMP999.
            string mTempDatabase = string.Format("{0}_TEMP999", mDatabase);
            string mSql = string.Empty;

            CommandParameter mComParam = new CommandParameter();
            DLSqlExcute mRenameQuery = new DLSqlExcute(VarDataLayer.AccessPOS);
            DataSet ds = new DataSet();
            // Tracks whether the renamed copy exists so the catch reverses only a rename that
            // happened; reset after the copy is dropped.
            bool mRenamed = false;

            try
            {
                mComParam = new CommandParameter("SP_HELPFILE");
                ds = VarDataLayer.AccessPOS.GetProc(ref mComParam);

                // Only the directory of the first file listed by SP_HELPFILE is reused, so the
                // restored files sit beside the existing ones.
                FileInfo fi = new FileInfo(ConvertUtil.Instance.DataRowFieldValue(ds.Tables[0].Rows[0], "filename"));

                // The spaceless timestamp makes new file names such as SHOP_<timestamp>.mdf that
                // cannot clash with files still held by the renamed database.
                string mDate = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.yyyyMMdd_HHmmss, false);
                mDate = mDate.Replace(" ", "");

                string mPath = string.Format("{0}\\{1}_{2}.mdf", fi.DirectoryName, mDatabase, mDate);
                string mLogPath = string.Format("{0}\\{1}_{2}.ldf", fi.DirectoryName, mDatabase, mDate);
                string mNdfPath = string.Format("{0}\\{1}_{2}.ndf", fi.DirectoryName, mDatabase, mDate);

                // The connection leaves the target database so it can be renamed and restored.
                VarDataLayer.AccessPOS.ChangeDatabase("MASTER");

                mSql = string.Format("SELECT SPId FROM MASTER..SysProcesses WHERE DBId = DB_ID('{0}') AND SPId <> @@SPId", mDatabase);

                // Each pass finds one other session on the database (its own is excluded by
                // @@SPId) and kills it; the loop ends when none is left or after 100 passes.
                for (int i = 0; i < 100; i++)
                {
                    object obj = VarDataLayer.AccessPOS.ExecuteScalar(mSql);

                    if (obj == null)
                    {
                        break;
                    }

                    VarDataLayer.AccessPOS.ExecuteScalar(string.Format("KILL {0}", obj));
                }

                mRenameQuery.ExecuteScalar(string.Format("EXEC SP_RENAMEDB @dbname='{0}',@newname='{1}'", mDatabase, mTempDatabase));
                mRenamed = true;

                mSql = string.Empty;
                // The MOVE clauses name the logical files BACKOFFICE, BACKOFFICE_log and
                // BACKOFFICE_indexgroup, which must exist in the backup; REPLACE lets the restore
                // overwrite, STATS = 10 reports every ten percent.
                mSql += string.Format("RESTORE DATABASE [{0}] FROM ", mDatabase);
                mSql += string.Format("DISK = N'{0}' WITH  FILE = 1, ", (this.RestoreFile ?? string.Empty).Replace("'", "''"));
                mSql += string.Format("MOVE N'BACKOFFICE' TO N'{0}',  ", mPath);
                mSql += string.Format("MOVE N'BACKOFFICE_log' TO N'{0}',  ", mLogPath);
                mSql += string.Format("MOVE N'BACKOFFICE_indexgroup' TO N'{0}',  ", mNdfPath);
                mSql += string.Format("NOUNLOAD,  REPLACE,  STATS = 10");

                mRenameQuery.ExecuteScalar(mSql);

                VarDataLayer.AccessPOS.ChangeDatabase(mDatabase);

                // The schema check runs on the restored database before the post-restore
                // procedure.
                DBSchemaChange.Instance.CheckSchemaVersion("P", LoginSystem.Instance.POSSchemaVer);

                mComParam = new CommandParameter("sp_PB_Database_RestoreAfter");
                mComParam.AddParameter("@StoreCode", VarDemon.Instance.StoreCode);
                mComParam.AddParameter("@POSCode", VarDemon.Instance.POSCode);

                // This result is kept in ds; its first cell becomes SyncMaster once the renamed
                // copy is gone.
                ds = VarDataLayer.AccessPOS.GetProc(ref mComParam);

                VarDataLayer.AccessPOS.ChangeDatabase("MASTER");

                // The renamed copy's backup history is removed from msdb before the copy is
                // dropped.
                mComParam = new CommandParameter("msdb.dbo.sp_delete_database_backuphistory");
                mComParam.AddParameter("@database_name", mTempDatabase);
                VarDataLayer.AccessPOS.ExecProc(ref mComParam);

                mRenameQuery.ExecuteScalar(string.Format("DROP DATABASE [{0}]", mTempDatabase));
                mRenamed = false;
                VarDataLayer.AccessPOS.ChangeDatabase(mDatabase);

                // Stores the first cell of the post-restore result as SyncMaster, which
                // StartProcessSyncAll later formats into its sync parameters.
                VarDemon.Instance.SyncMaster = DateUtil.Instance.ToDateTime(ds.Tables[0].Rows[0][0]);
            }
            catch
            {
                // Puts the original database name back when the rename to _TEMP999 happened and
                // the temporary database still exists, removing any restored copy first.
                if (mRenamed)
                {
                    VarDataLayer.AccessPOS.ChangeDatabase("MASTER");
                    mRenameQuery.ExecuteScalar(string.Format("IF DB_ID('{0}') IS NOT NULL DROP DATABASE [{0}]", mDatabase));
                    mRenameQuery.ExecuteScalar(string.Format("EXEC SP_RENAMEDB @dbname='{0}',@newname='{1}'", mTempDatabase, mDatabase));
                }
                throw;
            }
            finally
            {
                // Leaves the connection on the POS database after success or failure.
                VarDataLayer.AccessPOS.ChangeDatabase(mDatabase);
            }
        }

        /// <summary>
        /// A missing file throws with text "4021", which ends StartProcess through its catch. The
        /// whole file is read into a DataSet that is disposed after ApplyMaster.
        /// </summary>
        private void LoadMaterFile()
        {
            try
            {
                if (!File.Exists(this.MasterFile))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("4021"));
                }

                using (DataSet ds = new DataSet())
                {
                    ds.ReadXml(this.MasterFile);

                    m_DemonProcess?.ApplyMaster(ds);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread through a blocking Invoke. Each call here passes opposite flags,
        /// so one bar shows; the bar's maximum and position come only from progress events.
        /// </summary>
        private void StartProcessStep(string text, string code, int totalposition, bool showprogress, bool showmarquee)
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblProgress.Text = LoginLanguage.Instance.GetValue(code, text);
                    progressTotal.Position = totalposition;
                    progressbar.Properties.Minimum = 0;
                    progressbar.Visible = showprogress;
                    marqueeProgressBar.Visible = showmarquee;
                }));
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region ==== ControlBox Event ====

        /// <summary>
        /// The DesignMode check keeps the designer from wiring events or creating the DemonProcess;
        /// errors are shown, not thrown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                if (!DesignMode)
                {
                    Control_Init();
                }
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        /// <summary>
        /// Starting the worker after the form is shown gives its Invoke calls a window handle;
        /// IsBackground keeps it from holding the process open.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                m_Thread = new Thread(new ThreadStart(StartProcess));
                m_Thread.IsBackground = true;
                m_Thread.Start();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        /// <summary>
        /// Cancel and any other close come here. Unless m_Closing is set, a No answer to question
        /// 4928/4929 cancels the close; otherwise the handler is unsubscribed and the worker
        /// aborted.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                base.OnFormClosing(e);

                if (!this.m_Closing && !POSMessageBox.ShowsQuestion("4928", "4929"))
                {
                    e.Cancel = true;
                    return;
                }

                VarDemon.Instance.POSConnection.OnProgressChanged -= POSConnection_OnProgressChanged;

                this.m_Thread.Abort();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        /// <summary>
        /// With no border on the form, sending WM_NCLBUTTONDOWN with HT_CAPTION after releasing
        /// capture lets a left-drag anywhere move the window.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                WinAPI.ReleaseCapture();
                WinAPI.SendMessage(this.Handle, WinAPI.WM_NCLBUTTONDOWN, WinAPI.HT_CAPTION, 0);
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        #endregion

        #region ====== Event Handler ======

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        /// <summary>
        /// Polls every second after the first tick until the worker stops, then disables itself. A
        /// stored error is shown through NotifyErrorStatus and the dialog stays open.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer1.Interval = 1000;

                if (this.m_Thread.ThreadState != ThreadState.Stopped)
                {
                    return;
                }

                timer1.Enabled = false;

                if (this.m_ErrorMessage != string.Empty)
                {
                    throw new JalvaNiaException(this.m_ErrorMessage);
                }

                this.m_Closing = true;
                // m_Closing is set first, so the close that DialogResult starts skips the
                // confirmation.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so Invoke marshals the update. It switches to the bar,
        /// e.g. Total 200 and Value 50 show it a quarter full.
        /// </summary>
        private void POSConnection_OnProgressChanged(object sender, ProgressEventArgs e)
        {
            try
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    progressbar.Visible = true;
                    marqueeProgressBar.Visible = false;
                    progressbar.Properties.Maximum = e.Total;
                    progressbar.Position = e.Value;
                }));
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        #endregion
    }
}
