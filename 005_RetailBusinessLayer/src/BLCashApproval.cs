/*
 * Sends cash-approval, cancel and PIN-pad number requests to the VAN module in
 * LoginDevice.Instance.VANBase, and copies approved results into a POSAC. Approval, Refund and
 * Cancel first set shared fields: the result POSAC, the approval type, the "03"/"04" code and the
 * cancel reason. They then call CashApproval, which builds the parameter list and passes it
 * through SetPOSACAfterApproval to GetHashAfterApproval. Every request clears ErrorMSG first, so
 * an empty ErrorMSG afterwards means the VAN answered Res_Code "0000". GetNumberFromPIN reads a
 * number from the PIN pad; for the "BANKPOS" VAN it reads on a background thread and polls the
 * CheckPIN flag while a wait box is shown. Each call overwrites these fields, so a result belongs
 * to the latest request on the instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Retail.Object;
using Retail.DataLayer;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 통합단말기 API를 사용하여 현금승인 처리를 하는 클래스입니다.
    /// Approval, Refund, Cancel 메소드로 승인, 환불, 승인취소등의 작업을 수행할 수 있습니다.
    /// </summary>
    public class BLCashApproval
    {
        /// <summary>
        /// Device record for code "X00"; Approval reads its ModelCode to decide whether to keep the
        /// sale header.
        /// </summary>
        private POSDevice POSDevice;
        private POSDevice POSDevice_Cat;

        /// <summary>
        /// Sale header handed in by the caller; Approval stores it only when the X00 model is
        /// "PD102", and Refund always stores it.
        /// </summary>
        private POSH m_POSH = null;
        private DLPOSDevice dlPOSDevice = new DLPOSDevice();

        public BLCashApproval()
        {
            try
            {
                // Default cancel reason; Refund replaces it, and Cancel sends whatever value was
                // set last.
                CancelReasonCode = "1";
            }
            catch { throw; }
        }

        public string ErrorMSG { get; set; }

        private Retail.Object.VANBase.E_ApprovalType ApprovalType { get; set; }
        /// <summary>
        /// "03" for a payment or "04" for a cancel; it goes out as the first request parameter and
        /// decides the result's AppType.
        /// </summary>
        private string ApprovalCode { get; set; }

        /// <summary>
        /// Approval and Refund point this at the caller's POSAC, so results are written into it in
        /// place; Cancel uses a fresh one.
        /// </summary>
        private POSAC ReturnPOSAC { get; set; }//승인결과 POSAC
        /// <summary>
        /// GetNumber sets this to true when it finishes; GetNumberFromPINByThread waits on it.
        /// </summary>
        private bool CheckPIN { get; set; }

        #region Interface
        public bool Approval(POSAC posac, string isswiped, string number, string apptype, string amount, POSH POSH)
        {
            try
            {
                ReturnPOSAC = posac;
                ApprovalType = Retail.Object.VANBase.E_ApprovalType.Payment;
                ApprovalCode = "03";

                POSDevice = dlPOSDevice.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "X00") as POSDevice;
                POSDevice_Cat = dlPOSDevice.GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;

                if (POSDevice.ModelCode == "PD102")
                {
                    m_POSH = POSH;
                }

                CashApproval(posac, isswiped, number, apptype, amount);

                // ErrorMSG was reset at the start of the request, so "" here means the VAN
                // approved it.
                if (ErrorMSG == "") { return true; }

                return false;
            }
            catch { throw; }
        }

        private string ApprovalNumber { get; set; }
        private string CancelReasonCode { get; set; }

        /// <summary>
        /// The result goes into posac, while the request is built from refundposac: its swipe
        /// method, refund ID, InMM (as the cash app type) and amount. Because the type is Cancel,
        /// its Appno, AppDate and the reason code are added too.
        /// </summary>
        public bool Refund(POSAC posac, POSAC refundposac, string reasoncode, POSH Posh)
        {
            try
            {
                m_POSH = Posh;

                ReturnPOSAC = posac;
                ApprovalType = Retail.Object.VANBase.E_ApprovalType.Cancel;
                ApprovalCode = "04";
                CancelReasonCode = reasoncode;

                CashApproval(refundposac, refundposac.CardSwipeMethod, refundposac.IDNoForRefundCashApproval, refundposac.InMM, refundposac.AppAmount);

                return CheckResult();
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns a new POSAC that stays blank when the request fails, so callers check
        /// CheckResult or ErrorMSG. Any approvaltype other than Cancel is sent with code "03".
        /// </summary>
        public POSAC Cancel(POSAC posac, Retail.Object.VANBase.E_ApprovalType approvaltype)
        {
            try
            {
                ReturnPOSAC = new POSAC();
                ApprovalType = approvaltype;
                if (ApprovalType == Retail.Object.VANBase.E_ApprovalType.Cancel)
                {
                    ApprovalCode = "04";
                }
                else
                {
                    ApprovalCode = "03";
                }
                // The minus sign is dropped and CashApproval then removes commas, so "-5,000" is
                // sent as "5000".
                CashApproval(posac, posac.CardSwipeMethod, posac.IDNo, posac.InMM, posac.AppAmount.Replace("-", ""));

                return ReturnPOSAC;
            }
            catch { throw; }
        }

        public bool CheckResult()
        {
            try
            {
                if (ErrorMSG == "") { return true; }
                return false;
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns "" without a VAN module. Otherwise it leaves ApprovalType set to GetTelNo and
        /// ErrorMSG reset; the next Approval, Refund or Cancel sets the type again.
        /// </summary>
        public string GetNumberFromPIN()
        {
            try
            {
                if (LoginDevice.Instance.VANBase == null) { return ""; }

                if (LoginDevice.Instance.VANBase.VAN.ToUpper() == "BANKPOS")
                {
                    GetNumberFromPINByThread();
                }
                else
                {
                    GetNumber();
                }
                return ApprovalNumber;
            }
            catch { throw; }
        }

        #endregion

        #region Methods

        private void GetNumberFromPINByThread()
        {
            try
            {
                CheckPIN = false;
                ApprovalNumber = "";
                new System.Threading.Thread(GetNumber) { IsBackground = true }.Start();
                // The short pause lets a fast reply set CheckPIN first, and in that case
                // ViewMessage shows no wait box.
                System.Threading.Thread.Sleep(100);

                this.ViewMessage();

                do
                {
                    // Polls every 200 ms; the loop ends only after GetNumber sets CheckPIN.
                    System.Threading.Thread.Sleep(200);
                }
                while (!CheckPIN);

                UWaitMessageBoxThread.Close(false);
            }
            catch { throw; }
        }

        private void GetNumber()
        {
            try
            {
                ApprovalType = Retail.Object.VANBase.E_ApprovalType.GetTelNo;
                // The PIN request carries a single empty parameter; on failure the hash is null
                // and the number becomes "".
                Hashtable ht = this.GetHashAfterApproval(new string[] { "" });
                ApprovalNumber = (ht == null ? "" : ConvertUtil.Instance.ToString(ht["rPin_Num"]));
                // Set after ApprovalNumber is assigned, so the polling thread reads the final
                // number.
                CheckPIN = true;
            }
            catch { throw; }
        }

        private void ViewMessage()
        {
            try
            {
                if (CheckPIN) { return; }
                UWaitMessageBoxThread.Show("PIN PAD에서 번호를 받고있습니다", false, false);
            }
            catch { throw; }
        }

        /// <summary>
        /// 캐시 승인 API입니다.
        /// </summary>
        /// <param name="posac">승인결과 POSAC</param>
        /// <param name="isswiped">데이터 정보(Key/Swipe/IC)Swipe일 경우 '4', IC일 경우 '1', Key는 사용 하지 않는 정보이므로, ''를 넘겨주어야 합니다.</param>
        /// <param name="number">전화번호</param>
        /// <param name="apptype">거래방법(1비투비2인증3일반4무서명)</param>
        /// <param name="amount">거래금액</param>
        private void CashApproval(POSAC posac, string isswiped, string number, string apptype, string amount)
        {
            try
            {
                // Order matters, because SetPOSACAfterApproval reads indexes 1–4 back. They are
                // code, swipe, number, two-digit app type, amount without commas, then "0", "0".
                // Example: apptype "3", amount "12,000" gives "03" and "12000".
                List<string> paralist = new List<string> { ApprovalCode, isswiped, number, GetCashAppType(apptype), amount.Replace(",", ""), "0", "0" };

                // A cancel adds the original approval number, the date in YYYYMMddHHMMSS form and
                // the reason code, which makes ten parameters.
                if (ApprovalType == VANBase.E_ApprovalType.Cancel)
                {
                    paralist.Add(posac.Appno);
                    paralist.Add(GetAppDate(posac.AppDate));
                    paralist.Add(CancelReasonCode);
                }
                SetPOSACAfterApproval(paralist.ToArray());
            }
            catch { throw; }
        }

        /// <summary>
        /// Sends the request to the terminal and, when it is approved, writes the approval into the
        /// result POSAC: its number, date and amount, the ID and how it was given, and the type
        /// ("1" an approval, "2" the approval of a refund). A refusal leaves its message in ErrorMSG.
        /// </summary>
        private void SetPOSACAfterApproval(string[] approvalparams)
        {
            try
            {
                Hashtable ht = this.GetHashAfterApproval(approvalparams);
                // When the request fails, ReturnPOSAC is left untouched and the reason stays in
                // ErrorMSG.
                if (ht == null) { return; }

                ReturnPOSAC.Appno = ConvertUtil.Instance.ToString(ht["rApp_Num"]);
                // The approval time comes from the local clock, not from the VAN reply.
                ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ReturnPOSAC.AppAmount = approvalparams[4];
                ReturnPOSAC.CardSwipeMethod = approvalparams[1];
                ReturnPOSAC.IDNo = approvalparams[2];
                ReturnPOSAC.InMM = approvalparams[3];
                ReturnPOSAC.AppType = (ApprovalCode == "04" ? "2" : "1");
            }
            catch { throw; }
        }

        private Hashtable GetHashAfterApproval(string[] approvalparams)
        {
            try
            {
                ErrorMSG = "";

                if (LoginDevice.Instance.VANBase == null)
                {
                    ErrorMSG = "VAN모듈이 설정되지 않았습니다.";
                    return null;
                }
                Hashtable vht = LoginDevice.Instance.VANBase.Approval(ApprovalType, approvalparams) as Hashtable;

                // Only Res_Code "0000" counts as success; the message comes from Res_Msg, or from
                // err_msg when Res_Msg is empty.
                if (vht == null || ConvertUtil.Instance.ToString(vht["Res_Code"]) != "0000")
                {
                    if (vht == null)
                    {
                        ErrorMSG = "VAN모듈에서 승인 결과를 받지 못했습니다.";
                        return null;
                    }
                    string resmsg = ConvertUtil.Instance.ToString(vht["Res_Msg"]);
                    if (resmsg == "") { resmsg = ConvertUtil.Instance.ToString(vht["err_msg"]); }

                    ErrorMSG = resmsg;

                    return null;
                }
                return vht;
            }
            catch { throw; }
        }

        private string GetAppDate(string appdate)
        {
            try
            {
                if (appdate == null || appdate == "") { return ""; }
                // The date is parsed, formatted with the YYYYMMddHHMMSS pattern, and has its
                // spaces removed.
                return DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(appdate), DateUtil.DateTimeFormat.YYYYMMddHHMMSS, false).Replace(" ", "");
            }
            catch { throw; }
        }

        private string GetCashAppType(string cashapptype)
        {
            try
            {
                // A one-character type is padded: "3" becomes "03"; longer values pass through
                // unchanged.
                if (cashapptype.Length == 1) { return String.Format("0{0}", cashapptype); }
                return cashapptype;
            }
            catch { throw; }
        }

        /// <summary>
        /// Classifies an ID after removing hyphens. "010-1234-5678" (11 characters, leading 0)
        /// gives "H"; 13 characters gives "J"; "123-45-67890" (10 characters, no leading 0) gives
        /// "P"; anything else gives "C". A 13-character ID starting with 0 falls through to "J".
        /// </summary>
        private string GetIDType(string idno)
        {
            try
            {
                idno = idno.Replace("-", "");

                if (idno == null || idno == "") { return ""; }                            // 인증안함
                else if (idno.StartsWith("0"))
                {
                    if (idno.Length == 10 || idno.Length == 11) { return "H"; }         // 핸드폰번호
                }
                if (idno.Length == 13) { return "J"; }                                  // 주민번호
                if (idno.Length == 10) { return "P"; }                                  // 사업자번호
                return "C";                                                             // 카드번호
            }
            catch { throw; }
        }
        #endregion

    }
}
