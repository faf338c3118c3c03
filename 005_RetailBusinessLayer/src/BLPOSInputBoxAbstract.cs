/*
 * Turns text typed or scanned into a POS input box into actions on the main POS business object.
 * KeyDown first tracks Ctrl and Alt, then handles Escape and hotkeys. On Enter, it sends the
 * trimmed input through a fixed chain of recognisers and falls back to a barcode search; the chain
 * checks magnetic stripe rules, numeric amounts, member cards, gift cards, coupons, scale barcodes
 * and 22-character bill numbers. EditValueChanged tries the whole text as a hotkey whose last
 * character is the key. Each handler rebinds m_TextEdit to its sender. PLUProcess reads and resets
 * the IsCtrl and IsAlt flags, and CanEvent guards KeyDown against re-entry. CreateEvents must be
 * called after construction to clear the box when the current document changes.
 */
namespace Retail.BusinessLayer
{
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraEditors;
    using System.Windows.Forms;
    using Retail.Object;
    using Object = Retail.Object;
    using Retail.Util;
    using Retail.DataLayer;
    using Retail.Device;

    /// <summary>
    /// Implements both the input-box and main-base interfaces; every handler is virtual, so a
    /// document-type subclass can replace any step of the recognition chain.
    /// </summary>
    public abstract class BLPOSInputBoxAbstract : IPOSInputBoxBiz, IPOSMainBaseBiz
    {
        #region 构造 析构

        /// <summary>
        /// Not injected: it is set from the sender of the latest EditValueChanged or KeyDown event.
        /// Until then it is null, so InputString returns "" and ClearInputBox does nothing.
        /// </summary>
        protected TextEdit m_TextEdit;
        /// <summary>
        /// Looked up once at construction. When no device has the MSR setting type it stays null,
        /// and CheckMSRInput then returns false for every input.
        /// </summary>
        protected POSDevice m_SettingMSR;

        #region EditValueChanged事件
        /// <summary>
        /// Raised from the finally block of InputBox_EditValueChanged, so subscribers are notified
        /// after every change, including when hotkey handling returned early or failed.
        /// </summary>
        public event EventHandler EditValueChanged = null;
        #endregion EditValueChanged事件

        /// <summary>
        /// private construction
        /// </summary>
        private BLPOSInputBoxAbstract()
        {
        }

        /// <summary>
        /// 从IPOSMainBiz构造
        /// </summary>
        /// <param name="iposmainbiz"></param>
        public BLPOSInputBoxAbstract(IPOSMainBiz iposmainbiz)
        {
            try
            {
                // Must be assigned before anything else, since every recogniser and event
                // subscription reaches the POS objects through this property.
                this.IPOSMainBiz = iposmainbiz;

                // Find returns null when the login device list has no MSR entry. Devices added
                // later are not seen by this instance.
                m_SettingMSR = LoginDevice.Instance.POSDeviceList.Find(p => p.SettingType == POSDevice.UnitCodeSettingType.MSR.Value);

                // Starts as true so that the first KeyDown is processed.
                this.CanEvent = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 加载方法中，创建事件关
        /// </summary>
        public virtual void CreateEvents()
        {
            try
            {
                // Not done in the constructor: callers must invoke this once. Each extra call adds
                // another subscription, and ClearInputBox then runs once per subscription.
                IPOSMainBiz.IPOSMainHBiz.OnChangePOSH += new EventHandler(IPOSMainH_OnChangePOSH);
            }
            catch
            {
                throw;
            }
        }
        #endregion 构造 析构

        #region IPOSMainBiz成员
        public IPOSMainBiz IPOSMainBiz
        {
            get;
            set;
        }
        #endregion IPOSMainBiz成员

        #region IPOSInputBoxBiz成员
        /// <summary>
        /// Empty hook with no body here; none of the subclasses shown override it.
        /// </summary>
        public virtual void ActionInputBox()
        {
        }
        #endregion

        #region IPOSInputBoxBiz成员
        /// <summary>
        /// InputBox字符串的Text值
        /// </summary>
        public string InputString
        {
            get
            {
                // Returns the trimmed text, or "" while no box is bound, so callers can test for
                // empty input without a null check.
                if (m_TextEdit != null)
                {
                    return m_TextEdit.Text.Trim();
                }

                return ("");
            }
        }

        /// <summary>
        /// 若输入框的内容是22位，则输入框的内容不清空
        /// </summary>
        public virtual void ClearInputBox()
        {
            try
            {
                // Text of exactly 22 characters is kept, which is the same length CheckBillNumber
                // accepts, so a scanned bill number survives the clear. The length here is taken
                // on the untrimmed Text.
                if (this.m_TextEdit != null && this.m_TextEdit.Text.Length != 22)
                {
                    this.m_TextEdit.Text = string.Empty;
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion IPOSInputBoxBiz成员

        #region 子程序
        /// <summary>
        /// 是否按下CTRL键
        /// </summary>
        private bool IsCtrl { get; set; }

        /// <summary>
        /// 是否按下Alt键
        /// </summary>
        private bool IsAlt { get; set; }

        /// <summary>
        /// 防止重复执行KeyDown事件
        /// </summary>
        private bool CanEvent
        {
            // KeyDown sets this to false on entry and back to true in its finally block, so a
            // KeyDown raised while another is still running returns at once.
            get;
            set;
        }

        /// <summary>
        /// 热键处理
        /// </summary>
        /// <param name="value"></param>
        protected virtual bool PLUProcess(string value, bool isascii)
        {
            try
            {
                // Each of these three early exits leaves IsCtrl and IsAlt unchanged. The flags are
                // reset only once the key lookup below has run.
                if (value == string.Empty)
                {
                    return false;
                }

                if (LoginPOS.Instance.PLUSet == null)
                {
                    return false;
                }

                if (LoginPOS.Instance.PLUSet.PLUKeyList.Count == 0)
                {
                    return false;
                }

                string keyvalue = "";
                string commandParam = "";

                // For text input the last character is the key and everything before it is a
                // parameter; for example "12A" gives key "A" and parameter "12". Without isascii
                // the whole value, such as a KeyCode name, is the key.
                if (isascii)
                {
                    keyvalue = value.Substring(value.Length - 1, 1);
                    commandParam = value.Substring(0, value.Length - 1);
                }
                else
                {
                    keyvalue = value;
                }

                // A key matches only when its configured Ctrl and Alt state equals the current
                // modifier flags, so the same key value can map to different commands with and
                // without modifiers.
                var plukey = LoginPOS.Instance.PLUSet.PLUKeyList.Find(P => P.KeyValue == keyvalue && P.Ctrl == this.IsCtrl && P.Alt == this.IsAlt);

                // The modifiers are cleared after every lookup, whether or not it matched, so a
                // modifier applies to a single key.
                this.IsCtrl = false;
                this.IsAlt = false;

                if (plukey == null)
                {
                    return false;
                }
                try
                {
                    switch (plukey.ControlType)
                    {
                        case E_ControlType.功能过账:
                            // A parameter typed before the hotkey overrides the configured one. An
                            // empty parameter falls back to plukey.CommandParam.
                            if (commandParam == "")
                            {
                                commandParam = plukey.CommandParam;
                            }
                            this.IPOSMainBiz.IPOSFunctionBiz.Action(plukey.CommandCode, commandParam, commandParam);

                            return true;
                        case E_ControlType.查询条码:
                            // The command code is used as the item code to search; no quantity or
                            // extra data is passed.
                            this.IPOSMainBiz.IPOSItemBiz.SearchCode(plukey.CommandCode, 0, null);

                            return true;
                        // Any other control type returns false, so callers treat the input as
                        // ordinary text.
                        default:
                            return false;
                    }
                }
                catch
                {
                    // An exception thrown by the triggered action is not passed up; the key still
                    // counts as handled. As a result, EditValueChanged clears the box after an
                    // action that failed.
                    return true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// InputKey按下Enter键处理过程
        /// </summary>
        protected virtual void EnterKeyProcess()
        {
            try
            {
                // The input is captured into a local before ClearInputBox runs, so every check
                // below works on the original text.
                string value = this.InputString;

                if (value == string.Empty)
                {
                    return;
                }

                this.ClearInputBox();

                // Order matters: the first recogniser that returns true consumes the input, and
                // later ones never see it.
                if (this.CheckMSRInput(value))
                {
                    return;
                }

                // A numeric value that passes the digit-length check is sent as amount function
                // 100392 and never reaches the member card, gift card, coupon or scale barcode
                // checks.
                if (ConvertUtil.Instance.IsNumeric(value) && LoginSystem.Instance.CheckDigitLength(value, 0))
                {
                    this.IPOSMainBiz.IPOSFunctionBiz.Action("100392", string.Empty, ConvertUtil.Instance.ToDecimal(value));
                    return;
                }

                if (this.CheckMemberCard(value))
                {
                    return;
                }

                if (this.CheckGiftCard(value))
                {
                    return;
                }

                if (this.CheckCoupon(value))
                {
                    return;
                }

                if (this.CheckScaleBarcode(value))
                {
                    return;
                }

                // A 22-character value is consumed with no further call, so it is never looked up
                // as a barcode.
                if(CheckBillNumber(value))
                {
                    return;
                }

                // Reached only when no recogniser claimed the value.
                this.IPOSMainBiz.IPOSItemBiz.SearchBarcode(value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查读卡器所读到的讯息是否符合在设定中所定义之读取规则
        /// </summary>
        protected virtual bool CheckMSRInput(string value)
        {
            try
            {
                // Without an MSR device configured, stripe detection is skipped and
                // EnterKeyProcess continues with the numeric check.
                if (m_SettingMSR == null)
                {
                    return false;
                }
                // Each device string is split on SpliterChar. Part 0 is an enable flag and parts 1
                // and 2 are marker strings, and a rule is used only when it has more than three
                // parts.
                string[] str1 = m_SettingMSR.String1.Split(LoginSystem.Instance.SpliterChar);
                string[] str2 = m_SettingMSR.String2.Split(LoginSystem.Instance.SpliterChar);
                string[] str3 = m_SettingMSR.String3.Split(LoginSystem.Instance.SpliterChar);

                // First pass: input counts as stripe data when any enabled rule has a non-empty
                // marker that occurs in it.
                var isfind = false;

                if (str1 != null && str1.Length > 3 && ConvertUtil.Instance.ToBoolean(str1[0]))
                {
                    if (str1[1] != string.Empty && value.Contains(str1[1]))
                    {
                        isfind = true;
                    }
                    if (str1[2] != string.Empty && value.Contains(str1[2]))
                    {
                        isfind = true;
                    }
                }
                if (str2 != null && str2.Length > 3 && ConvertUtil.Instance.ToBoolean(str2[0]))
                {
                    if (str2[1] != string.Empty && value.Contains(str2[1]))
                    {
                        isfind = true;
                    }
                    if (str2[2] != string.Empty && value.Contains(str2[2]))
                    {
                        isfind = true;
                    }
                }
                if (str3 != null && str3.Length > 3 && ConvertUtil.Instance.ToBoolean(str3[0]))
                {
                    if (str3[1] != string.Empty && value.Contains(str3[1]))
                    {
                        isfind = true;
                    }
                    if (str3[2] != string.Empty && value.Contains(str3[2]))
                    {
                        isfind = true;
                    }
                }
                // Input containing no marker returns false, so EnterKeyProcess tries the other
                // recognisers on the unchanged value.
                if (!isfind)
                {
                    return false;
                }
                // Second pass: the markers of all enabled rules are removed, not only those that
                // matched. For example, with markers "[" and "]", the input "[12345]" becomes
                // "12345".
                if (str1 != null && str1.Length > 3 && ConvertUtil.Instance.ToBoolean(str1[0]))
                {
                    if (str1[1] != string.Empty)
                    {
                        value = value.Replace(str1[1], "");
                    }
                    if (str1[2] != string.Empty)
                    {
                        value = value.Replace(str1[2], "");
                    }
                }
                if (str2 != null && str2.Length > 3 && ConvertUtil.Instance.ToBoolean(str2[0]))
                {
                    if (str2[1] != string.Empty)
                    {
                        value = value.Replace(str2[1], "");
                    }
                    if (str2[2] != string.Empty)
                    {
                        value = value.Replace(str2[2], "");
                    }
                }
                if (str3 != null && str3.Length > 3 && ConvertUtil.Instance.ToBoolean(str3[0]))
                {
                    if (str3[1] != string.Empty)
                    {
                        value = value.Replace(str3[1], "");
                    }
                    if (str3[2] != string.Empty)
                    {
                        value = value.Replace(str3[2], "");
                    }
                }

                // The stripped value is tried, in this order, as member card, gift card, coupon
                // and credit card.
                if (CheckMemberCard(value))
                {
                    return true;
                }

                if (CheckGiftCard(value))
                {
                    return true;
                }

                if (CheckCoupon(value))
                {
                    return true;
                }
                if (this.CheckCreditCard(value))
                {
                    return true;
                }

                // Returns true even when none of these matched, so marked stripe input is never
                // treated as an amount or barcode.
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查是否为信用卡磁条
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool CheckCreditCard(string value)
        {
            try
            {
                // Only values of at least 30 characters that contain "=" are taken as card stripe
                // data and passed whole to function 100426.
                if (value.Length < 30)
                {
                    return false;
                }

                if (!value.Contains("="))
                {
                    return false;
                }

                this.IPOSMainBiz.IPOSFunctionBiz.Action("100426", value, "");

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查是否为赠送券
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool CheckGiftCard(string value)
        {
            try
            {
                // Values shorter than 2 characters are rejected before the setting is read.
                if (value.Length < 2)
                {
                    return false;
                }
                // Setting A0196 Field2 is split on SpliterChar: part 0 enables gift cards and part
                // 1 is the number prefix.
                string[] ps = ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0196").Field2).Split(LoginSystem.Instance.SpliterChar);
                if (ps.Length < 2)
                {
                    return false;
                }
                if (!ConvertUtil.Instance.ToBoolean(ps[0]))
                {
                    return false;
                }
                if (ps[1].Trim() == string.Empty)
                {
                    return false;
                }
                // The prefix test uses the untrimmed prefix, while the length test below uses the
                // trimmed one.
                if (!value.StartsWith(ps[1]))
                {
                    return false;
                }
                // The number must be longer than the prefix. For example, with prefix "GC", "GC1"
                // passes and "GC" is rejected.
                if (ps[1].Trim().Length >= value.Length)
                {
                    return false;
                }

                // A card already in the document, or one found among issued vouchers, is handled
                // there; otherwise it goes to function 100428.
                if (this.CheckIssuingGiftCard(value))
                {
                    return true;
                }

                this.IPOSMainBiz.IPOSFunctionBiz.Action("100428", value, "");

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查券
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool CheckCoupon(string value)
        {
            try
            {
                if (value.Length < 2)
                {
                    return false;
                }
                // Same layout as the gift card setting, but read from A0196 Field3: part 0 is the
                // enable flag and part 1 the prefix.
                string[] ps = ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0196").Field3).Split(LoginSystem.Instance.SpliterChar);
                if (ps.Length < 2)
                {
                    return false;
                }
                if (!ConvertUtil.Instance.ToBoolean(ps[0]))
                {
                    return false;
                }
                if (ps[1].Trim() == string.Empty)
                {
                    return false;
                }
                if (!value.StartsWith(ps[1]))
                {
                    return false;
                }
                if (ps[1].Trim().Length >= value.Length)
                {
                    return false;
                }

                // Unlike the gift card path, only the code is passed to function 100571.
                IPOSMainBiz.IPOSFunctionBiz.Action("100571", value);

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查是否为会员卡
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool CheckMemberCard(string value)
        {
            try
            {
                if (value.Length < 2)
                {
                    return false;
                }

                // A0145 Field1 gives the card prefix and A0135 Field1 the required length. A
                // length of 0 or less disables the length check.
                var cardHead = ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD("A0145").Field1);
                var cardLen = ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0135").Field1);

                // An empty prefix disables member card recognition entirely. For example, with
                // prefix "88" and length 10, "8812345678" matches.
                if (cardHead == "" || !value.StartsWith(cardHead))
                {
                    return false;
                }
                if(cardLen > 0 && value.Length != cardLen)
                {
                    return false;
                }

                // The full card number is passed as the search value together with the fixed
                // arguments "M", "E" and true.
                IPOSMainBiz.IPOSCustomerBiz.SearchCustomer(value, "", "", "M", "E", true);

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查是否为任意单号
        /// </summary>
        /// <param name="billnumber"></param>
        /// <returns></returns>
        protected virtual bool CheckBillNumber(string billnumber)        
        {
            try
            {
                // Recognition is by length alone: any 22-character value is claimed, and no action
                // is started here.
                if (billnumber.Length != 22)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查散称码
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        protected virtual bool CheckScaleBarcode(string inputString)
        {
            try
            {
                // The code must be prefix, item code, weight and amount digits plus one more
                // character that is not read. For example, lengths 2, 5, 5 and 0 require 13
                // characters.
                if (inputString.Length != LoginSystem.Instance.CodeGuNo + LoginSystem.Instance.ItemCodeNo + LoginSystem.Instance.WeightNo + LoginSystem.Instance.AmtNo + 1)
                {
                    return false;
                }

                string substrCodeGu = inputString.Substring(0, LoginSystem.Instance.CodeGuNo);
                // The prefix must equal one of the three configured values.
                if (substrCodeGu != LoginSystem.Instance.CodeVal1 && substrCodeGu != LoginSystem.Instance.CodeVal2 && substrCodeGu != LoginSystem.Instance.CodeVal3)
                {
                    return false;
                }

                // The item code follows the prefix and has ItemCodeNo characters.
                string substrItemCode = inputString.Substring(LoginSystem.Instance.CodeGuNo, LoginSystem.Instance.ItemCodeNo);
                //查找散称物品
                Item item = IPOSMainBiz.IPOSMainFormBiz.SearchScaleItem(substrItemCode);
                if (item == null)
                {
                    return false;
                }
                // The line is built for the current document's customer, so customer-specific
                // pricing applies; a null line means the item cannot be sold.
                string customer = IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE;
                POSD posd = IPOSMainBiz.DLPOSMain.CreatePOSDByItemCode(item.Item_CODE, customer, null);
                if (posd == null)
                {
                    return false;
                }
                //获取会员对应的价格体系的物品售价
                IPOSMainBiz.DLPOSMain.GetItemOutPrice(item, customer);
                // Called before item.OutPrice is read in the quantity and tax steps below.
                double quantity = 0;
                double SalesFullPrice = 0;
                string NewSalesFullPrice = "0";
                //若金额位数为0,则为定量
                if (LoginSystem.Instance.AmtNo == 0)
                {
                    SalesFullPrice = ConvertUtil.Instance.ToDouble(posd.DefaultPrice); //取默认价格
                }
                //否则从条码中取出金额
                else
                {
                    SalesFullPrice = ConvertUtil.Instance.ToDouble(inputString.Substring(LoginSystem.Instance.CodeGuNo + LoginSystem.Instance.ItemCodeNo + LoginSystem.Instance.WeightNo, LoginSystem.Instance.AmtNo)) / Math.Pow(10, LoginSystem.Instance.AmountPointCount);
                }

                //若重量位数为0
                if (LoginSystem.Instance.WeightNo == 0)
                {
                    quantity = SalesFullPrice / ConvertUtil.Instance.ToDouble(item.OutPrice);
                }
                else
                {
                    //否则从条码中取出重量
                    quantity = ConvertUtil.Instance.ToDouble(inputString.Substring(LoginSystem.Instance.CodeGuNo + LoginSystem.Instance.ItemCodeNo, LoginSystem.Instance.WeightNo)) / Math.Pow(10, LoginSystem.Instance.QuantityPointCount);
                }

                //价格不含税时加税
                if (LoginSystem.Instance.AmtNo != 0 && posd.TaxAdd == "0")
                {
                    decimal tax = 0;
                    decimal notax = 0;
                    StoreTax.Instance.GetTax(ConvertUtil.Instance.ToDecimal(quantity), ConvertUtil.Instance.ToDecimal(item.OutPrice), ConvertUtil.Instance.ToString(item.OutRateBracket), string.Empty, ref tax, ref notax, "1");
                    SalesFullPrice = SalesFullPrice + ConvertUtil.Instance.ToDouble(tax);
                }
                // Without weight digits the amount is already the line total and is only rounded.
                // With weight digits the value is multiplied by quantity first, so 4.00 × 1.5
                // gives 6.00 before rounding.
                if (LoginSystem.Instance.WeightNo == 0)
                {
                    NewSalesFullPrice = ConvertUtil.Instance.RoundAmount(SalesFullPrice, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);//按算法修改明细实付额
                }
                else
                {
                    NewSalesFullPrice = ConvertUtil.Instance.RoundAmount(SalesFullPrice * quantity, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);//按算法修改明细实付额

                    // For Polish language settings the rounded total is rounded again by CJ_Round,
                    // with A0143 Field3 as the mode and Field4 as the step setting.
                    if (LoginLanguage.Instance.UseLanguageEnum == E_Language.Poland)
                    {
                        //波兰舍去精度
                        NewSalesFullPrice = ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToDecimal(CJ_Round(ConvertUtil.Instance.ToDouble(NewSalesFullPrice), ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0143").Field3), ConvertUtil.Instance.ToInt32(VarObject.g_BasInfo.GetBASD("A0143").Field4))));
                    }
                }

                // Quantity and total are written as strings before the line is added.
                posd.Quantity = quantity.ToString();
                posd.SalesFullPrice = NewSalesFullPrice;
                IPOSMainBiz.IPOSItemBiz.AddPOSD(posd, false);
                // The customer display is updated only when a line is selected after the add, and
                // shows that line's price and the document total.
                if (this.IPOSMainBiz.IPOSItemBiz.SelectPOSD != null)
                {
                    LoginDevice.Instance.LineDisplayAddItem(ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSItemBiz.SelectPOSD.SalesPrice), ConvertUtil.Instance.ToDecimal(this.IPOSMainBiz.IPOSMainHBiz.POSH.Total));
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 把OutPrice舍去处理
        /// </summary>
        /// <param name="OutPrice"></param>
        /// <param name="outpricefinaldigitprocess"></param>
        /// <param name="outpricefinaldigitsetting"></param>
        /// <returns></returns>
        private double CJ_Round(double OutPrice, int outpricefinaldigitprocess, int outpricefinaldigitsetting)
        {
            try
            {
                // Setting 0 returns the value unchanged. Settings 1 to 7 choose steps of 0.01,
                // 0.1, 10, 100, 1000, 10000 and 100000.
                double Changed_Number = 0;

                switch (outpricefinaldigitsetting)
                {
                    case 0:
                        return OutPrice;
                    case 1:
                        Changed_Number = Math.Pow(10, -2);
                        break;
                    case 2:
                        Changed_Number = Math.Pow(10, -1);
                        break;
                    case 3:
                        Changed_Number = Math.Pow(10, 1);
                        break;
                    case 4:
                        Changed_Number = Math.Pow(10, 2);
                        break;
                    case 5:
                        Changed_Number = Math.Pow(10, 3);
                        break;
                    case 6:
                        Changed_Number = Math.Pow(10, 4);
                        break;
                    case 7:
                        Changed_Number = Math.Pow(10, 5);
                        break;
                }
                // Mode 0 floors, mode 1 rounds half away from zero and mode 2 ceils to a multiple
                // of the step. For example, 12.34 with mode 0 and setting 2 gives 12.3.
                switch (outpricefinaldigitprocess)
                {
                    case 0:
                        if (outpricefinaldigitsetting == 0)
                        {
                            Changed_Number = OutPrice;
                        }
                        else
                        {
                            Changed_Number = Math.Floor(OutPrice / Changed_Number) * Changed_Number;
                        }
                        break;
                    case 1:
                        if (outpricefinaldigitsetting == 0)
                        {
                            Changed_Number = OutPrice;
                        }
                        else
                        {
                            Changed_Number = Math.Round(OutPrice / Changed_Number, MidpointRounding.AwayFromZero) * Changed_Number;
                        }
                        break;
                    case 2:
                        if (outpricefinaldigitsetting == 0)
                        {
                            Changed_Number = OutPrice;
                        }
                        else
                        {
                            Changed_Number = Math.Ceiling(OutPrice / Changed_Number) * Changed_Number;
                        }
                        break;
                    default:
                        break;
                }

                return Changed_Number;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 检查输入框的热键
        /// </summary>
        /// <param name="keyvalue"></param>
        /// <param name="key"></param>
        private bool CheckPLUKey(int keyvalue, string key)
        {
            try
            {
                // Key values 17 and 18 only set the modifier flags and return true, so a lone Ctrl
                // or Alt is consumed without further processing.
                if (keyvalue == 17)
                {
                    //ctrl
                    this.IsCtrl = true;
                }
                else if (keyvalue == 18)
                {
                    //alt
                    this.IsAlt = true;
                }
                else if (POSShortCut.CheckingPLUKey(keyvalue))
                {
                    // A letter pressed without a modifier returns false so that it is typed
                    // normally. Other accepted keys are passed to PLUProcess by KeyCode name.
                    if (!IsCtrl && !IsAlt && POSShortCut.CheckingAlphabet(keyvalue))
                    {
                        //不允许输入字母
                        return false;
                    }
                    else
                    {
                        this.PLUProcess(key, false);
                    }
                }
                else
                {
                    // Returning true here consumes the key even when no hotkey matched it; only
                    // keys the shortcut check rejects return false.
                    return false;
                }

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查是否为已发行的礼券
        /// </summary>
        /// <param name="giftno"></param>
        /// <returns></returns>
        private bool CheckIssuingGiftCard(string giftno)
        {
            try
            {
                // An empty number returns false before any lookup.
                if (giftno == "")
                {
                    return false;
                }
                // A card already entered on this document counts as handled, so it is not added
                // twice.
                if (this.IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Exists(V => V.Voucher_CODE == giftno))
                {
                    return true;
                }
                DLVoucher dl = new DLVoucher();
                // Only the first result is used. Its issue amount, card type and expiry date are
                // passed to MakeVoucher.
                List<Voucher> vouList = dl.GetDataAll(giftno, "G", "3");
                if (vouList.Count == 0)
                {
                    return false;
                }
                Voucher vou = vouList[0];

                new BLPOSPaymentInfo(this.IPOSMainBiz).MakeVoucher(giftno, vou.IssueAmount, vou.GiftCardType, "0", vou.ExpiryDate, "");

                return true;
            }
            catch
            {
                throw;
            }
        }
        #endregion 子程序

        #region 事件
        /// <summary>
        /// POSMainH有新单生成，清空输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void IPOSMainH_OnChangePOSH(object sender, EventArgs e)
        {
            try
            {
                // Runs in an event handler, so errors are shown with NotifyErrorStatus instead of
                // being thrown.
                this.ClearInputBox();
            }
            catch (Exception error)
            {
                UMessageBox.NotifyErrorStatus(error);
            }
        }

        /// <summary>
        /// 输入框keypress事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void InputBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 输入框发生改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void InputBox_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinds the shared box on every change, so the recognisers read whichever box
                // raised the event.
                this.m_TextEdit = (sender as TextEdit);
                if (this.m_TextEdit == null)
                {
                    return;
                }
                //当输入内容为空格时什么也不做
                if (this.m_TextEdit.Text.Trim().Length == 0)
                {
                    return;
                }
                //不是热键，则什么也不做
                if (!PLUProcess(InputString, true))
                {
                    return;
                }

                // 热键处理后清空输入框
                this.m_TextEdit.Text = string.Empty;
            }
            catch (Exception error)
            {
                UMessageBox.NotifyErrorStatus(error);
            }
            finally
            {
                // Subscribers are notified in every case, including after an error or an early
                // return.
                if (EditValueChanged != null)
                {
                    EditValueChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// 输入框Keydown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void InputBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.m_TextEdit = (sender as TextEdit);
                if (this.m_TextEdit == null || this.CanEvent == false)
                {
                    return;
                }

                // Guard set before any work; the finally block restores it on every exit path.
                this.CanEvent = false;

                // Escape empties the box and skips every other check.
                if (e.KeyCode == Keys.Escape)
                {
                    //输入框中为空
                    this.m_TextEdit.Text = ("");

                    return;
                }

                // Keys claimed by the user language definition end processing here.
                if (LoginEmployee.Instance.CheckUserLanguageDefine(e))
                {
                    return;
                }

                // Modifier and hotkey presses end processing before the Enter handling.
                if (this.CheckPLUKey(e.KeyValue, e.KeyCode.ToString()))
                {
                    return;
                }

                //当输入内容为空格时什么也不做
                if (this.m_TextEdit.Text.Trim().Length == 0)
                {
                    return;
                }
                // Only Return starts input processing; all other keys are left to the text box.
                if (e.KeyCode != Keys.Return)
                {
                    //非回车退出
                    return;
                }

                //回车处理输入内容
                EnterKeyProcess();

                // A second clear after processing that uses the trimmed length; 22-character bill
                // numbers stay in the box.
                if (this.m_TextEdit.Text.Trim().Length != 22)
                {
                    this.m_TextEdit.Text = string.Empty;
                }
                return;
            }
            catch (Exception error)
            {
                UMessageBox.NotifyErrorStatus(error);
            }
            finally
            {
                // Restored even after errors or early returns, so the next KeyDown is not blocked.
                this.CanEvent = true;
            }
        }
        #endregion 事件
    }
}
