/*
 * Sends card and cash-receipt approvals and cancellations to a KOCES IC terminal through a native
 * DLL, and turns a successful reply into a POSAC record. CreditCard picks a transaction code from
 * KIND. For cancellations it first reads the original approval number from stored POSAC rows. It
 * then calls KocesICRequest, which writes its reply into the shared 431-byte Res buffer. On return
 * code 0 the buffer is decoded at fixed offsets into ReturnPOSAC; otherwise a Korean error text
 * goes into message. Res, sRes, rtn and message are instance fields, so one instance holds the
 * state of its most recent call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Retail.BusinessLayer
{
    public class KOCES_ICPOS
    {
        /// <summary>
        /// Strings are marshalled as ANSI with StdCall, and pRes is passed as a pointer to a
        /// caller-owned byte array that the DLL writes its reply into; Res supplies 431 bytes.
        /// </summary>
        [DllImport("KocesICLib.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]

        public static extern int
        KocesICRequest(
                            [MarshalAs(UnmanagedType.LPArray)]  byte[] pRes,
                            string pTrdType, // 거래구분 
                            string pAuData, // 데이터구분
                            string pMonth, // 할부개월 
                            string pTrdAmt, // 거래금액
                            string pSvcAmt, // 봉사금액
                            string pTaxAmt, // 세금금액
                            string pTaxFreeAmt, // 면세금액
                            string pAuNo, // 원승인번호 
                            string pAuDate, // 원승인일자 
                            string pKeyYn, // KEY인증여부
                            string pInsYn, // IC 금액만 있을시 2,3,4(ZEES 2,3) 무이자 분류 
                            string pCashNum, // 지불자 전화번호 
                            string pCancelReason, // 현금영수증 취소 사유
                            string pPtSvrCd, // 포인트 서버코드
                            string pPtInsYn, // 포인트 일시불 대체값 Y:일시불+포인트
                            string pPtCardCd // 포인트 카드코드
       );

        [DllImport("KocesICLib.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]

        public static extern int
        KocesCardAccept();

        [DllImport("KocesICLib.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]

        public static extern int
        KocesCardEject();

        [DllImport("KocesICLib.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern int
        KocesRequestCardState(string ResCode);

        /// <summary>
        /// Set to null at the start of every CreditCard call, and replaced by a new POSAC only when
        /// the terminal returns 0.
        /// </summary>
        public Retail.Object.POSAC ReturnPOSAC
        {
            get;
            set;
        }

        int rtn;
        string message = "";
        /// <summary>
        /// KIND selects the trade code sent to the DLL: 0 sends F1, 1 sends F2, 2 sends H3 and 3
        /// sends H4. Inst is the instalment count left-padded to two digits, so "3" becomes "03".
        /// </summary>
        public void CreditCard(Retail.Object.POSH posh, int KIND, string Inst)
        {
            // Cleared first so that a previous call's result or error text does not carry into
            // this one.
            message = "";
            ReturnPOSAC = null;
            try
            {
                if (KIND == 0) // 승인(신용카드,OKcashbag)
                {
                    // An approval has no earlier transaction, so the original approval number goes
                    // as 12 spaces and the original date as 8 spaces; amount and tax are sent in
                    // their default string form.
                    rtn = KocesICRequest(Res, "F1", "KOCES POS TEST      ", Inst.PadLeft(2, '0'), posh.Amount.ToString(), "0", posh.Tax.ToString(), "0", "            ", "        ",
                        "I", " ", " ", " ", "  ", "  ", "  ");
                }
                else if (KIND == 1) // 승인취소(신용카드,OKcashbag)
                {
                    #region 승인번호 및 거래일자
                    // Defaults to ten spaces and keeps that value when no stored PF102 row is
                    // found.
                    string strAprNo = new string(' ', 10);

                    Retail.DataLayer.DLPOSAC dlPOSAC = new Retail.DataLayer.DLPOSAC();

                    // Builds a stored-procedure call for this bill's POSAC rows, filtered by
                    // store, POS, bill type, payment type PF102, a one-day HDATE range and
                    // LINK_ID, with "%" passed for two other filters.
                    var parm1r = dlPOSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    List<Retail.DataAccess.CommandParameter> lstcmdr = new List<Retail.DataAccess.CommandParameter>();
                    lstcmdr.Add(parm1r);

                    // GetDataSetProc runs the commands in the list by ref, and the filled
                    // parameter is then found again by its CommandText sp_PB_POSAC_Get.
                    new Retail.DataLayer.CDataLayerBase().GetDataSetProc(ref lstcmdr);

                    parm1r = lstcmdr.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                    // If several PF102 rows come back, the last one's Appno is kept, because each
                    // match overwrites strAprNo.
                    dlPOSAC.FillData(parm1r).ForEach(p =>
                    {
                        if (p.PaymentType == "PF102")
                        {
                            strAprNo = p.Appno;
                        }
                    });
                    #endregion
                    // A cancellation sends the stored approval number and the bill's HDATE as the
                    // original approval number and date.
                    rtn = KocesICRequest(Res, "F2", "KOCES POS TEST      ", Inst.PadLeft(2, '0'), posh.Amount.ToString(), "0", posh.Tax.ToString(), "0", strAprNo, posh.HDATE, "I", " ", "", ""
                        , "  ", "  ", "  ");
                }
                else if (KIND == 2) // 승인(현금영수증)
                {
                    rtn = KocesICRequest(Res, "H3", "KOCES POS TEST      ", Inst.PadLeft(2, '0'), posh.Amount.ToString(), "0", posh.Tax.ToString(), "0", "            ", "        ",
                        "I", "", " ", " ", "  ", "  ", "  ");
                }
                else if (KIND == 3) // 승인취소(현금영수증)
                {

                    #region 승인번호 및 거래일자
                    string strAprNo = new string(' ', 10);

                    Retail.DataLayer.DLPOSAC dlPOSAC = new Retail.DataLayer.DLPOSAC();

                    // Same lookup as the card cancel, but for rows of payment type PF100.
                    var parm1r = dlPOSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    List<Retail.DataAccess.CommandParameter> lstcmdr = new List<Retail.DataAccess.CommandParameter>();
                    lstcmdr.Add(parm1r);

                    new Retail.DataLayer.CDataLayerBase().GetDataSetProc(ref lstcmdr);

                    parm1r = lstcmdr.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                    dlPOSAC.FillData(parm1r).ForEach(p =>
                    {
                        if (p.PaymentType == "PF100")
                        {
                            strAprNo = p.Appno;
                        }
                    });
                    #endregion

                    // Sends H4 with the PF100 approval number and HDATE, which is the cash-receipt
                    // counterpart of the F2 cancel above.
                    rtn = KocesICRequest(Res, "H4", "KOCES POS TEST      ", Inst.PadLeft(2, '0'), posh.Amount.ToString(), "0", posh.Tax.ToString(), "0", strAprNo, posh.HDATE, "I", "", "", ""
                        , "  ", "  ", "  ");
                }
                // 0 means the terminal approved. Every other code only sets message and leaves
                // ReturnPOSAC empty.
                if (rtn == 0)
                {
                    // KIND 0 and 1 use the card reply layout; KIND 2 and 3 fall through to the
                    // cash-receipt layout below.
                    if (KIND <= 1)
                    {
                        // sRes is kept on the instance, but the card fields below are sliced from
                        // the Res bytes by Field.
                        sRes = System.Text.Encoding.Default.GetString(Res);

                        ReturnPOSAC = new Retail.Object.POSAC();
                        ReturnPOSAC.Amount = posh.Total;
                        ReturnPOSAC.Tax = posh.Tax;
                        // Each Field(offset, length) decodes that byte range of Res, so Field(167,
                        // 4) reads bytes 167 to 170; the same two ranges also fill IN_Name and
                        // IN_CODE.
                        ReturnPOSAC.CardName = Field(167, 4);
                        ReturnPOSAC.CardCompanyNo = Field(175, 4);
                        ReturnPOSAC.CardTransactionID = Field(344, 16).Trim();
                        ReturnPOSAC.Appno = Field(195, 10).Trim();
                        ReturnPOSAC.AppDate = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");
                        // A positive Total gives AppType 1, while zero or a negative value gives
                        // 2, so a Total of -5000 gives 2.
                        if (Convert.ToDecimal(posh.Total) > 0)
                            ReturnPOSAC.AppType = "1";
                        else
                            ReturnPOSAC.AppType = "2";
                        ReturnPOSAC.ExpDate = "****";
                        ReturnPOSAC.IN_Name = Field(167, 4);
                        ReturnPOSAC.IN_CODE = Field(175, 4);
                        // Only the first six bytes at offset 126 are kept, and ten asterisks are
                        // appended so that the stored number is masked.
                        ReturnPOSAC.IDNo = Field(126, 6) + "**********";
                        ReturnPOSAC.InMM = Inst.PadLeft(2, '0');
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                    }
                    else
                    {
                        sRes = System.Text.Encoding.Default.GetString(Res);
                        
                        ReturnPOSAC = new Retail.Object.POSAC();
                        ReturnPOSAC.Amount = posh.Total;
                        ReturnPOSAC.Tax = posh.Tax;
                        // 67 + 100 is offset 167 of the decoded string, read for 10 characters;
                        // IDNo below reads 12 characters at 20 + 24 = 44.
                        ReturnPOSAC.Appno = sRes.Substring(67 + 100, 10).Trim();
                        ReturnPOSAC.AppDate = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");
                        if (Convert.ToDecimal(posh.Total) > 0)
                            ReturnPOSAC.AppType = "1";
                        else
                            ReturnPOSAC.AppType = "2";
                        ReturnPOSAC.IDNo = sRes.Substring(20 + 24, 12).Trim();
                        // Unlike in the card branch, Inst is stored here as passed, without
                        // padding.
                        ReturnPOSAC.InMM = Inst;
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                    }
                }

                else
                {
                    // -1 is a request error, -2 a time-out, and -3 means the KocesICPos program
                    // must be started; any other non-zero code gets the unknown-error text.
                    if (rtn == -1) message = "승인요구 에러";
                    else if (rtn == -2) message = "승인요구 Time Out";
                    else if (rtn == -3) message = "KocesICPos를 실행해주세요";
                    else message = "알수없는 에러";
                }
            }
            catch (Exception exc)
            {
                // The full exception text, stack trace included, goes into message.
                message = exc.ToString();
            }
        }

        /// <summary>
        /// Reply buffer shared by every call on this instance and not cleared between calls; Field
        /// reads it directly.
        /// </summary>
        byte[] Res = new byte[431];
        char[] cRes = new char[431];
        string sRes = string.Empty;

        /// <summary>
        /// Decodes length bytes starting at offset with Encoding.Default; if offset plus length
        /// passes 431, it throws, and CreditCard's catch turns that into message.
        /// </summary>
        private string Field(int offset, int length)
        {
            return System.Text.Encoding.Default.GetString(Res, offset, length);
        }

    }
}
