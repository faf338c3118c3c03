/*
 * Sends a payment request to a card terminal and turns the terminal's fixed-position reply into a
 * POSAC payment record. CreditCard reads the transaction kind and the sale header, and for a
 * cancel it looks up the stored approval number. It then opens the terminal on the COM port and
 * baud rate saved for device "V00" and sends one fixed-width request string with a 4096-byte
 * buffer. ParsingCreatePOSAC is a separate call that takes the reply text and leaves the record in
 * ReturnPOSAC. The cancel values live in instance fields and persist from one call to the next.
 */
#pragma warning disable 1591
namespace Retail.BusinessLayer
{
    using System;
    using System.Collections.Generic;
	using Retail.DataLayer;
	using Retail.DataAccess;
	using Retail.Object;
	using Retail.Util;


	/// <summary>
	/// Fields are overwritten only on the paths that set them. A cancel sets OrgDate, OrgAmount,
	/// OrgTax, orgBillnum and AuthNo, while an approval leaves them as they were, though the
	/// request blanks the original date and number for KIND 0 and 2.
	/// </summary>
	public class KICC_Cat
    {
        #region 밴상수 정의
        /// <summary>
        /// CreditCard casts its int KIND straight to this enum, so member order fixes the codes: 0
        /// IC_AUTH, 1 IC_CAN, 2 CASH_PRI_AUTH, 3 CASH_PRI_CAN, and so on to 9 CASHIC_CAN. A value
        /// outside 0–9 casts without error and matches no cancel kind.
        /// </summary>
        enum TRAN_TYPE {
            IC_AUTH = 0
            , IC_CAN
            , CASH_PRI_AUTH
            , CASH_PRI_CAN
            , CASH_BIZ_AUTH
            , CASH_BIZ_CAN
            , CASH_SELF_AUTH
            , CASH_SELF_CAN
            , CASHIC_AUTH
            , CASHIC_CAN
        }
        enum ETC_TYPE {
            STORE_INFO
            , PREV_INFO
            , SIGN_INFO
            , REPRINT
            , TOTAL_SUM
            , SIGN_REQ
            , PIN_REQ
        }
        #endregion 밴상수정의
        
		private string Inst = string.Empty;
        private string CustInfo = string.Empty;
        private string OrgDate = string.Empty;
        private string AuthNo = string.Empty;
        private string OrgAmount = string.Empty;
        private string OrgTax = string.Empty;
        private string orgBillnum = string.Empty;
        private string PointAuthNo = string.Empty;
        private string SignYn = "Y";
        private string PrtYn = "Y";
        private KCP_Amount Amount;
        private KCP_Connect Connect;

        private TRAN_TYPE TRAN_KIND;
        private ETC_TYPE ETC_KIND;

        public Retail.Object.POSAC ReturnPOSAC { get; set; }
        /// <summary>
        /// 카드구분에 따른 신용카드 처리 세팅
        /// </summary>
        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            try
            {
                TRAN_KIND = (TRAN_TYPE)KIND;
                ETC_KIND = ETC_TYPE.STORE_INFO;
                // Takes the IDNo of each payment line in turn, so CustInfo ends as the last line's
                // value with dashes removed ("12-34" becomes "1234"). With no lines it keeps its
                // earlier value.
                posh.POSACList.ForEach(p => 
                {
                    CustInfo = p.IDNo.Replace("-", "");
                });
		        if (TRAN_KIND == TRAN_TYPE.IC_CAN
			            || TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN
			            || TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN
			            || TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN
			            || TRAN_KIND == TRAN_TYPE.CASHIC_CAN)
		        {
                    OrgDate = Util.ConvertUtil.Instance.ToDateTime(posh.SaleDate).ToString("yyMMdd");
                    OrgAmount = posh.Total;
                    OrgTax = posh.Tax;
                    orgBillnum = posh.BillNumber;

                    DLPOSAC posAC = new DLPOSAC();
                    CommandParameter cmd = null;
                    // Only a CASH_PRI_CAN looks up "PF100" records, and the other cancel kinds
                    // look up "PF102". Both queries span the single day posh.HDATE for this store,
                    // POS, bill type and link.
                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN)
                    {
                        cmd = posAC.sp_POSAC_Get(
                            posh.Store_CODE, posh.POS_CODE, posh.BillType,
                            "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);                        
                    }
                    else
                    {
                        cmd = posAC.sp_POSAC_Get(
                           posh.Store_CODE, posh.POS_CODE, posh.BillType,
                           "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    }
                    List<CommandParameter> parmList = new List<CommandParameter>();
                    parmList.Add(cmd);                    
                    new CDataLayerBase().GetDataSetProc(ref parmList);
                    // The command is found again in the list passed by ref to GetDataSetProc,
                    // matched by procedure name, and FillData reads its rows.
                    cmd = parmList.Find(p => { return p.CommandText == "sp_PB_POSAC_Get"; });
                    List<POSAC> sourceAcList = posAC.FillData(cmd);
                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN)
                    {
                        // When several PF100 records match, AuthNo and CustInfo both end as the
                        // last one's Appno; with none they keep their earlier values.
                        sourceAcList.ForEach(p =>
                        {
                            if (p.PaymentType == "PF100") {
                                AuthNo = p.Appno;
                            }
                        });
                        sourceAcList.ForEach(p =>
                        {
                            if (p.PaymentType == "PF100")
                            {
                                CustInfo = p.Appno;
                            }
                        });
                    }
                    else
                    {
                        sourceAcList.ForEach(p =>
                        {
                            if (p.PaymentType == "PF102")
                            {
                                AuthNo = p.Appno;
                            }
                        });
                    }
                }

                POSDevice posDeviceDL = new DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                PortProperty portProperty = (PortProperty)ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), posDeviceDL.PortProperty);
                byte[] dataToPass = new byte[4096];

                // The port text has "Com" or "COM" stripped, so "COM3" opens port 3; another
                // spelling such as "com3" leaves letters and Convert.ToInt32 throws
                // FormatException. The same dataToPass buffer is later passed to KReqCmd.
                KiccDllUse.KLoad(
                        Convert.ToInt32(posDeviceDL.Port.ToString().Replace("Com", "").Replace("COM", "").Trim()),
                        Convert.ToInt32(portProperty.BaudRate),
                        dataToPass);

                //------------ 단말기 송신자료 생성 -------------
                string APP_TYPE = string.Empty;
		        string AUTO_FLAG = string.Empty;
                string AMOUNT = new string(' ', 40);
                string QUTOA = string.Empty;
                string ORG_DATE = string.Empty;
                string ORG_APP_NO = string.Empty;
                string AMT = string.Empty;
                string VAT_AMT = string.Empty;
                string ETC_DIV = new string(' ', 7);
                string FILLER = new string(' ', 20);
                string sendData = string.Empty;
                // Only KIND 0 to 3 set APP_TYPE. Approvals 0 and 2 send six and twelve spaces for
                // the original date and approval number, and cancels 1 and 3 send OrgDate and
                // AuthNo. KIND 4 to 9 leave all three empty.
                if (KIND == 0)
                {
			        APP_TYPE = "D1";
                    ORG_DATE = new string(' ', 6);
                    ORG_APP_NO = new string(' ', 12);
                }
                else if (KIND == 1)
                {
			        APP_TYPE = "D2";
                    ORG_DATE = OrgDate;
                    ORG_APP_NO = AuthNo;
                }
                else if (KIND == 2)
                {
			        APP_TYPE = "B1";
                    ORG_DATE = new string(' ', 6);
                    ORG_APP_NO = new string(' ', 12);
                }
                else if (KIND == 3)
                {
			        APP_TYPE = "B2";
                    ORG_DATE = OrgDate;
                    ORG_APP_NO = AuthNo;
                }
		        AUTO_FLAG = "A";

                // Inst here is the parameter, which hides the field of the same name; "0#" gives
                // at least two digits, so "3" becomes "03".
                QUTOA = Util.ConvertUtil.Instance.ToInt32(Inst).ToString("0#");

                if (Util.ConvertUtil.Instance.ToDecimal(posh.Total) > 0)
                {
			        // Amounts are right-aligned in eight characters with leading spaces, so a
			        // total of 15000 becomes "   15000". A value of nine or more digits makes the
			        // pad count negative and the string constructor throws.
			        AMT = new string(' ', 8 - Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Total)).Length) + Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Total));
			        VAT_AMT = new string(' ', 8 - Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Tax)).Length) + Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Tax));
                }
                else
                {
			        // A total of zero or below is sent as its magnitude: -15000 becomes "   15000"
			        // and 0 becomes seven spaces and "0". The tax is flipped by the total's sign,
			        // not its own.
			        AMT = new string(' ', 8 - Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Total) * -1).Length) + Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Total) * -1);
			        VAT_AMT = new string(' ', 8 - Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Tax) * -1).Length) + Util.ConvertUtil.Instance.ToString(Util.ConvertUtil.Instance.ToInt32(posh.Tax) * -1);
                }

		        ETC_DIV += "0";
                // With each field at its nominal width the request is 107 characters: type 2, flag
                // 1, a 40-space block, installment 2, original date 6, original approval 12,
                // amount 8, ETC_DIV 8 (seven spaces and "0"), VAT 8 and filler 20. AuthNo is not
                // padded, so its length shifts every later field.
                sendData = APP_TYPE + AUTO_FLAG + AMOUNT + QUTOA + ORG_DATE + ORG_APP_NO + AMT + ETC_DIV + VAT_AMT + FILLER;

                // The hex texts parse to 253, 0 and 0.
                KiccDllUse.KReqCmd(Convert.ToInt32("FD", 16), Convert.ToInt32("00", 16), Convert.ToInt32("00", 16), sendData, dataToPass);
	        }
	        catch
	        {
                throw;
	        }
        }

        /// <summary>
        /// Reads the reply by fixed character positions: Appno 81–92, date and time 93–104,
        /// CardCompanyNo 105–107, CardName 108–127, CardTransactionID 128–139, IN_CODE 140–142 and
        /// IN_Name 143–162. A success reply therefore needs at least 163 characters.
        /// </summary>
        public void ParsingCreatePOSAC(string RecvData)
        {
            try
            {
                ReturnPOSAC = null;
                POSDevice posDeviceDL = new DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                PortProperty portProperty = (PortProperty)ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), posDeviceDL.PortProperty);
                // Only a reply whose status at offset 2 is "0000" produces a record; any other
                // status leaves ReturnPOSAC null.
                if (RecvData.Substring(2, 4).Trim() == "0000")
                {
                    ReturnPOSAC = new POSAC();

                    // Six two-digit pairs yy MM dd HH mm ss are joined with "20" in front, so the
                    // digits yyMMddHHmmss become "20yy-MM-dd HH:mm:ss" before being parsed and
                    // formatted again.
                    string _appdate = "20" + RecvData.Substring(93, 2).Trim() + "-" + RecvData.Substring(95, 2).Trim()
                        + "-" + RecvData.Substring(97, 2).Trim() + " " + RecvData.Substring(99, 2).Trim()
                        + ":" + RecvData.Substring(101, 2).Trim() + ":" + RecvData.Substring(103, 2).Trim();

                    ReturnPOSAC.CardName = RecvData.Substring(108, 20).Trim();
                    ReturnPOSAC.CardCompanyNo = RecvData.Substring(105, 3).Trim();
                    ReturnPOSAC.CardTransactionID = RecvData.Substring(128, 12).Trim();
                    ReturnPOSAC.Appno = RecvData.Substring(81, 12).Trim();
                    // "HH" is a 24-hour clock, so afternoon times keep their hour in the stored
                    // text.
                    ReturnPOSAC.AppDate = Util.ConvertUtil.Instance.ToDateTime(_appdate).ToString("yyyy-MM-dd HH:mm:ss");
                    // AppType, ExpDate, SignImage, InMM and CardSwipeMethod are fixed values, not
                    // read from the reply.
                    ReturnPOSAC.AppType = "1";
                    ReturnPOSAC.ExpDate = "****";
                    ReturnPOSAC.IN_Name = RecvData.Substring(143, 20).Trim();
                    ReturnPOSAC.IN_CODE = RecvData.Substring(140, 3).Trim();
                    ReturnPOSAC.SignImage = "";
                    ReturnPOSAC.InMM = "";
                    ReturnPOSAC.CardSwipeMethod = "Swiped";
                }
            }
            catch (Exception ex)
            {
                // Errors here, including a reply too short for these Substring offsets, are
                // swallowed, so callers only see that ReturnPOSAC is null.
                ReturnPOSAC = null;
                ex.ToString();
            }
        }
    }
}
