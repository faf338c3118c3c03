/*
 * Routes POS function-button presses to the business object that owns each function code. A press
 * enters through Action(POSButton), either directly or through the string overloads that wrap the
 * values into a POSButton. It must have a non-empty code and pass the role check, then goes
 * through CancelBillCheck and is recorded in LoginPOS.Instance.MenuID. It is then dispatched by
 * code to the main, header, item, customer or payment objects, to ActionSystem for system
 * functions, or to the POS expansion for unlisted codes. CancelBillCheck can itself call Action
 * with code 100410, so one press may run two full passes. Aborts are signalled by throwing
 * JalvaNiaException, which propagates to the caller.
 */
using Retail.BusinessLayer.Commincations;
using Retail.BusinessLayer.Models;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 功能按钮事件抽象类
    /// </summary>
    public abstract class BLPOSFunctionAbstract : IPOSFunctionBiz
    {
        /// <summary>
        /// Created in the constructor and used only by CheckFunctionRole to send the
        /// unauthorized-access notification.
        /// </summary>
        private CommonucationCenter commonucationCenter;
        /// <summary>
        /// Backup folder read from the frmPOSDBBackUp/DBBackUPPath key of the config file when the
        /// instance is created, before the constructor body runs. Later edits to the file are not
        /// seen by this instance. The POS close path checks this value for empty, creates the
        /// folder if it is missing, passes it to the backup procedure and writes it back.
        /// </summary>
        private string txtDatabaseBackUpPath = ConvertUtil.Instance.ToString(FileUtil.Instance.ReadIniFile("frmPOSDBBackUp", "DBBackUPPath", LoginSystem.Instance.ConfigFile));

        //禁止调用默认构造函数
        private BLPOSFunctionAbstract() { }

        /// <summary>
        /// The private parameterless constructor forces every subclass to supply the main business
        /// object. All dispatching goes through that object, so it must not be null.
        /// </summary>
        public BLPOSFunctionAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                this.IPOSMainBiz = iposmainbiz;
                commonucationCenter = new CommonucationCenter();
            }
            catch { throw; }
        }

        /// <summary>
        /// 事件声明
        /// </summary>
        public void CreateEvents()
        { }

        #region IPOSFunctionBiz 成员
        /// <summary>
        /// Hub whose sub-objects (header, item, customer, payment, form and expansion) receive the
        /// dispatched presses.
        /// </summary>
        public IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// 组合按钮（值与对象）事件
        /// </summary>
        /// <param name="posbutton"></param>
        public virtual void Action(POSButton posbutton)
        {
            try
            {
                //功能键不存在属于异常
                if (ConvertUtil.Instance.ToString(posbutton.ButtonValue) == string.Empty)
                    throw new JalvaNiaException(string.Empty);

                #region  检查功能权限（功能权限不能多次执行后剔除）
                // The role check runs before the number-key return below, so even code 999999 must
                // pass it. CheckFunctionRole either returns, throws to abort, or lets the user
                // continue after RoleAction.
                this.CheckFunctionRole(posbutton.ButtonValue);
                #endregion

                //数字键返回不做功能
                if (posbutton.ButtonValue.Equals("999999")) { return;}

                // Ensures that no handler dispatched from here sees a null ButtonObject; it gets
                // an empty string instead.
                if (posbutton.ButtonObject == null)
                    posbutton.ButtonObject = string.Empty;

                #region 检查是否可以实行功能键
                // May throw to block the press, or may first run a full nested Action with code
                // 100410 to clear the open bill. The nested pass sets MenuID to 100410, and the
                // assignment below then restores this press's code.
                CancelBillCheck(posbutton);
                #endregion

                LoginPOS.Instance.MenuID = posbutton.ButtonValue;

                // Codes are matched as exact strings. Five listed codes are refused with message
                // 5860, and any code not listed falls to the expansion handler.
                switch (posbutton.ButtonValue)
                {
                    #region 交易
                    // Routed back to the main business object itself. CancelBillCheck has already
                    // refused these unless the customer code is 9999999999 and the bill has no
                    // detail lines.
                    case "100373":
                    case "100376":
                    case "100375":
                    case "100379":
                    case "100380":
                    case "100377":
                    case "100378":
                        IPOSMainBiz.Action(posbutton);
                        break;
                    // Header-level functions. 100410 is also the code that CancelBillCheck sends
                    // to clear an open bill.
                    case "100477":
                    case "100500":
                    case "100485":
                    case "100478":
                    case "100381":
                    case "100410":
                    case "100411":
                    case "100412":
                    case "100413":
                    case "100415":
                    case "100483":
                    case "100503":
                    case "100504":
                    case "100514":
                    case "100516":
                    case "100524":
                    case "100584":
                    case "100664":
                    case "100697":
                    case "100736":
                    case "100737":
                        IPOSMainBiz.IPOSMainHBiz.Action(posbutton);
                        break;
                    case "100382":
                    case "100386":
                    case "100387":
                    case "100392":
                    case "100395":
                    case "100396":
                    case "100397":
                    case "100543":
                    case "100475":
                    case "100467":
                    case "100468":
                    case "100393":
                    case "100394":
                    case "100421":
                    case "100470":
                    case "100466":
                    case "100388":
                    case "100389":
                    case "100390":
                    case "100513":
                    case "100515":
                    case "100523":
                    case "100525":
                    case "100560":
                    case "100562":
                    case "100571":
                    case "100591":
                    case "100679":
                    case "100702":
                    case "100715":
                    case "100717":
                    case "100721":
                    case "100727":
                    case "100738":
                    case "100747":
                        IPOSMainBiz.IPOSItemBiz.Action(posbutton);
                        break;
                    case "100403":
                    case "100404":
                    case "100401":
                    case "100383":
                    case "100406":
                    case "100583":
                    case "100408":
                    case "100506":
                    case "100509":
                    case "100510":
                    case "100519":
                    case "100564":
                    case "100508":
                    case "100565":
                    case "100484":
                    case "100701":
                    case "100703":
                        IPOSMainBiz.IPOSCustomerBiz.Action(posbutton);
                        break;
                    case "100423":
                    case "100424":
                    case "100425":
                    case "100426":
                    case "100427":
                    case "100428":
                    case "100429":
                    case "100430":
                    case "100431":
                    case "100441":
                    case "100480":
                    case "100521":
                    case "100520":
                    case "100606":
                        IPOSMainBiz.IPOSPaymentBiz.Action(posbutton);
                        break;
                    // Handled by ActionSystem in this class, which subclasses may override.
                    // ActionSystem switches on the same codes and does nothing for a code outside
                    // its own list.
                    case "100460":
                    case "100502":
                    case "100367":
                    case "100496":
                    case "100497":
                    case "100372":
                    case "100368":
                    case "100609"://同步
                    case "100432": //现金注入
                    case "100553": //现金取出
                    case "100434": //WorkEnd
                    case "100563": //员工End
                    case "100436": //考勤
                    case "100437": //WorkChange
                    case "100581": //员工End Total
                    case "100490": //通知
                    case "100462": //CashDrawerOpen
                    case "100438": //X-Report
                    case "100439": //Z-Report
                    case "100652": //Mini-Z
                    case "100471": //AllFunction
                    case "100440": //ZZ-Report
                    case "100626": //本店使用中商品
                    case "100745": //BioStar指纹
                        //其他系统功能（不影响交易）
                        ActionSystem(posbutton);
                        break;
                    case "100599"://月度销售明细
                    case "100498":
                    case "100559"://LogOut
                    case "100587":
                    case "100594":
                        throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5860"));
                    case "100682": //lincence information
                        // Called directly, so the result string from DataBaseBackUp is ignored for
                        // code 100708, unlike the POS close path in ActionSystem.
                        this.IPOSMainBiz.IPOSMainFormBiz.ShowLicenseInfo();
                        break;
                    case "100708":
                        this.IPOSMainBiz.IPOSMainFormBiz.DataBaseBackUp();
                        break;
                    #endregion

                    // Every code not matched above is handed to the expansion object. This
                    // includes 100374, which CancelBillCheck does check first.
                    default:
                        //扩展功能按键事件
                        IPOSMainBiz.POSExpansion.ActionOnFunction(posbutton);
                        break;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 单值事件
        /// </summary>
        /// <param name="value"></param>
        public virtual void Action(string value)
        {
            try
            {
                // The overloads all funnel into Action(value, valueextend, valueobject), and any
                // missing part becomes an empty string.
                Action(value, string.Empty, string.Empty);
            }
            catch { throw; }
        }

        /// <summary>
        /// 单值与延伸单值事件
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueextend"></param>
        public virtual void Action(string value, string valueextend)
        {
            try
            {
                Action(value, valueextend, string.Empty);
            }
            catch { throw; }
        }

        /// <summary>
        /// 单值、延伸单值和对象事件
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueextend"></param>
        /// <param name="valueobject"></param>
        public virtual void Action(string value, string valueextend, object valueobject)
        {
            try
            {
                POSButton posbutton = new POSButton { ButtonValue = value, ButtonValueExtend = valueextend, ButtonObject = valueobject };
                Action(posbutton);
            }
            catch { throw; }
        }

        /// <summary>
        /// 单值执行功能按钮事件
        /// </summary>
        /// <param name="value"></param>
        public virtual void ExcutePOSFunction(string value)
        {
            try
            {
                ExcutePOSFunction(value, string.Empty);
            }
            catch { throw; }
        }

        /// <summary>
        /// 单值与延伸单值执行功能按钮事件
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueextend"></param>
        public virtual void ExcutePOSFunction(string value, string valueextend)
        {
            try
            {
                // Unlike Action(string, string), this builds the button directly and leaves
                // ButtonObject null. Action(POSButton) then replaces the null with an empty
                // string, so both paths end up the same.
                Action(new POSButton { ButtonValue = value, ButtonValueExtend = valueextend });
            }
            catch { throw; }
        }

        /// <summary>
        /// 检查功能权限
        /// </summary>
        public virtual void CheckFunctionRole(string menuid)
        {
            // Returns silently only when the employee's role list has an entry for this menu ID
            // with UseLevel "1". A missing entry or any other level is treated as unauthorized.
            // Find returns the first matching entry, so with duplicate IDs only the first one
            // counts.
            try
            {
                //检查功能权限
                RoleMenuControl roleMenuControl = LoginEmployee.Instance.RolePolicy.RoleMenuControlList.Find(
                    delegate (RoleMenuControl p) { return p.MenuID.Equals(menuid); }
                    );
                //没有被分配的功能则不需要判断
                if (roleMenuControl != null && roleMenuControl.UseLevel == "1")
                    return;

                // The notification carries the employee's name as content. It is sent before the
                // user is asked, so it goes out even if the user then declines.
                string title = "Pops unauthorized Access";
                string content = LoginEmployee.Instance.Name;

                //通知信息(前台执行无权功能)
                commonucationCenter.SendNotification(POPsManagemntNotification.POPsManagemntNotificationType.UnAuthorized, title, content);

                //权限执行错误
                if (!POSMessageBox.ShowsQuestion("5261", "5259"))
                    throw new JalvaNiaException(string.Empty);

                // Reached only after the user confirms question 5259; declining throws and stops
                // the whole press. If RoleAction returns normally, Action goes on to run the
                // function.
                this.IPOSMainBiz.IPOSMainFormBiz.RoleAction(menuid);
            }
            catch { throw; }
        }
        #endregion

        /// <summary>
        /// 数据库备份
        /// </summary>
        /// <returns></returns>
        private bool DatabaseBackup()
        {
            try
            {
                // Runs the backup stored procedure on the POS data layer, passing the current
                // backup folder as an in/out parameter of up to 512 characters and @DayCheck set
                // to "1". Returns true whenever GetProc returns; any exception GetProc raises goes
                // to the caller.
                CommandParameter cp = new CommandParameter();
                cp = new CommandParameter("sp_PB_Database_BackUp_NewVersion");
                cp.AddParameter("@BackupPath", txtDatabaseBackUpPath, ParameterDirection.InputOutput, SqlDbType.NVarChar, 512);
                cp.AddParameter("@DayCheck", "1");
                CDataLayerBase dl = new CDataLayerBase(VarDataLayer.AccessPOS);
                dl.GetProc(ref cp);
                return true;
            }
            catch { throw; }
        }

        /// <summary>
        /// 将DatabaseBakUp路径回写到PopsDeviceConfig.ini配置文件中
        /// </summary>
        private void WriteINIFile()
        {
            try
            {
                // Writes the field's current value back to the same ini key it was read from.
                FileUtil.Instance.WriteIniFile("frmPOSDBBackUp", "DBBackUPPath",
                ConvertUtil.Instance.ToString(txtDatabaseBackUpPath), LoginSystem.Instance.ConfigFile);
            }
            catch { throw; }
        }

        /// <summary>
        /// 其他系统功能（不影响交易）
        /// </summary>
        /// <param name="posbutton"></param>
        protected virtual void ActionSystem(POSButton posbutton)
        {
            try
            {
                // The extension value means something different per code: the URL argument for
                // 100497, the program to start for 100372, and the argument passed to EmployeeEnd
                // for 100563.
                string afterTransaction = ConvertUtil.Instance.ToString(posbutton.ButtonValueExtend);

                switch (posbutton.ButtonValue)
                {
                    case "100471":  //ALL FUNCTION (ADMIN.交易取消, A : All Function)
                        IPOSMainBiz.IPOSMainFormBiz.AllFunction();
                        break;
                    case "100460":  //ScreenLock
                        IPOSMainBiz.IPOSMainFormBiz.ScreenLock();
                        break;
                    case "100367":  // POSClose
                        string result = string.Empty;
                        // When basic info A0166 field 5 is "1", closing runs the automatic backup
                        // and never shows the backup question below. Any other value goes to the
                        // three-way question.
                        if (VarObject.g_BasInfo.GetBASD("A0166").Field5 == "1")
                        {
                            if (txtDatabaseBackUpPath == "")
                            {
                                POSMessageBox.ShowsCode("7056", "7055", POSMessageBox.E_MessageType.Infomation);
                                return;
                            }
                            else
                            {
                                //判断该路径是否存在，不存在则创建该路径
                                if (!Directory.Exists(ConvertUtil.Instance.ToString(txtDatabaseBackUpPath)))
                                {
                                    // A newly created folder still returns without backing up or
                                    // closing, so the user must press close again to back up into
                                    // it.
                                    Directory.CreateDirectory(txtDatabaseBackUpPath);
                                    POSMessageBox.ShowsCode("4278", "7061", POSMessageBox.E_MessageType.Infomation);
                                    return;
                                }
                                UWaitMessageBoxThread.Show("DataBase BackUp.....", false, false);
                                if (DatabaseBackup() == false)
                                {
                                    UWaitMessageBoxThread.Close(false);
                                    POSMessageBox.ShowsCode("7058", "7059", POSMessageBox.E_MessageType.Infomation);
                                    return;
                                }
                                // The path is written back only after the backup procedure has
                                // returned.
                                WriteINIFile();
                                UWaitMessageBoxThread.Close(false);
                                // The form is closed only after the wait box has been dismissed.
                                IPOSMainBiz.IPOSMainFormBiz.CloseForm();
                            }
                            break;
                        }

                        // The answer index selects the path: 2 keeps the POS open; 0 backs up and
                        // then closes unless DataBaseBackUp returns "No"; 1 closes without a
                        // backup. Any other value does nothing.
                        switch (POSMessageBox.ShowsQuestion1("7060", "1850"))
                        {
                            case 2:
                                break;
                            case 0:
                                result = IPOSMainBiz.IPOSMainFormBiz.DataBaseBackUp();
                                if (result == "No")
                                    break;
                                IPOSMainBiz.IPOSMainFormBiz.CloseForm();
                                break;
                            case 1:
                                IPOSMainBiz.IPOSMainFormBiz.CloseForm();
                                break;
                        }
                        break;
                    case "100368":  //BackofficeExcute
                        BackofficeExcute();
                        break;
                    case "100496":  //Calc
                        ExcuteProcess("Calc", "");
                        break;
                    case "100497":  //IExplore
                        ExcuteProcess("iexplore", afterTransaction);
                        break;
                    case "100372":  //EXPLORER
                        if (afterTransaction != string.Empty)
                            ExcuteProcess(afterTransaction, "");
                        break;
                    case "100432": //CashIn
                        // CashIn and CashOut receive the fixed codes 71 and 72. After the form
                        // call returns, RaiseExecuteDaemon is called immediately, the same call
                        // the Data Synch path makes.
                        IPOSMainBiz.IPOSMainFormBiz.CashIn("71");
                        IPOSMainBiz.RaiseExecuteDaemon();
                        break;
                    case "100553": //CashOut
                        IPOSMainBiz.IPOSMainFormBiz.CashOut("72");
                        IPOSMainBiz.RaiseExecuteDaemon();
                        break;
                    case "100434": //WorkEnd
                        IPOSMainBiz.IPOSMainFormBiz.WorkEnd();
                        break;
                    case "100563": //EmployeeEnd
                        IPOSMainBiz.IPOSMainFormBiz.EmployeeEnd(afterTransaction);
                        break;
                    case "100581"://EmployeeEnd Total
                        IPOSMainBiz.IPOSMainFormBiz.EmployeeEndTotal();
                        break;
                    case "100436": //employee time check
                        IPOSMainBiz.IPOSMainFormBiz.EmployeeTimeCheck();
                        break;
                    case "100437": //WorkChange
                        IPOSMainBiz.IPOSMainFormBiz.WorkChange();
                        break;
                    case "100490":  //공지
                        IPOSMainBiz.IPOSMainFormBiz.ShowNotice();
                        break;
                    case "100462":  //CashDrawerOpen-소계서
                        OpenCashDraw();
                        break;
                    case "100438":  //X-Report
                        IPOSMainBiz.IPOSMainFormBiz.XReport();
                        break;
                    case "100439":  //Z-Report
                        IPOSMainBiz.IPOSMainFormBiz.ZReport();
                        break;
                    case "100440":  //Z-Report
                        IPOSMainBiz.IPOSMainFormBiz.ZZReport();
                        break;
                    case "100652":  //Mini-Z
                        IPOSMainBiz.IPOSMainFormBiz.SalesReportByBill();
                        break;
                    case "100502":  //POS현황보기
                        IPOSMainBiz.IPOSMainFormBiz.SetPOSUnitDevices();
                        break;
                    case "100609":  //Data Synch
                        ExecuteDaemon();
                        break;
                    case "100626":  //본점사용중인 상품
                        UsingItemInStore();
                        break;
                    case "100745": //BioStar指纹
                        IPOSMainBiz.IPOSMainFormBiz.BioStarMainForm();
                        break;
                    default:
                        break;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 启动钱箱
        /// </summary>
        protected virtual void OpenCashDraw()
        {
            // Two separate steps run in turn. First, the form's CashDrawerOpen runs when the store
            // has a non-blank drawer password and the employee holds menu right 100462. Second,
            // the device's own open runs. With A0133 field 7 set to "1", a refused reason-code
            // entry of type "G" stops before the device step. ReasonCodeTransaction is called only
            // when that setting is "1".
            try
            {
                bool csFMenuRight = LoginEmployee.Instance.CheckMenuControlUseLevel("100462");
                if (LoginStore.Instance.CashDrawPWD.Trim() != string.Empty &
                    csFMenuRight)
                {
                    IPOSMainBiz.IPOSMainFormBiz.CashDrawerOpen();
                }
                if (VarObject.g_BasInfo.GetBASD("A0133").Field7 == "1" && !IPOSMainBiz.IPOSMainFormBiz.ReasonCodeTransaction("G"))
                {
                    return;
                }
                // Any exception from the drawer device is swallowed, so a missing or failing
                // drawer does not abort the press.
                try
                {
                    LoginDevice.Instance.CashDrawerOpen();
                }
                catch
                {

                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 操作前检测
        /// </summary>
        /// <param name="posbutton"></param>
        protected virtual void CancelBillCheck(POSButton posbutton)
        {
            // Runs before MenuID is set and before dispatch. It either throws to block the press,
            // asks the user, or clears the open bill by dispatching 100410 through Action, then
            // returns so the original press continues. Codes outside these cases pass through
            // unchanged.
            try
            {
                switch (posbutton.ButtonValue)
                {
                    #region 入力時,會員卡賣上とTotal以外のボタンは押すことできぬ
                    case "100373":  //Membership
                    case "100374":
                    case "100376":  //Promotion
                    case "100375":  //Code查询
                    case "100379":  //Charge
                    case "100380":  // Delivery Charge
                    case "100377":  // Rental Charge
                    case "100378":  // Automobile Charge
                    case "100381":  // Total
                        // Blocks with message 5670 unless the bill still has customer code
                        // 9999999999 and no detail lines. For example, a single detail line is
                        // enough to refuse these codes.
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != "9999999999" || IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count != 0)
                            throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5670"));
                        break;
                    #endregion
                    #region 入力中の場合は、入力した物の取消し検討
                    case "100483":  //Cancel(만약 입력중을 취소한다면 입력한 것을 취소하?
                    case "100503":  //Recover
                    case "100504":  //POS장 정보
                    case "100434":  //WorkEnd
                    case "100563":  //Employee End
                    case "100436":  //Employee Time
                    case "100437":  //Employee Change
                    case "100490":  //공지
                    case "100438":  //X-Report
                    case "100439":  //Z-Report
                    case "100440":  //Z-Report
                    case "100652":  //Mini-Z
                    case "100502":  //POS현황보기
                        // The else-if chain issues at most one cancel. It checks payment entries
                        // first, then detail lines, then a customer code other than LoginSystem's
                        // GeneralMemberCode. The nested press also goes through CheckFunctionRole
                        // for 100410, so a user without that right sees the unauthorized prompt
                        // first, and declining it aborts the original press as well.
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count > 0)
                        {
                            //결재가 실행하지 않았으면 결재에 관한 모든 작업을 취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                        {
                            //판매가 실행했으면 판매취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
                        {
                            //회원이 실행했으면 고객카드취소
                            Action("100410");
                        }
                        break;
                    case "100497":  // IExplore
                        // Same cancel logic as the group above, applied before opening the
                        // browser.
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count > 0)
                        {
                            //결재가 실행하지 않았으면 결재에 관한 모든 작업을 취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                        {
                            //판매가 실행했으면 판매취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
                        {
                            //회원이 실행했으면 고객카드취소
                            Action("100410");
                        }
                        break;
                    case "100372":
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count > 0)
                        {
                            //결재가 실행하지 않았으면 결재에 관한 모든 작업을 취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                        {
                            //판매가 실행했으면 판매취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
                        {
                            //회원이 실행했으면 고객카드취소
                            Action("100410");
                        }
                        break;
                    case "100368":
                        // Same cancel logic again, applied before starting the back-office
                        // program.
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count > 0)
                        {
                            //결재가 실행하지 않았으면 결재에 관한 모든 작업을 취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count > 0)
                        {
                            //판매가 실행했으면 판매취소
                            Action("100410");
                        }
                        else if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
                        {
                            //회원이 실행했으면 고객카드취소
                            Action("100410");
                        }
                        break;
                    #endregion
                    #region 입력중일 시 Exit String체크 불必要
                    case "100460":  //ScreenLock
                        //회원이 입력이면 실행 안됨(입력중일 시 Exit String체크 불必要)
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != "9999999999" || IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count != 0)
                        {
                            // With a customer other than 9999999999 or any detail line, locking
                            // needs confirmation 4058, and declining throws so the lock does not
                            // run. An empty bill locks without a question.
                            if (!POSMessageBox.ShowsQuestion("5403", "4058"))
                                throw new JalvaNiaException(string.Empty);
                        }
                        break;
                    #endregion
                    #region 交易入力中のExit不できないようにする
                    // Closing is refused outright with message 5402 while a bill is in progress.
                    // As a result, ActionSystem's close and backup logic runs only with an empty
                    // bill.
                    case "100367":  //POSClose
                        //회원이 입력이면 실행 안됨(交易入力中のExit不できないようにする)
                        if (IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE != "9999999999" || IPOSMainBiz.IPOSMainHBiz.POSH.POSDList.Count != 0)
                            throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5402"));
                        break;
                    #endregion
                    default:
                        break;
                }

            }
            catch { throw; }
        }

        /// <summary>
        /// 启动程序
        /// </summary>
        /// <param name="programname"></param>
        /// <param name="arguments"></param>
        private static void ExcuteProcess(string programname, string arguments)
        {
            try
            {
                // The Process object is disposed once Start returns; disposing only releases this
                // handle, and the started program keeps running. FileName can be a program name
                // such as Calc, or a value taken from the button's extension.
                using (Process process = new Process() { EnableRaisingEvents = false })
                {
                    process.StartInfo.FileName = programname;
                    process.StartInfo.Arguments = arguments;
                    process.Start();
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// BackofficeExcute
        /// </summary>
        private void BackofficeExcute()
        {
            // When the configured back-office file does not exist, the user may pick an .exe. The
            // choice is stored both in LoginSystem and under LOGIN/BackofficePath in the config
            // file, so the dialog is skipped next time. Declining the question or cancelling the
            // dialog throws, and nothing is started.
            try
            {
                //对应して 설치路径がない
                if (!File.Exists(LoginSystem.Instance.BackofficeFile))
                {
                    if (!POSMessageBox.ShowsQuestion("5161", "5162"))
                        throw new JalvaNiaException(string.Empty);

                    using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
                    {
                        ofd.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                        ofd.Filter = "exe files (*.exe)|*.exe";
                        ofd.RestoreDirectory = true;

                        if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            throw new JalvaNiaException(string.Empty);

                        LoginSystem.Instance.BackofficeFile = ofd.FileName;
                        FileUtil.Instance.WriteIniFile("LOGIN", "BackofficePath", ofd.FileName, LoginSystem.Instance.ConfigFile);
                    }
                }
                // The program is started with the employee's login ID and password as two
                // space-separated arguments.
                Process.Start(LoginSystem.Instance.BackofficeFile, string.Format("{0} {1}", LoginEmployee.Instance.LoginID, LoginEmployee.Instance.LoginPwd));
            }
            catch { throw; }
        }

        /// <summary>
        /// 执行Data同步
        /// </summary>
        private void ExecuteDaemon()
        {
            try
            {
                // The access layer is taken before the daemon runs and is used afterwards for the
                // promotion reload.
                IAccessLayer accesslayer = LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.Main);

                //立即执行Daemon
                IPOSMainBiz.RaiseExecuteDaemon();
                //为避免actURL.PopsService.Main执行中直接执行Promotion检索结果不一致
                try { System.Threading.Thread.Sleep(1000); }
                catch { }

                //同步后刷新促销信息
                DLPromotion dlprom = new DLPromotion(accesslayer);
                // Reloads all promotions for the store with code pattern "%" over a window from
                // today to three days ahead, both dates formatted with DateF. The flags "1" and
                // "0" are passed as given. The one-second pause above puts this reload after the
                // daemon has been started.
                LoginPromotion.Instance.PromotionAll = dlprom.SearchPromotion(LoginStore.Instance.Store_CODE, "%"
                    , DateUtil.Instance.GetFormatString(DateUtil.DateTimeFormat.DateF)
                    , DateUtil.Instance.GetFormatString(DateTime.Now.AddDays(3), DateUtil.DateTimeFormat.DateF)
                    , "1", "0");
                POSMessageBox.ShowsInfomation("4982", "4957");
            }
            catch { throw; }

        }
        #region Virtual 거점재고상품
        /// <summary>
        /// Does nothing here. BLPOSFunctionSale overrides it; in Layaway, Quote, Rental and
        /// WorkOrder, code 100626 therefore has no effect.
        /// </summary>
        protected virtual void UsingItemInStore()
        {
        }
        #endregion

        #region IPOSMainBaseBiz 成员

        /// <summary>
        /// Returns the same main business object as the IPOSMainBiz property.
        /// </summary>
        public IPOSMainBiz getPoshData()
        {
            return IPOSMainBiz;
        }
        #endregion
    }
}
