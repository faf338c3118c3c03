/*
 * Runs one pass of automatic report mailing. StartLogic checks that mail can be sent, then
 * RefreshData reloads the layout groups and export options, merges them and queues the groups that
 * are due (or only the test group). Each queued group's reports are then built one at a time: a
 * form is created by reflection from the back-office assembly on its own STA thread, under the
 * group's timeout, and its grids are exported as attachments. The group gets one mail with all
 * attachments, after which its counters are updated and saved. The queue, the group being
 * processed and the sent/failed counts live on the singleton and carry over between passes.
 */
using DevExpress.XtraGrid.Views.Base;
using Retail.BusinessLayer;
using Retail.Component.Base;
using Retail.Component.Extend;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Addon.SendMail;
using Retail.DataLayer;

namespace AutoMailSenderApp
{
    /// <summary>
    /// We assume that group names must be unique <br/>
    /// We assume that frequencies are frequency groups and reports are frequency options in frequency groups <br/>
    /// 1- We pull groups that need to be sent<br/>
    /// 2- We collect their frequency options<br/>
    /// 3- Assume that they are currectly typed into the BO (Could type any text)<br/>
    ///     - Use a unique layout group<br/>
    ///     - Use a unique & valid layout report name<br/>
    /// 4- If you send a currect group that has a wron layat try/catch will prevent it<br/>
    /// 5- A group is must be unique so only the first will send the rest will be omitted without an error<br/>
    /// </summary>
    internal class Logic
    {
        #region Memebers
        /// <summary>
        /// Created on first use by Instance, so the queue and the group being processed survive
        /// from one StartLogic call to the next.
        /// </summary>
        private static Logic m_Logic;

        /// <summary>
        /// Both lists are reloaded from the database by RefreshData on every pass; after the merge,
        /// a group's mail settings are read through its ExportOptionsGroup.
        /// </summary>
        private BLAutoMailLayoutOptionsGroup m_BLAutoMailLayoutOptionsGroup = new BLAutoMailLayoutOptionsGroup();
        private BLAutoMailExportOptionsGroup m_BLAutoMailExportOptionsGroup = new BLAutoMailExportOptionsGroup();

        // No duplicate Queues
        private Queue<AutoMailLayoutOptionsGroup> QueuedReportsGroup = new Queue<AutoMailLayoutOptionsGroup>();
        /// <summary>
        /// Starts as an empty group so the Group_Code comparison in RefreshData has something to
        /// compare against before any group has been dequeued.
        /// </summary>
        private AutoMailLayoutOptionsGroup m_CurrentlyProcessingGroup = new AutoMailLayoutOptionsGroup();
        #endregion
        #region Properities
        /// <summary>
        /// Name of the group shown in the balloon tips; it is reset on each pass and set again for
        /// each dequeued group.
        /// </summary>
        public string GroupName { get; private set; }
        /// <summary>
        /// Number of reports confirmed sent in the current group; it is raised only after the
        /// group's mail call returns.
        /// </summary>
        public int SentReports { get; private set; }
        /// <summary>
        /// Raised once for every queued report before any report is built, then lowered once for
        /// each report counted as sent, so whatever is left is the number not delivered.
        /// </summary>
        public int FailedReports { get; private set; }

        /// <summary>
        /// Creates the single Logic on first access; all later calls return that same object.
        /// </summary>
        public static Logic Instance
        {
            get
            {
                if (m_Logic == null)
                {
                    m_Logic = new Logic();
                }
                return m_Logic;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Just the last DbTime is enough <br/>
        /// There is an Error in somecode were the dateTime.Minvalue in GetLastCashierOutDateTiem refer the 15'th century <br/>
        /// I susspect it occours when adding GMT time offset DataLayer.Instance.TimeOffset = 7 //Hours on December 11th 2018 <br/>
        /// </summary>
        private DateTime RefreshData()
        {
            // Resets the counters, reloads both option lists, merges them and returns the cutoff
            // time used to choose the due reports. Both GetData calls must finish before Merge. In
            // test mode, only the group whose Group_Code equals Program.TestSend_GroupCode is
            // queued (nothing if no group matches), and DateTime.Now is returned without looking
            // up the cashier-out time or applying the HIDE and due filters.
            try
            {
                // Variables To the default Values
                this.GroupName = "";
                this.SentReports = 0;
                this.FailedReports = 0;


                // Get Raw Data From the Db 
                this.m_BLAutoMailExportOptionsGroup.GetData();
                this.m_BLAutoMailLayoutOptionsGroup.GetData();

                // Actual Merging Rather than string manipulation
                BLAutoMailLayoutOptionsGroup.Merge(this.m_BLAutoMailLayoutOptionsGroup.m_AutoMailLayoutOptionsGroupList, this.m_BLAutoMailExportOptionsGroup.m_AutoMailExportOptionsGroupList);

                if (Program.IsTestSend_GroupCode)
                {
                    var testGroup = this.m_BLAutoMailLayoutOptionsGroup
                                        .m_AutoMailLayoutOptionsGroupList
                                        .FirstOrDefault(G => G.Group_Code == Program.TestSend_GroupCode);

                    if (testGroup != null)
                    {
                        this.QueuedReportsGroup.Enqueue(testGroup);
                    }

                    return DateTime.Now;
                }

                // Last Cashier out in the DB, not Retrieved since actually in DB: we do care about all cashier out
                DateTime lastCashierOut = BLAutoMailLayoutOptionsGroup.GetLastCashierOutDateTiem();

                // Guards the Group_Code comparison below. The filter then queues a group only if
                // it meets all four conditions: no queued group has its Group_Code, HIDE does not
                // convert to true, it is not the group being processed, and isGroupTimeElapsed
                // reports it due against lastCashierOut. For example, a group still waiting in the
                // queue from an earlier pass is not queued twice.
                if (this.m_CurrentlyProcessingGroup == null)
                {
                    this.m_CurrentlyProcessingGroup = new AutoMailLayoutOptionsGroup();
                }

                // Filter m_AutoMailLayoutOptionsGroupList and add it to the QueuedReportsGroup (filter out what we downloaded and yet awaits sending)
                this.m_BLAutoMailLayoutOptionsGroup.m_AutoMailLayoutOptionsGroupList
                    .Where(G => !this.QueuedReportsGroup.Any(g => g.Group_Code == G.Group_Code))
                    .Where(G => !ConvertUtil.Instance.ToBoolean(G.HIDE))
                    .Where(G => G.Group_Code != this.m_CurrentlyProcessingGroup.Group_Code)
                    .Where(G => G.isGroupTimeElapsed(lastCashierOut))
                    .ToList()
                    .ForEach(G => this.QueuedReportsGroup.Enqueue(G));

                // StartLogic passes this value on to pick which reports inside each group are due.
                return lastCashierOut;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs code on a new background STA thread, since WinForms controls need a single-threaded
        /// apartment, and awaits whichever finishes first: the completion signal or a Task.Delay of
        /// the given length. Exceptions from code are logged here and never rethrown, so on an
        /// error or a timeout the caller gets default(T), which is null for a list.
        /// </summary>
        private async Task<T> RunIntoTimeoutHandlerAsync<T>(Func<T> code, int timeoutInMilliSeconds, string reportName, string groupName)
        {
            // Written by the worker thread and read after the await; if the timeout wins, this
            // normally still holds default(T).
            T res = default(T);

            // Set in the worker's finally block, so completion is signalled after success, after
            // an exception and after an abort alike.
            var codeCompleted = new TaskCompletionSource<bool>();
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    res = code();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // Raised in the worker when thread.Abort below runs because the timeout won.
                    Log.ErrorLog(reportName + " in " + groupName + " timed out");
                    // Good bye Thread
                }
                catch (Exception e)
                {
                    Log.ErrorLog(e.ToString() + reportName + " in " + groupName);
                }
                finally
                {
                    // TrySetResult does not throw if the task is already completed; the
                    // surrounding catch swallows anything else.
                    try { codeCompleted.TrySetResult(true); } catch { }
                }
            });

            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            // A background thread does not keep the process alive if a report hangs at shutdown.
            thread.IsBackground = true;
            thread.Start();

            // For example, a group TimeOutMinuts of 3 arrives here as 180000 ms. A value of 0
            // gives a delay that is already complete, so unless the code has already finished, the
            // thread is aborted at once.
            var timeoutTask = Task.Delay(timeoutInMilliSeconds);

            // Task.WhenAny returns the first task to finish; comparing it with timeoutTask tells
            // which one won.
            if (await Task.WhenAny(new Task[] { codeCompleted.Task, timeoutTask }) == timeoutTask)
            {
                // Abort errors are ignored, and the method still returns whatever res holds.
                try { thread.Abort(); } catch { }
            }

            return res;
        }

        #endregion

        #region Logic Method
        /// <summary>
        /// Processes every queued group in turn. It returns early, doing nothing, when
        /// SendMail.CanSendEmail rejects a new SMTPSettings. Failures inside are logged by the
        /// outer catch rather than passed to the caller.
        /// </summary>
        public async Task StartLogic()
        {
            try
            {
                if (!SendMail.CanSendEmail(new SMTPSettings()))
                {
                    return;
                }

                // In test mode this is DateTime.Now, not a cashier-out time.
                var lastCahsierout = RefreshData();

                // Just in case... JustInCase_ShutDown_timer 
                if (Program.IsTestSend_GroupCode)
                {
                    // Sizes the shutdown timer from the number of due reports, capped at 55, plus
                    // 5 minutes. For example, 10 reports give 15 minutes (900000 ms), and 80
                    // reports give 60 minutes.
                    int numberOfReports = this.QueuedReportsGroup.Sum(G => G.TimeElapsedReports(lastCahsierout, Program.IsTestSend_GroupCode).Count);

                    if (numberOfReports > 55)
                    {
                        numberOfReports = 55;
                    }

                    // Stopping before changing Interval and then starting again restarts the
                    // countdown from the new length.
                    Program.JustInCase_ShutDown_timer.Stop();
                    Program.JustInCase_ShutDown_timer.Interval = (int)TimeSpan.FromMinutes(numberOfReports + 5).TotalMilliseconds;   // 5 Mins Load Time                
                    Program.JustInCase_ShutDown_timer.Start();
                }

                // Each stage of a group has its own try block. A failure while gathering reports
                // still lets the mail go out with what was collected, and a failed mail still lets
                // the group be saved and the balloon be shown.
                while (QueuedReportsGroup.Count > 0)
                {
                    // Created fresh for every group, so attachments and successes never carry over
                    // from the previous group.
                    var AllAttachments = new List<UEmailAttachment>();
                    var SuccessfulReports = new List<MenuManager>();

                    try
                    {
                        // Group start processing
                        m_CurrentlyProcessingGroup = QueuedReportsGroup.Dequeue();
                        SuccessfulReports.Clear();

                        // Show Ballon tool Tip
                        try
                        {
                            // Per-group counter reset, on top of the reset in RefreshData, so each
                            // balloon reports only this group.
                            this.GroupName = m_CurrentlyProcessingGroup.GName;
                            this.FailedReports = 0;
                            this.SentReports = 0;

                            // Balloon failures are swallowed so they cannot stop the group from
                            // being processed.
                            this.ShowBallonTip_StartProcessingGroup();
                        }
                        catch
                        {
                        }

                        // A test send queues every report of the group; a normal run queues only
                        // the reports due against the cutoff time.
                        if (Program.IsTestSend_GroupCode)
                        {
                            this.m_CurrentlyProcessingGroup.EnqueueAllReports();
                        }
                        else
                        {
                            this.m_CurrentlyProcessingGroup.EnqueueTimeElapesdReports(lastCahsierout, Program.IsTestSend_GroupCode);
                        }

                        // Every queued report is first marked as failed: its fail counter rises by
                        // one, its previous LastFailTime is parked in Temp_LastFailTime and
                        // LastFailTime becomes now. Only reports that produce attachments and
                        // whose mail call succeeds are reverted later. For example, a counter of
                        // "2" becomes "3", and goes back to "2" on success.
                        this.m_CurrentlyProcessingGroup.QueuedReportsToBeSend.OfType<MenuManager>()
                            .ToList()
                            .ForEach(M =>
                            {
                                M.AutoMailFailCounter = ((ConvertUtil.Instance.ToInt32(M.AutoMailFailCounter)) + 1).ToString();
                                M.Temp_LastFailTime = M.LastFailTime;
                                M.LastFailTime = DateTime.Now.ToString();
                                this.FailedReports++;
                            });


                        // Reports are pulled one by one until the group's queue is empty.
                        while (m_CurrentlyProcessingGroup.QueuedReportsToBeSend.Count > 0)
                        {
                            try
                            {
                                // Dequeuing sits inside the try, so one failing report is logged
                                // and the loop moves on. The report is built under a timeout of
                                // TimeOutMinuts * 60 * 1000 ms (2 minutes gives 120000 ms). A
                                // timeout, an exception or an unknown strategy all come back as
                                // null.
                                MenuManager report = m_CurrentlyProcessingGroup.QueuedReportsToBeSend.Dequeue();

                                // Opening A form thatrequires the execution of LoadLayout .... 

                                List<UEmailAttachment> attachments = await RunIntoTimeoutHandlerAsync( 
                                    () => TryGetReportAttachments(report, this.m_CurrentlyProcessingGroup)
                                    , ConvertUtil.Instance.ToInt32(m_CurrentlyProcessingGroup.TimeOutMinuts) * 60 * 1000
                                    , report.TitleFromLang
                                    , m_CurrentlyProcessingGroup.GName
                                    );

                                // Some Reports 'do not have info, have nothing to send, just pass'
                                if(attachments != null && attachments.Count > 0)
                                {
                                    // Only a report with at least one attachment is added to
                                    // SuccessfulReports; a null or empty result leaves it marked
                                    // as failed from the step above.
                                    AllAttachments.AddRange(attachments);
                                    SuccessfulReports.Add(report);
                                }

                            }
                            catch (Exception ex)
                            {
                                Log.ErrorLog(ex.ToString());
                            }
                        }

                        // Until valid attachments are received, we do not mark them failed or successful
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorLog(ex.ToString());
                    }

                    // The mail is sent even when no attachment was gathered; null attachments are
                    // filtered out first. If the send throws, the success updates below are
                    // skipped, so every report of the group stays marked as failed.
                    try
                    {
                        // Send it via email
                        SystemMenu.Instance.MailService_Send(
                                                this.m_CurrentlyProcessingGroup.ExportOptionsGroup.EmailRecipients,
                                                this.m_CurrentlyProcessingGroup.ExportOptionsGroup.Title,
                                                this.m_CurrentlyProcessingGroup.ExportOptionsGroup.Body,
                                                AllAttachments.Where(A => A != null).ToList());

                        // Looks up the group's MenuManagers by MenuID, so each entry sharing the
                        // report's MenuID is reverted and counted. Two entries with one MenuID
                        // therefore add 2 to SentReports.
                        SuccessfulReports.ForEach(M =>
                        {
                            var selectedMenuManager = this.m_CurrentlyProcessingGroup.MenuManagers.Where(m => m.MenuID == M.MenuID).ToList();

                            selectedMenuManager.ForEach(s =>
                            {
                                s.LastSendedTime = DateTime.Now.ToString();
                                s.AutoMailFailCounter = ((ConvertUtil.Instance.ToInt32(s.AutoMailFailCounter)) - 1).ToString();
                                // Restores the fail time parked before the attempt, so a success
                                // leaves LastFailTime as it was before this pass.
                                s.LastFailTime = s.Temp_LastFailTime;
                                s.AutoSucessSentCounter = ((ConvertUtil.Instance.ToInt32(s.AutoSucessSentCounter)) + 1).ToString();
                                this.SentReports++;
                                this.FailedReports--;
                            });
                        });

                        // Test sends leave the group's LastSendedTime unchanged and are not saved
                        // below.
                        if (!Program.IsTestSend_GroupCode)
                        {
                            this.m_CurrentlyProcessingGroup.LastSendedTime = DateTime.Now.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorLog(ex.ToString());
                    }

                    try
                    {
                        // Saving runs even when the mail failed, so the raised fail counters are
                        // stored as well.
                        if (!Program.IsTestSend_GroupCode)
                        {
                            // Save Data so that next time it's  not sent
                            this.m_BLAutoMailLayoutOptionsGroup.SaveData(this.m_CurrentlyProcessingGroup);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorLog(ex.ToString());
                    }

                    try
                    {
                        // End-of-group balloon showing this group's sent and failed counts.
                        ShowBallonTip();
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorLog(ex.ToString());
                    }
                }

                // Just For the timeout handler .. saving is Done by now
                m_CurrentlyProcessingGroup = new AutoMailLayoutOptionsGroup();

            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the worker thread started by RunIntoTimeoutHandlerAsync. AutoMailSendStrategy is
        /// converted to an int and cast to the enum. Generic forms are filled and exported here,
        /// while NonGeneric forms produce their own attachments through IAutoSendMail. DontSend and
        /// any other value throw, and the timeout handler logs that and returns null, so the report
        /// counts as failed.
        /// </summary>
        private List<UEmailAttachment> TryGetReportAttachments(MenuManager report, AutoMailLayoutOptionsGroup group)
        {
            try
            {
                switch ((E_AutoMailSendStrategy)ConvertUtil.Instance.ToInt32(report.AutoMailSendStrategy))
                {
                    case E_AutoMailSendStrategy.Generic:
                        // regular reports such as "To Do List"
                        return GetGenericReportAttachments(report, group);
                    case E_AutoMailSendStrategy.NonGeneric:
                        // Weird reports such as the GiftCard one or the Quotes (sent from   Form_Item_Template')
                        return SendNonGenericReportEmail(report);
                    case E_AutoMailSendStrategy.DontSend:
                        throw new JalvaNiaException($"{report} in {group} Marked as  E_AutoMailSendStrategy.DontSend");
                    default:
                        throw new JalvaNiaException($"{report} in {group} has not valid E_AutoMailSendStrategy");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the type named by UIClass from the back-office assembly and casts it to
        /// IAutoSendMail. It sets up the wrapped form hidden, without saving its layout and tagged
        /// with the current group's code, then lets AutoSendMail build the attachments for the
        /// group. The using block disposes the form after it returns. A type that is not found or
        /// does not implement the interface throws from here.
        /// </summary>
        private List<UEmailAttachment> SendNonGenericReportEmail(MenuManager menuManager)
        {
            try
            {
                using (IAutoSendMail mailedForm = (IAutoSendMail)Activator.CreateInstance(BOAssembly.Instance.Assembly.GetType(menuManager.UIClass)))
                {
                    mailedForm.uForm.m_MenuID = menuManager.MenuID;
                    mailedForm.uForm.LanguageCode = menuManager.LanguageID;
                    mailedForm.uForm.Text = LoginLanguage.Instance.GetValue(menuManager.LanguageID);

                    mailedForm.uForm.AutoMailGroup = m_CurrentlyProcessingGroup.Group_Code;
                    mailedForm.uForm.ShowInTaskbar = false;
                    mailedForm.uForm.Visible = false;
                    mailedForm.uForm.DontSaveLayout = true;

                    return mailedForm.AutoSendMail(m_CurrentlyProcessingGroup);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the named form, fills its filter controls from the group, refreshes it, then
        /// exports each qualifying UGridView field as an attachment. A grid that fails or returns
        /// an invalid attachment is logged and dropped, so the list can be empty but the other
        /// grids still count.
        /// </summary>
        private List<UEmailAttachment> GetGenericReportAttachments(MenuManager menuManager, AutoMailLayoutOptionsGroup group)
        {
            try
            {
                // Null means the parameterless constructor is used.
                object[] argvs = null;
                if (menuManager.m_MenuFormManager.FormParameter.Trim().Length > 0)
                {
                    // Each comma-separated piece becomes one string constructor argument. For
                    // example, "A,B" selects a constructor taking two arguments "A" and "B". The
                    // string array fits object[] through array covariance.
                    object[] formParameterArray = menuManager.m_MenuFormManager.FormParameter.Split(',');
                    argvs = formParameterArray;
                }

                System.Type type = BOAssembly.Instance.Assembly.GetType(menuManager.UIClass);
                // The form is disposed when the using block ends, after every grid has been
                // exported.
                using (UForm form = Activator.CreateInstance(type, argvs) as Retail.Component.Base.UForm)
                {
                    form.m_MenuID = menuManager.MenuID;
                    form.LanguageCode = menuManager.LanguageID;
                    form.Text = LoginLanguage.Instance.GetValue(menuManager.LanguageID);

                    form.AutoMailGroup = m_CurrentlyProcessingGroup.Group_Code;
                    form.ShowInTaskbar = false;
                    form.Visible = false;
                    form.DontSaveLayout = true;

                    FormControlsNames controlNames = new FormControlsNames(menuManager);

                    // We don't need to call BeginInit of the ReportsSetting. Retail Assembly Base versions are checking missing controls even if they're not called and they are .. 
                    // .. created later on. So by setting IsIntendedOnload==true only those that are called may cause an error.
                    if (!String.IsNullOrEmpty(controlNames.OnLoad)) form.IsIntendedOnload = true;
                    // OnLoad and control init run first, then the filter values are set, and
                    // InvokeRefreshData runs last, so the refresh uses the group's filters.
                    // StartDate and EndDate come from DateUtil.GetNowDateString with the group's
                    // DaysBefore and DaysAfter.
                    controlNames.InvokeOnload(type, form);
                    controlNames.InvokeControlInIt(type, form);

                    // Set their Values 
                    controlNames.SetControlPropreties(
                        controlNames.ucDateBetween,
                        typeof(ucDateBetween),
                        form,
                        type,
                        new Dictionary<string, object>() {
                             { "StartDate", DateUtil.Instance.GetNowDateString(ConvertUtil.Instance.ToInt32(group.DaysBefore))},
                             { "EndDate", DateUtil.Instance.GetNowDateString(ConvertUtil.Instance.ToInt32(group.DaysAfter))}
                        });

                    // Store filter on the command bar, taken from the group's Store_Code.
                    controlNames.SetControlPropreties(
                        controlNames.ucCommandBarExt,
                        typeof(ucCommandBarExt),
                        form,
                        type,
                        new Dictionary<string, object>() {
                             { "StoreCode", m_CurrentlyProcessingGroup.Store_Code}
                        });

                    // The same customer-search control type fills the store, employee, customer
                    // and vendor slots. Each gets its code under CustomerCode, plus a second
                    // dictionary holding that slot's flag.
                    controlNames.SetControlPropreties(
                        controlNames.ucCustomerSearch_Simple_Store,
                        typeof(ucCustomerSearch_Simple),
                        form,
                        type,
                        new Dictionary<string, object>() {
                             { "CustomerCode", m_CurrentlyProcessingGroup.Store_Code}
                        },
                        new Dictionary<string, object>() {
                             { "IsUseStore", true}
                        });

                    // POS filter from the group's POS_CODE.
                    controlNames.SetControlPropreties(
                       controlNames.ucQuickFindPOS,
                       typeof(ucQuickFindPOS),
                       form,
                       type,
                       new Dictionary<string, object>() {
                             { "POSUnitCode", m_CurrentlyProcessingGroup.POS_CODE}
                       });

                    // Employee slot: Employee_Code with IsUseEmployee set to true.
                    controlNames.SetControlPropreties(
                       controlNames.ucCustomerSearch_Simple_Employee,
                       typeof(ucCustomerSearch_Simple),
                       form,
                       type,
                       new Dictionary<string, object>() {
                             { "CustomerCode", m_CurrentlyProcessingGroup.Employee_Code}
                       },
                        new Dictionary<string, object>() {
                             { "IsUseEmployee", true}
                        });

                    // Customer slot: Customer_CODE with IsUseVendor set to false.
                    controlNames.SetControlPropreties(
                          controlNames.ucCustomerSearch_Simple_Customer,
                       typeof(ucCustomerSearch_Simple),
                       form,
                       type,
                       new Dictionary<string, object>() {
                                   { "CustomerCode", m_CurrentlyProcessingGroup.Customer_CODE}
                       }, new Dictionary<string, object>() {
                                   { "IsUseVendor", false}
                       });

                    // Vendor slot: Vendor_Code with IsUseVendor set to true.
                    controlNames.SetControlPropreties(
                         controlNames.ucCustomerSearch_Simple_Vendor,
                         typeof(ucCustomerSearch_Simple),
                         form,
                         type,
                        new Dictionary<string, object>() {
                             { "CustomerCode", m_CurrentlyProcessingGroup.Vendor_Code}
                        },
                          new Dictionary<string, object>() {
                             { "IsUseVendor", true}
                        });

                    // Loads the report data after all filters are in place; the grids exported
                    // below read what this loads.
                    controlNames.InvokeRefreshData(type, form);

                    // Scans public and non-public instance fields, because designer-created
                    // controls are usually private fields.
                    return type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                    .Where(
                        (System.Reflection.FieldInfo f) =>
                        {
                            return FormControlsNames.IsValidControl(f, controlNames.UGridView, typeof(UGridView));
                        })
                    .Select(
                        (System.Reflection.FieldInfo f) =>
                        {
                            // Reads the grid instance from this form object.
                            return (UGridView)f.GetValue(form);
                        })
                    .ToList()
                    .Select(
                    (gv) =>
                    {
                        try
                        {
                            // Exports the grid using the group's export options; the result is
                            // checked before it is accepted.
                            UEmailAttachment result = gv.BuildPreviewDialog(true, m_CurrentlyProcessingGroup.ExportOptionsGroup.ExportOptionsBase);

                            if (!UEmailAttachment.IsValidAttachment(result))
                            {
                                // Thrown and caught right below, turned into null and filtered
                                // out, so one bad grid does not discard the others.
                                throw new JalvaNiaException(gv.Name + " , did not return a valid attachment");
                            }

                            return result;
                        }
                        catch (Exception ex)
                        {
                            Log.ErrorLog(ex.ToString());
                            return null;
                        }
                    }).Where(A => A != null).ToList();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the end-of-group result. Status becomes Success if at least one report was sent
        /// and SystemError otherwise, which selects the error icon in frmDeamon. The failed count
        /// is added only when it is above zero; for example, 3 sent and 1 failed gives ": 3  --
        /// [...]: 1".
        /// </summary>
        private void ShowBallonTip()
        {
            try
            {
                if(this.SentReports > 0)
                {
                    Program.m_frmDeamon.Status = frmDeamon.E_Status.Success;
                }
                else
                {
                    Program.m_frmDeamon.Status = frmDeamon.E_Status.SystemError;
                }

                // Title pairs the group name with the current time.
                Program.m_frmDeamon.Title = String.Format("{0} : {1}", this.GroupName, DateTime.Now);

                Program.m_frmDeamon.Message = " ";
                Program.m_frmDeamon.Message += Environment.NewLine;
                Program.m_frmDeamon.Message += String.Format("{0}: {1}", LoginLanguage.Instance.GetValue("4968"), this.SentReports);

                if (this.FailedReports > 0)
                {
                    Program.m_frmDeamon.Message += String.Format("  --  [{0}]: {1}", LoginLanguage.Instance.GetValue("7368"), this.FailedReports);
                }

                Program.m_frmDeamon.ShowBalloonTip();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Announces the group about to be processed. Status None selects the info icon, and the
        /// title carries only the time.
        /// </summary>
        private void ShowBallonTip_StartProcessingGroup()
        {
            try
            {
                Program.m_frmDeamon.Status = frmDeamon.E_Status.None;

                Program.m_frmDeamon.Title = String.Format("{0}", DateTime.Now);

                Program.m_frmDeamon.Message = " ";
                Program.m_frmDeamon.Message += Environment.NewLine;
                Program.m_frmDeamon.Message += LoginLanguage.Instance.GetValue("7007") + " : " + this.GroupName + " ";

                Program.m_frmDeamon.ShowBalloonTip();
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
