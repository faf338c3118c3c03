/*
 * Works with the current sale's payment lines (POSH.POSACList), reached through IPOSMainBiz.
 * GetIPOSPayment maps a button function code or payment-type code to an IPOSPayment handler.
 * AddOnePOSAC adds or replaces lines by payment type and currency, and the tender and availability
 * methods sum those lines against back-office customer totals. The completion and paying checks
 * compare totals by POS mode and sign, and the static limit checks read "PF" rows from
 * VarObject.g_BasInfo. The voucher methods get a code from a back-office procedure and add a
 * voucher entry plus a matching item line to the sale. With the parameterless constructor
 * IPOSMainBiz is null, so IsMember, AddOnePOSAC, GetAvailableAmountWithoutPaying, GetTenderAmount
 * and MakeVoucher fall back to false, zero or doing nothing.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSPaymentInfo
    {
        public BLPOSPaymentInfo() { }
        public BLPOSPaymentInfo(IPOSMainBiz iposmainbiz)
        {
            IPOSMainBiz = iposmainbiz;
        }

        #region Properties

        private IPOSMainBiz IPOSMainBiz { get; set; }

        /// <summary>
        /// False for the general member code and for any customer code starting with "*", such as
        /// "*0001".
        /// </summary>
        public bool IsMember
        {
            get
            {
                if (IPOSMainBiz == null) { return false; }
                if (ConvertUtil.Instance.ToString(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Customer_CODE).Equals(LoginSystem.Instance.GeneralMemberCode)) { return false; }
                if (ConvertUtil.Instance.ToString(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Customer_CODE).StartsWith("*")) { return false; }

                return true;
            }
        }

        #endregion

        #region Methods

        #region 결제 Interface 구현 메소드

        /// <summary>
        /// The button's ButtonValue is the key; the button itself reaches only the cash handler.
        /// </summary>
        public IPOSPayment GetPaymentObject(POSButton posbutton)
        {
            try
            {
                return GetIPOSPayment(posbutton.ButtonValue, posbutton);
            }
            catch { throw; }
        }

        public IPOSPayment GetPaymentObject(string paymenttype)
        {
            try
            {
                return GetIPOSPayment(paymenttype, null);
            }
            catch { throw; }
        }

        /// <summary>
        /// Most branches accept either a numeric button function code or the matching
        /// POSAC.UnitCodePaymentType value; multi-tender matches only "100427". Any other key
        /// throws, and a null key fails on Equals.
        /// </summary>
        private IPOSPayment GetIPOSPayment(string keyvalue, POSButton posbutton)
        {
            try
            {
                if (keyvalue.Equals("100423") || keyvalue.Equals(POSAC.UnitCodePaymentType.Cash.Value))
                {
                    return new BLPOSPaymentCash(IPOSMainBiz, posbutton);
                }
                else if (keyvalue.Equals("100426") || keyvalue.Equals(POSAC.UnitCodePaymentType.CreditCard.Value))
                {
                    return new BLPOSPaymentCreditCard(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100427"))
                {
                    return new BLPOSPaymentMultiTender(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100424") || keyvalue.Equals(POSAC.UnitCodePaymentType.Check.Value))
                {
                    return new BLPOSPaymentCheck(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100425") || keyvalue.Equals(POSAC.UnitCodePaymentType.DebitCard.Value))
                {
                    return new BLPOSPaymentDebit(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100428") || keyvalue.Equals(POSAC.UnitCodePaymentType.GiftCard.Value))
                {
                    // The access layer is switched to the POS state before the voucher,
                    // store-credit, point and credit handlers are created.
                    LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.POS);

                    return new BLPOSPaymentVoucher(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100429") || keyvalue.Equals(POSAC.UnitCodePaymentType.StoreCredit.Value))
                {
                    LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.POS);

                    return new BLPOSPaymentStoreCredit(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100430") || keyvalue.Equals(POSAC.UnitCodePaymentType.Point.Value))
                {
                    LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.POS);

                    return new BLPOSPaymentPoint(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100431") || keyvalue.Equals(POSAC.UnitCodePaymentType.Credit.Value))
                {
                    LoginPOS.Instance.GetAccessLayer(LoginPOS.E_AccessLayerState.POS);

                    return new BLPOSPaymentCredit(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100480") || keyvalue.Equals(POSAC.UnitCodePaymentType.BankTransfer.Value))
                {
                    return new BLPOSPaymentBankTransfer(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100521") || keyvalue.Equals(POSAC.UnitCodePaymentType.Extra.Value))
                {
                    return new BLPOSPaymentExtra(IPOSMainBiz);
                }
                else if (keyvalue.Equals("100520") || keyvalue.Equals(POSAC.UnitCodePaymentType.InputCreditCard.Value))
                {
                    return new BLPOSPaymentInputCreditCard(IPOSMainBiz);
                }
                throw new JalvaNiaException(String.Format("BLPOSPayment Function Code {0}의 Action 구현이 안되어 있습니다.", keyvalue));
            }
            catch { throw; }
        }

        #endregion

        #region BLPOSAC를 활용하여 POSAC에 항목을 추가하는 메소드

        public void AddOnePOSAC(POSAC posac, IPOSPayment pospayment)
        {
            try
            {
                // For the default currency, CurrencyAmount is the same as PayAmount and the rate
                // is the default rate.
                posac.CurrencyAmount = posac.PayAmount;
                posac.ApplyCurrencyRate = ConvertUtil.Instance.ToString(LoginSystem.Instance.DefaultCurrencyRate);

                AddOnePOSAC(posac, pospayment, LoginSystem.Instance.DefaultCurrencyBAS);
            }
            catch { throw; }
        }

        /// <summary>
        /// A sale holds at most one line per payment type and currency. An existing match is
        /// cancelled through pospayment, except on a "PD102" X00 device, and then replaced.
        /// </summary>
        public void AddOnePOSAC(POSAC posac, IPOSPayment pospayment, string currencybas)
        {
            try
            {
                if (IPOSMainBiz == null) { return; }

                //POSAC에 동일한 화폐 + 동일한 지불유형의 항목이 있다면 Update를 한다.
                POSAC posac1 = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Find(delegate(POSAC P)
                {
                    return P.PaymentType.Equals(posac.PaymentType) && P.CurrencyBAS.Equals(currencybas);
                });
                if (posac1 != null)
                {
                    DLPOSDevice device_data = new DLPOSDevice();
                    POSDevice m_posdevice = device_data.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "X00") as POSDevice;
                    device_data.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00");

                    if (m_posdevice.ModelCode != "PD102")
                    {
                        pospayment.Cancel(posac1);
                    }
                    IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Remove(posac1);
                }
                posac.ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(posac.PaymentType);
                posac.CurrencyBAS = currencybas;
                posac.RowState = E_RowState.Inserted;
                // SNO is count + 1 for a new line; a replaced line's SNO is reused by the new line.
                posac.SNO = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Count + 1;
                // Example: with three lines, replacing the one with SNO 2 leaves Count 2, so SNO
                // is first set to 3 and then back to 2. The new line is still appended at the end
                // of the list.
                if (posac1 != null) { posac.SNO = posac1.SNO; }
                IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.Add(posac);
            }
            catch { throw; }
        }

        #endregion

        #region Checking Method

        public void CheckingMember()
        {
            try
            {
                // Throws message 5539 for non-members, which follows the IsMember rules.
                if (!IsMember) { throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5539")); }
            }
            catch { throw; }
        }

        /// <summary>
        /// The back-office balance minus this sale's PayAmounts of the same type, never below zero.
        /// Example: 10,000 points available and 3,000 already tendered gives 7,000; 12,000 tendered
        /// gives 0.
        /// </summary>
        public decimal GetAvailableAmountWithoutPaying(string paymenttype)
        {
            try
            {
                if (IPOSMainBiz == null || paymenttype == null) { return decimal.Zero; }

                decimal usedAmount = 0;

                IPOSMainBiz.IPOSMainHBiz.POSH.POSACList.ForEach(delegate(POSAC P)
                {
                    if (P.PaymentType.Equals(paymenttype))
                    {
                        usedAmount += ConvertUtil.Instance.ToDecimal(P.PayAmount);
                    }
                });

                decimal remainAmount = GetAvailableAmountFromBackOffice(paymenttype) - usedAmount;
                return (remainAmount < 0 ? 0 : remainAmount);
            }
            catch { throw; }
        }

        /// <summary>
        /// Point maps to RemainPoint, StoreCredit to RemainStoreCredit, and Credit to the policy
        /// CreditLimit minus CreditAmount (500,000 − 120,000 = 380,000). Other types, a missing
        /// record or any exception give 0.
        /// </summary>
        public decimal GetAvailableAmountFromBackOffice(string paymenttype)
        {
            try
            {
                LoginPOS.Instance.RunBackofficeFunction();
                DLCustomerSaleTotal dlCsTotal = new DLCustomerSaleTotal(VarDataLayer.AccessBackoffice);
                ISVOB isvob = dlCsTotal.GetData(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Customer_CODE);
                CustomerSaleTotal customersaletotal = isvob as CustomerSaleTotal;

                if (customersaletotal == null) { return decimal.Zero; }
                if (paymenttype.Equals(POSAC.UnitCodePaymentType.Point.Value)) { return ConvertUtil.Instance.ToDecimal(customersaletotal.RemainPoint); }
                if (paymenttype.Equals(POSAC.UnitCodePaymentType.StoreCredit.Value)) { return ConvertUtil.Instance.ToDecimal(customersaletotal.RemainStoreCredit); }
                if (paymenttype.Equals(POSAC.UnitCodePaymentType.Credit.Value)) { return ConvertUtil.Instance.ToDecimal(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.CustomerPolicy.CreditLimit) - ConvertUtil.Instance.ToDecimal(customersaletotal.CreditAmount); }
                return decimal.Zero;
            }
            catch { return decimal.Zero; }
        }

        /// <summary>
        /// Any exception, including a missing customer total, returns 0.
        /// </summary>
        public decimal GetCreditAmountFromBackOffice()
        {
            try
            {
                LoginPOS.Instance.RunBackofficeFunction();
                DLCustomerSaleTotal dlCsTotal = new DLCustomerSaleTotal(VarDataLayer.AccessBackoffice);
                CustomerSaleTotal customersaletotal = dlCsTotal.GetData(IPOSMainBiz.IPOSMainHBiz.POSH.Customer.Customer_CODE) as CustomerSaleTotal;

                return ConvertUtil.Instance.ToDecimal(customersaletotal.CreditAmount);
            }
            catch { return decimal.Zero; }
        }

        /// <summary>
        /// Returns the button's extended value when set; otherwise the input box text when it parses as a number.
        /// </summary>
        public string GetInputAmount(POSButton posbutton)
        {
            try
            {
                string inputamount = posbutton.ButtonValueExtend;
                if (inputamount == null || inputamount == "")
                {
                    decimal min;

                    // Input that is not numeric, such as "abc", is ignored, so the empty or null
                    // extended value is returned.
                    if (decimal.TryParse(IPOSMainBiz.IPOSInputBoxBiz.InputString.Trim(), out min))
                    {
                        inputamount = IPOSMainBiz.IPOSInputBoxBiz.InputString.Trim();
                    }
                }
                return inputamount;
            }
            catch { throw; }
        }

        public decimal GetTenderAmount(string paymenttype)
        {
            try
            {
                return GetTenderAmount(paymenttype, "");
            }
            catch { throw; }
        }

        /// <summary>
        /// "" as paymenttype means every type and "" as currencybas means every currency.
        /// PayAmounts are added as stored, with no rate conversion.
        /// </summary>
        public decimal GetTenderAmount(string paymenttype, string currencybas)
        {
            try
            {
                if (IPOSMainBiz == null) { return decimal.Zero; }
                decimal tenderAmount = 0;

                List<POSAC> posaclist1 = null;
                List<POSAC> posaclist = IPOSMainBiz.IPOSMainHBiz.POSH.POSACList;

                if (paymenttype.Equals(""))
                {
                    posaclist1 = posaclist;
                }
                else
                {
                    posaclist1 = posaclist.FindAll(delegate(POSAC P)
                    {
                        return P.PaymentType.Equals(paymenttype);
                    });
                }

                if (currencybas != "")
                {
                    posaclist1 = posaclist1.FindAll(delegate(POSAC P)
                    {
                        return P.CurrencyBAS == currencybas;
                    });
                }
                if (posaclist1 == null) { return decimal.Zero; }
                posaclist1.ForEach(delegate(POSAC POSAC)
                {
                    tenderAmount += ConvertUtil.Instance.ToDecimal(POSAC.PayAmount);
                });
                return tenderAmount;
            }
            catch { throw; }
        }

        public void CheckUseablePaymentType(string buttonfunctioncode)
        {
            try
            {
                // Multi-tender is always allowed. Other codes need a "PF" row whose Field6 equals
                // the code, that is not hidden ("1"), and whose Field7 is at least 1; otherwise
                // message 5761 is thrown.
                if (buttonfunctioncode.Equals("100427")) { return; }
                BASD basd = VarObject.g_BasInfo.GetBASDList("PF").Find(delegate(BASD P)
                {
                    return P.Field6 == buttonfunctioncode;
                });
                if (basd == null || basd.HIDE == "1" || ConvertUtil.Instance.ToDecimal(basd.Field7) < 1)
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5761"));
                }
            }
            catch { throw; }
        }

        public static void CheckLimitPayingAmount(string paymenttype, decimal amount)
        {
            try
            {
                BASD basd = VarObject.g_BasInfo.GetBASDList("PF").Find(delegate(BASD P)
                {
                    return P.BAS_CODE == paymenttype;
                });
                if (basd == null) { return; }
                // The amount must be strictly below Field1: a Field1 of 1,000,000 rejects
                // 1,000,000 itself. Without a matching "PF" row no limit applies.
                if (ConvertUtil.Instance.ToDecimal(basd.Field1) <= amount) { throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5762")); }
            }
            catch { throw; }
        }

        /// <summary>
        /// Only WorkOrder (A0154) and Rental (A0156) are checked, and Field2 "0" turns the check
        /// off. A nonzero minpercent overrides Field1. Example: total 200,000 at 30% needs a
        /// deposit of at least 60,000.
        /// </summary>
        public static bool CheckOrderMiniumAmount(LoginPOS.E_POSMode posmode, string total, string deposit, decimal minpercent)
        {
            try
            {
                string posfunctioncode = "";
                if (posmode == LoginPOS.E_POSMode.WorkOrder) { posfunctioncode = "A0154"; }
                else if (posmode == LoginPOS.E_POSMode.Rental) { posfunctioncode = "A0156"; }
                else { return true; }

                if (ConvertUtil.Instance.ToString(VarObject.g_BasInfo.GetBASD(posfunctioncode).Field2).Equals("0")) { return true; }
                decimal orderpercent = (minpercent == decimal.Zero ? ConvertUtil.Instance.ToDecimal(VarObject.g_BasInfo.GetBASD(posfunctioncode).Field1) : minpercent);
                if (orderpercent <= decimal.Zero) { return true; }
                if (ConvertUtil.Instance.ToDecimal(total) * (orderpercent / 100) <= ConvertUtil.Instance.ToDecimal(deposit)) { return true; }
                return false;
            }
            catch { throw; }
        }

        public bool CheckCompletedPayment(LoginPOS.E_POSMode posmode, decimal totalamount, decimal tenderedamount)
        {
            try
            {
                //결제완료 안된 문서 Checking
                //WorkOrder / Rental의 경우는 Deposit + TenderAmount > 0 인지 검사
                //Sale의 경우는 Deposit이 존재하며 Total이 -(중지금액)이면 결잔이 오히려 bligation으로 +될수 있으므로 Continue
                if (posmode == LoginPOS.E_POSMode.WorkOrder || posmode == LoginPOS.E_POSMode.Rental)
                {
                    // The existing deposit plus this tender is rounded, then checked against the
                    // order minimum using the header's percent.
                    string deposit = ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(IPOSMainBiz.IPOSMainHBiz.POSH.Deposit) + tenderedamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    return CheckOrderMiniumAmount(posmode, IPOSMainBiz.IPOSMainHBiz.POSH.Total, deposit, IPOSMainBiz.IPOSMainHBiz.POSH.OrderMiniumPercnet);
                }
                else
                {
                    // Zero total is complete; a negative total with a deposit already taken is
                    // complete; a positive total needs tendered ≥ total; a negative total needs an
                    // exact match (−5,000 passes with −5,000 but fails with −4,000).
                    if (totalamount == decimal.Zero) { return true; }
                    if (ConvertUtil.Instance.ToDecimal(IPOSMainBiz.IPOSMainHBiz.POSH.Deposit) > decimal.Zero && totalamount < decimal.Zero) { return true; }
                    if (totalamount > decimal.Zero && totalamount <= tenderedamount) { return true; }
                    if (totalamount < decimal.Zero && totalamount == tenderedamount) { return true; }
                }

                return false;
            }
            catch { throw; }
        }

        public static bool CheckPaying(decimal remainamount, decimal amount)
        {
            try
            {
                // A positive remainder allows amounts up to it. A negative remainder allows
                // amounts at or above it: −3,000 allows −2,000 but not −4,000. A zero remainder
                // always returns false.
                if (remainamount > decimal.Zero && remainamount >= amount) { return true; }
                if (remainamount < decimal.Zero && remainamount <= amount) { return true; }
                return false;
            }
            catch { throw; }
        }

        #endregion

        #region etc

        public static string ReplaceIDNoX(string idno, string paymenttype)
        {
            try
            {
                // IDs shorter than 8 characters are returned unchanged. For "PF102", characters
                // 8–11 are masked: "1234567890123456" becomes "12345678****3456". Other types turn
                // everything but the last four into twelve X's, whatever the length. Replace swaps
                // every occurrence of the chosen substring, and any exception returns the ID as
                // given.
                if (idno.Length < 8) { return idno; }

                if (paymenttype == "PF102")
                {
                    return idno.Replace(idno.Substring(8, 4), "****");
                }
                else
                {
                    return idno.Replace(idno.Substring(0, idno.Length - 4), "XXXXXXXXXXXX");
                }
            }
            catch { return idno; }
        }

        public string MakeTempVoucherCode()
        {
            try
            {
                string prefix = "";

                string[] splits = VarObject.g_BasInfo.GetBASD("A0196").Field2.Split(LoginSystem.Instance.SpliterChar);
                // The prefix is used only when A0196's Field2 splits into more than three parts,
                // and then only part 1 is taken.
                if (splits.Length > 3) { prefix = splits[1]; }

                //pos에서 voucher code를 생성한다.(모양만 올바르게 맞추어 임시로 생성한다.)
                //이 Voucher code는 BackOffice POSPay접수 테이블에서 사용하는 Key가 되므로 Unique해야한다.
                CommandParameter cmp = new CommandParameter("sp_PB_Voucher_GetNewVoucherCode");
                cmp.AddParameter("@POSCode", LoginPOS.Instance.POSCode);
                cmp.AddParameter("@Prefix", prefix);
                new CDataLayerBase(VarDataLayer.AccessBackoffice).GetDataSetProc(ref cmp);
                // Without a returned row no code is issued, and MakeReturnVoucher then creates
                // nothing.
                if (cmp.DataSet.Tables[0].Rows.Count < 1) { return ""; }
                return ConvertUtil.Instance.ToString(cmp.DataSet.Tables[0].Rows[0]["VoucherCODEIssue"]);
            }
            catch { throw; }
        }

        public void MakeReturnVoucher(string amount, string giftcardtype)
        {
            try
            {
                string expdate = string.Empty;
                if (VarObject.g_BasInfo.GetBASD("A0194").Field7 == "0")// 기본사용 유효기간이 0이면 사용 유효기간 없음
                {
                    expdate = "";
                }
                else
                {
                    // The expiry is today plus A0194's Field8 in days, converted to the short
                    // bill-date form.
                    expdate = BizUtil.Instance.ConvertBillDateShort(BizUtil.Instance.MakeBillDate(DateTime.Now.AddDays(ConvertUtil.Instance.ToDouble(VarObject.g_BasInfo.GetBASD("A0194").Field8))));// 저장시 하이푼만 제거하고 저장한다.
                }
                //임시 Voucher 번호를 얻는다.
                string vouchercode = MakeTempVoucherCode();
                if (vouchercode == "") { return; }//코드를 찾지 못하면 종료한다.

                //Redeemable인 경우는 "0", Rechargeable은 "1"을 사용
                string processtype = giftcardtype == Voucher.UnitCodeGiftCardType.Rechargeable.Value ? "1" : "0";

                MakeVoucher(vouchercode, amount, giftcardtype, processtype, expdate, "Return Voucher");
            }
            catch { throw; }
        }

        public void MakeVoucher(string vouchercode, string amount, string giftcardtype, string processtype, string expdate, string note)
        {
            try
            {
                if (IPOSMainBiz == null) { return; }

                // The issue and use amounts start out equal, and the type is fixed to "G".
                VoucherEntry ve = new VoucherEntry
                {
                    Customer_CODE = IPOSMainBiz.IPOSMainHBiz.POSH.Customer_CODE,
                    Voucher_CODE = vouchercode,
                    VoucherType = "G",
                    GiftCardType = giftcardtype,
                    ProcessType = processtype,
                    IssueAmount = amount,
                    UseAmount = amount,
                    ReturnCHK = "0",
                    ExpiryDate = expdate,
                    Note = note,
                };
                ve.RowState = E_RowState.Inserted;

                //MakePOSDByVoucherEntry 함수에서 VoucherEntry.SerialNo를 넣기때문에 POSD를 넣기 전에 반드시 add를 해주어야 한다.
                IPOSMainBiz.IPOSMainHBiz.POSH.VoucherEntryList.Add(ve);

                POSD posd = new DLPOSD().MakePOSDByVoucherEntry(ve);
                IPOSMainBiz.IPOSItemBiz.AddPOSD(posd, false);

                // SerialNo is replaced by the SNO of the item line that AddPOSD added.
                ve.SerialNo = ConvertUtil.Instance.ToString(posd.SNO);
            }
            catch { throw; }
        }

        public bool CheckUsingCashApproval()
        {
            try
            {
                // True only with the Korea national setting and a VAN module configured.
                return (LoginSystem.Instance.National == E_Language.Korea && LoginDevice.Instance.VANBase != null);
            }
            catch { throw; }
        }

        public static string GetAppDate(string appdate)
        {
            try
            {
                if (appdate.Length < 8)
                {
                    appdate = DateUtil.Instance.GetFormatString(DateTime.Now, DateUtil.DateTimeFormat.YYYYMMddHHMMSS, false);
                }
                // A value shorter than 8 characters is replaced by the current time. A
                // 14-character value is reformatted, and any other length keeps its first 8
                // characters.
                return (appdate.Length == 14 ? DateUtil.Instance.GetFormatString(appdate) : appdate.Substring(0, 8));
            }
            catch { throw; }
        }

        #endregion

        #endregion
    }
}
