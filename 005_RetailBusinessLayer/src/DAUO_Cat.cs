/*
 * Sends a card or cash-receipt approval or cancellation to a payment terminal on a COM port and
 * keeps the approved reply. CreditCard reads the sale header. For a cancellation it first looks up
 * the stored payment row to recover the original approval number. It then builds a fixed-width
 * request with LeftJustify and LeftZero and passes it, with the port number and a 2048-byte reply
 * buffer, to da_PcPos. An approved reply is cut into fields, partly with SubStringB, which counts
 * EUC-KR bytes rather than characters. The private fields only carry values between the steps of
 * one call, and ReturnPOSAC is the only result, read after CreditCard returns.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Retail.Object;
using Retail.Util;
using Retail.DataLayer;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    /// <summary>
	/// 은행 신용카드
	/// </summary>
	public class DAUO_Cat
	{
        private KCP_Amount Amount;
        private KCP_Connect Connect;

        #region 신용카드/현금 승인 및 취소
        /// <summary>
        /// PC-POS 연동 승인/취소
        /// KIND=0(신용승인),1(신용취소),2(현금승인),3(현금취소)
        /// </summary>
        /// <param name="KIND"></param>
        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            // Every step runs inside this try, and the catch discards the exception, so a caller
            // learns of failure only by finding ReturnPOSAC null afterwards.
            try
            {
                // Reset first so a result from an earlier call never survives this one; any early
                // exit or decline leaves it null.
                ReturnPOSAC = null;

                // KIND is cast straight to TRAN_TYPE, so 0 to 3 become IC_AUTH, IC_CAN,
                // CASH_PRI_AUTH and CASH_PRI_CAN by their numeric values.
                TRAN_KIND = (TRAN_TYPE)KIND;
                ETC_KIND = ETC_TYPE.STORE_INFO;

                // When the header has several payment rows, each overwrites CustInfo, so the last
                // row's ID number, with dashes removed, is kept.
                posh.POSACList.ForEach(p => { CustInfo = p.IDNo.Replace("-", ""); });


                // InCON stays empty for KIND 0 and 1; LeftZero later turns that into "00" in the
                // credit message.
                string InCON = "";
                if (TRAN_KIND == TRAN_TYPE.CASH_PRI_AUTH || TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN)
                {


                    // Within each cash pair the cancel kind gets a letter and the approval kind a
                    // digit; for KIND 2 this yields "1" and for KIND 3 "A".
                    if (KIND == 1 || KIND == 3)
                    {
                        InCON = "A";
                    }
                    else
                    {
                        InCON = "1";
                    }

                }
                else if (TRAN_KIND == TRAN_TYPE.CASH_BIZ_AUTH || TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN)
                {

                    if (KIND == 1 || KIND == 3)
                    {
                        InCON = "B";
                    }
                    else
                    {
                        InCON = "2";
                    }

                }
                else if (TRAN_KIND == TRAN_TYPE.CASH_SELF_AUTH || TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN)
                {
                    if (KIND == 1 || KIND == 3)
                    {
                        InCON = "E";
                    }
                    else
                    {
                        InCON = "3";
                    }
                }

                // 원거래일자, 원승인금액, 원승인번호, 원거래일련번호 ST
                if (TRAN_KIND == TRAN_TYPE.IC_CAN || TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN || TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN || TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN || TRAN_KIND == TRAN_TYPE.CASHIC_CAN)
                {
                    // The original date goes into the cancel message as eight characters in
                    // yyyyMMdd form, e.g. a sale on the 5th of March gives a string ending "0305".
                    OrgDate = ConvertUtil.Instance.ToDateTime(posh.SaleDate).ToString("yyyyMMdd");
                    OrgAmount = posh.Total;

                    OrgTax = posh.Tax;

                    orgBillnum = posh.BillNumber;

                    CommandParameter InParam;


                    // The stored payment rows of the same store, POS, bill type, HDATE and LINK_ID
                    // are fetched; only the payment type code differs between private cash cancels
                    // and every other cancel.
                    DLPOSAC DlPOSC = new DLPOSAC();
                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN)
                        InParam = DlPOSC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    else
                        InParam = DlPOSC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);

                    List<CommandParameter> Params = new List<CommandParameter>();
                    Params.Add(InParam);

                    CDataLayerBase BaseDl = new CDataLayerBase();
                    // GetDataSetProc fills the parameter objects in place; the filled one is then
                    // found again by its command text before FillData turns it into POSAC rows.
                    BaseDl.GetDataSetProc(ref Params);

                    InParam = Params.Find(p => p.CommandText == "sp_PB_POSAC_Get");

                    List<POSAC> ob = DlPOSC.FillData(InParam);

                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN)
                    {
                        // ForEach does not stop at a match, so if several rows carry the code, the
                        // last one's Appno becomes AuthNo.
                        ob.ForEach(p => { if (p.PaymentType == "PF100") AuthNo = p.Appno; });
                        // For a private cash cancel, CustInfo is replaced by the same approval
                        // number, overriding the ID number taken earlier.
                        ob.ForEach(p => { if (p.PaymentType == "PF100") CustInfo = p.Appno; });
                    }
                    else
                    {
                        // AuthNo keeps its previous value if no row matches, and is empty on the
                        // first call.
                        ob.ForEach(p => { if (p.PaymentType == "PF102") AuthNo = p.Appno; });
                    }
                }
                // 원거래일자, 원승인금액, 원승인번호, 원거래일련번호 ED


                POSDevice ob1 = new DataLayer.DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                PortProperty port = (PortProperty)ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), ob1.PortProperty);


                string Responsedata = "";

                int iPort;
                string nBuf1;
                string nBuf2;
                string nBuf3;
                string nBuf4;
                string nBuf5;
                string nBuf6;

                iPort = 0;
                nBuf1 = string.Empty;
                nBuf2 = string.Empty;
                nBuf3 = string.Empty;
                nBuf4 = string.Empty;
                nBuf5 = string.Empty;
                nBuf6 = string.Empty;
                string szData = string.Empty;
                byte[] Data;

                // The library call writes the terminal's reply into this buffer, which is then
                // decoded as a whole, trailing zero bytes included.
                Data = new byte[2048];

                // Comm Port 연결정보
                iPort = Convert.ToInt16(ob1.Port.ToString().Replace("Com", "").Replace("COM", "").Trim());


                // A KIND outside 0 to 3 leaves nBuf5 empty, so neither message branch below runs
                // and an empty request is sent.
                if (KIND == 0)
                {
                    nBuf4 = "0200"; //새로운 거래용(신규 거래 승인PC에서는 0200만 사용함)
                    nBuf5 = "10"; // (10 – 신용, 12 – 체크, 14 – 선불), 40:현금전환, 서비스 구분값 -> SOS_TP
                    nBuf1 = new string(' ', 6); // 원거래 일자
                    nBuf6 = new string(' ', 12); // 원승인번호
                }
                else if (KIND == 1)
                {
                    nBuf4 = "0420"; //취소 거래용
                    nBuf5 = "10";
                    nBuf1 = OrgDate; // 원거래 일자
                    nBuf6 = AuthNo; // 원승인번호
                }
                else if (KIND == 2)
                {
                    nBuf4 = "0200"; //새로운 거래용(신규 거래 승인PC에서는 0200만 사용함)
                    nBuf5 = "40"; // (10 – 신용, 12 – 체크, 14 – 선불), 40:현금전환, 서비스 구분값 -> SOS_TP
                    nBuf1 = new string(' ', 6); // 원거래 일자
                    nBuf6 = new string(' ', 12); // 원승인번호
                }
                else if (KIND == 3)
                {
                    nBuf4 = "0420"; //취소 거래용
                    nBuf5 = "40";
                    nBuf1 = OrgDate; // 원거래 일자
                    nBuf6 = AuthNo; // 원승인번호
                }

                // Only the size of the amounts is sent. A refund total of 0 or less is negated
                // first, and the 0/0420 message type carries the direction.
                if (ConvertUtil.Instance.ToDecimal(posh.Total) > 0)
                {
                    // The total is right-aligned in eight characters, so 15000 becomes three
                    // spaces then "15000". With more than eight digits the space count turns
                    // negative and the string constructor throws.
                    nBuf2 = new string(' ', 8 - ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Total)).Length) + ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Total));
                    nBuf3 = new string(' ', 8 - ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Tax)).Length) + ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Tax)); // 부가세금액
                }
                else
                {
                    nBuf2 = new string(' ', 8 - ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Total) * -1).Length) + ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Total) * -1);
                    nBuf3 = new string(' ', 8 - ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Tax) * -1).Length) + ConvertUtil.Instance.ToString(ConvertUtil.Instance.ToInt32(posh.Tax) * -1); // 부가세금액
                }

                if (nBuf5 == "10") //신용
                {
                    // Credit layout: type(4), service(2), amount(12), InCON(2), then either
                    // approval number(12) and original date(8) for a cancel, or twelve zeros and
                    // tax(12) otherwise, then the five flag fields. That gives 52 characters for a
                    // cancel and 56 for an approval.
                    szData = szData + LeftJustify(4, nBuf4);    //(0200,0420)
                    szData = szData + LeftJustify(2, nBuf5);    //(10,12,14,40)
                    // LeftZero trims the space padding added above and zero-fills instead, so "
                    // 15000" goes out as "000000015000".
                    szData = szData + LeftZero(12, nBuf2);      //거래금액
                    szData = szData + LeftZero(2, InCON);       //InCON
                    if (KIND == 1)  //승인취소시
                    {
                        // A longer approval number is cut to its first 12 characters, because
                        // LeftJustify truncates rather than rejecting.
                        szData = szData + LeftJustify(12, nBuf6);    //원승인번호 Appno
                        szData = szData + LeftJustify(8, nBuf1);    //원거래 일자
                    }
                    else //승인시
                    {
                        szData = szData + LeftZero(12, "0");    //원승인번호 Appno
                        szData = szData + LeftZero(12, nBuf3);    // 부가세금액
                    }
                    // LeftJustify trims its input, so a single space is padded back to one space
                    // and the field keeps its width.
                    szData = szData + LeftJustify(1, "Y");      //봉사료 차감 여부 -> Y or N
                    szData = szData + LeftJustify(1, " ");      //FPG 8자리 중 첫번째 한자리만 Caller ID로 사용함
                    szData = szData + LeftJustify(8, " ");      //FPG ID
                    szData = szData + LeftJustify(1, "Y");      //Y: 서명응답요구(기본), N: 서명사용안함(중단)
                    szData = szData + LeftJustify(1, "N");      //Y: 서명사인팩과통신함(속도느림), N:RU-ACK만사용(기본)
                }
                else if (nBuf5 == "40") //현금전환
                {
                    // Cash layout: type, service, 23 spaces in place of card data, one InCON
                    // character and amount, then the cancel or approval fields and four flags.
                    // That gives 78 characters for a cancel and 77 for an approval.
                    szData = szData + LeftJustify(4, nBuf4);    //(0200,0420)
                    szData = szData + LeftJustify(2, nBuf5);    //(10,12,14,40)
                    szData = szData + LeftJustify(23, " ");     // 카드없이 23자리 스페이스
                    if (KIND == 3)  //승인취소시
                    {
                        // Here InCON takes one character, unlike the two-character field in the
                        // credit layout.
                        szData = szData + LeftJustify(1, InCON);    //InCON
                        szData = szData + LeftZero(12, nBuf2);      //거래금액
                        szData = szData + LeftJustify(12, nBuf6);    //원승인번호 Appno
                        szData = szData + LeftJustify(8, nBuf1);    //원거래 일자
                        // The four-space literal trims to empty and is padded back to four spaces
                        // by LeftJustify.
                        szData = szData + LeftJustify(4, "    ");     // 신규 승인아님 4자 space
                        szData = szData + LeftJustify(1, "1");     // 1자 고정
                    }
                    else //승인시
                    {
                        szData = szData + LeftJustify(1, InCON);    //InCON
                        szData = szData + LeftZero(12, nBuf2);      //거래금액
                        szData = szData + LeftZero(12, "0");        //원승인번호 Appno
                        szData = szData + LeftZero(12, nBuf3);    // 부가세금액
                    }
                    szData = szData + LeftJustify(1, "Y");      //봉사료 차감 여부 -> Y or N
                    szData = szData + LeftJustify(1, " ");      //FPG 8자리 중 첫번째 한자리만 Caller ID로 사용함
                    szData = szData + LeftJustify(8, " ");      //FPG ID
                    szData = szData + LeftJustify(1, "Y");      //Y: 서명응답요구(기본), N: 서명사용안함(중단)
                }


                // Only a return value above zero leads to parsing; for zero or less the reply is
                // ignored and ReturnPOSAC stays null.
                int Rtval = DauoDataDllUse.da_PcPos(iPort, szData, Data);
                Responsedata = Encoding.Default.GetString(Data);
                if (Rtval > 0)
                {
                    // Characters 6 to 9 hold the result code, and "0000" means approved. A
                    // declined answer is read the same way but not kept, so only an approval
                    // leaves ReturnPOSAC set.
                    if (Responsedata.Trim().Substring(6, 4) == "0000")
                    {
                        ReturnPOSAC = new POSAC();

                        // Characters 22 to 35 are read as year, month, day, hour, minute and
                        // second and joined into "yyyy-MM-dd HH:mm:ss" text for ToDateTime. For
                        // example "20240305142233" gives "2024-03-05 14:22:33".
                        String ApprixmateAppDate = Responsedata.Substring(22, 4).Trim() + "-" + Responsedata.Substring(26, 2).Trim() + "-" +
                                              Responsedata.Substring(28, 2).Trim() +
                                              " " + Responsedata.Substring(30, 2).Trim() + ":" + Responsedata.Substring(32, 2).Trim() + ":" + Responsedata.Substring(34, 2).Trim();

                        // These offsets are byte positions counted by SubStringB, while the date
                        // above uses character positions of the decoded string. The two agree only
                        // while no two-byte character comes before a field.
                        ReturnPOSAC.CardName = SubStringB(Responsedata, 52, 16).Trim();  //카드사적종약어
                        ReturnPOSAC.CardCompanyNo = SubStringB(Responsedata, 49, 3);  //카드사구분코드 - 3자리
                        ReturnPOSAC.CardTransactionID = SubStringB(Responsedata, 88, 15).Trim();  //전표 매입 번호 - 15자리
                        ReturnPOSAC.Appno = SubStringB(Responsedata, 37, 12).Trim();  //승인번호
                        ReturnPOSAC.AppDate = ConvertUtil.Instance.ToDateTime(ApprixmateAppDate).ToString("yyyy-MM-dd HH:mm:ss");
                        ReturnPOSAC.AppType = "1";
                        ReturnPOSAC.ExpDate = "****";         //인터넷승인번호
                        ReturnPOSAC.IN_Name = SubStringB(Responsedata, 72, 16).Trim();  //발급사약어
                        ReturnPOSAC.IN_CODE = SubStringB(Responsedata, 69, 3).Trim();   // 발급사코드  - 3자리
                        ReturnPOSAC.SignImage = "";                           //서명데이타
                        ReturnPOSAC.InMM = "";                                //할부개월수
                        ReturnPOSAC.CardSwipeMethod = "Swiped";               //카드결재구분
                        ReturnPOSAC.CardFullNumber = SubStringB(Responsedata, 167, 23).Trim();  //카드번호

                    }
                    else
                    {
                        ReturnPOSAC = new POSAC();

                        String ApprixmateAppDate = Responsedata.Substring(22, 4).Trim() + "-" + Responsedata.Substring(26, 2).Trim() + "-" +
                                              Responsedata.Substring(28, 2).Trim() +
                                              " " + Responsedata.Substring(30, 2).Trim() + ":" + Responsedata.Substring(32, 2).Trim() + ":" + Responsedata.Substring(34, 2).Trim();

                        ReturnPOSAC.CardName = SubStringB(Responsedata, 52, 16).Trim();  //카드사적종약어
                        ReturnPOSAC.CardCompanyNo = SubStringB(Responsedata, 49, 3);  //카드사구분코드 - 3자리
                        ReturnPOSAC.CardTransactionID = SubStringB(Responsedata, 88, 15).Trim();  //전표 매입 번호 - 15자리
                        ReturnPOSAC.Appno = SubStringB(Responsedata, 37, 12).Trim();  //승인번호
                        ReturnPOSAC.AppDate = ConvertUtil.Instance.ToDateTime(ApprixmateAppDate).ToString("yyyy-MM-dd HH:mm:ss");
                        ReturnPOSAC.AppType = "1";
                        ReturnPOSAC.ExpDate = "****";         //인터넷승인번호
                        ReturnPOSAC.IN_Name = SubStringB(Responsedata, 72, 16).Trim();  //발급사약어
                        ReturnPOSAC.IN_CODE = SubStringB(Responsedata, 69, 3).Trim();   // 발급사코드  - 3자리
                        ReturnPOSAC.SignImage = "";                           //서명데이타
                        ReturnPOSAC.InMM = "";                                //할부개월수
                        ReturnPOSAC.CardSwipeMethod = "Swiped";               //카드결재구분
                        ReturnPOSAC.CardFullNumber = SubStringB(Responsedata, 167, 23).Trim();  //카드번호
                        ReturnPOSAC = null;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception text is built and dropped; if the failure happens after
                // ReturnPOSAC was created, a partly filled object remains.
                ex.ToString();
            }
        }
        #endregion

        #region PcPos용 유틸리티 빌드팩 함수 샘플 없음
        /// <summary>
        /// Pads on the left with zeros to exactly lens characters after trimming, e.g. LeftZero(12,
        /// "15000") gives "000000015000" and an empty input gives all zeros. When the trimmed text
        /// is longer than lens, the first lens characters of the untrimmed input are returned
        /// instead.
        /// </summary>
        public string LeftZero(int lens, string pInput)
        {
            int lp;
            int txt = pInput.Trim().Length;
            string txt1 = pInput.Trim();
            //문자열이 규정길이보다 짧을경우 왼쪽에 0을 넣어줌 
            if (txt <= lens)
            {
                for (lp = 0; lp < lens - txt; lp++)
                {
                    txt1 = "0" + txt1;
                }
            }
            else
            {
                txt1 = pInput.Substring(0, lens);
            }
            return txt1;
        }

        /// <summary>
        /// Pads on the right with spaces to lens characters after trimming, so LeftJustify(4,
        /// "0200") stays "0200" and LeftJustify(8, " ") gives eight spaces. Longer input is cut to
        /// its first lens characters, untrimmed.
        /// </summary>
        public string LeftJustify(int lens, string pInput)
        {
            int lp;
            int txt = pInput.Trim().Length;
            string txt1 = pInput.Trim();
            //문자열이 규정길이보다 짧을경우 오른쪽에 공백을 넣어줌 
            if (txt <= lens)
            {
                for (lp = 0; lp < lens - txt; lp++)
                {
                    txt1 = txt1 + " ";
                }
            }
            else
            {
                txt1 = pInput.Substring(0, lens);
            }
            return txt1;
        }
        #endregion

        /// <summary>
        /// 바이트 단위의 문자열을 반환함.
        /// </summary>
        /// <param name="str">반환할 문자열</param>
        /// <param name="nStart">시작 index, 0부터 설정</param>
        /// <param name="nLen">총 반환할 문자 수 Bytes</param>
        /// <returns></returns>
        public static string SubStringB(string str, int nStart, int nLen)
        {
            // Any exception in the byte arithmetic falls through to the final return, so a bad
            // range yields an empty string rather than an error.
            try
            {
                if (null != str && String.Empty != str)
                {
                    // EUC-KR stores ASCII in one byte and Korean characters in two, each byte of a
                    // two-byte character being 128 or more; the loops below rely on that to avoid
                    // splitting a character.
                    Encoding ksc5601 = Encoding.GetEncoding("euc-kr");

                    byte[] bBuff = ksc5601.GetBytes(str);
                    int nFieldTotalLength = bBuff.Length;

                    // Start and length are clamped into the byte array, so an out-of-range request
                    // shrinks instead of throwing.
                    if (nStart < 0)
                        nStart = 0;
                    else if (nStart > nFieldTotalLength)
                        nStart = nFieldTotalLength;

                    if (nLen < 0)
                        nLen = 0;
                    else if (nLen > nFieldTotalLength - nStart)
                        nLen = nFieldTotalLength - nStart;

                    if (nStart < nFieldTotalLength)
                    {
                        int nStartIndex = 0, nResultLen = 0;

                        if (nStart >= 1)
                        {
                            // Walks from the first byte, stepping two for a lead byte and one
                            // otherwise. If that walk jumps past nStart, the start fell inside a
                            // two-byte character, so the start moves after it and one byte is
                            // dropped from the length.
                            do
                            {
                                if (bBuff[nStartIndex] >= 128)
                                    nStartIndex++;

                                nStartIndex++;

                            } while (nStartIndex < nStart);

                            if (nStartIndex > nStart)
                                nLen--;
                        }

                        //길이만큼 변수증가
                        int i = 0;
                        // Counts nLen bytes, taking two-byte characters whole; a character that
                        // would cross the end pushes i one past nLen.
                        for (; i < nLen; i++)
                        {
                            if (bBuff[nStartIndex + i] >= 128)
                                i++;
                        }

                        // When i overshot, the last two-byte character is dropped. For bytes "A",
                        // "B" and one Korean character with nStart 0 and nLen 3, i ends at 4 and
                        // only "AB" is returned.
                        nResultLen = (i <= nLen) ? i : i - 2;

                        if (nResultLen >= 1)
                            return ksc5601.GetString(bBuff, nStartIndex, nResultLen);
                    }
                }
            }
            catch (Exception Exp) { string sError = Exp.ToString(); }
            return String.Empty;
        }

        /// <summary>
        /// 입력키
        /// </summary>
        private string Inst = string.Empty;
        /// <summary>
        /// Holds the customer ID from the payment rows, or for a private cash cancel the original
        /// approval number.
        /// </summary>
        private string CustInfo = string.Empty;

        /// <summary>
        /// 원거래 일자
        /// </summary>
        private string OrgDate = string.Empty;

        /// <summary>
        /// 승인번호
        /// </summary>
        private string AuthNo = string.Empty;

        /// <summary>
        /// 원거래금액
        /// </summary>
        private string OrgAmount = string.Empty;

        /// <summary>
        /// 원부가세금액
        /// </summary>
        private string OrgTax = string.Empty;

        /// <summary>
        /// 원거래번호
        /// </summary>
        private string orgBillnum = string.Empty;

        /// <summary>
        /// 포인트인증번호
        /// </summary>
        private string PointAuthNo = string.Empty;

        /// <summary>
        /// 서명유무
        /// </summary>
        private string SignYn = "Y";

        /// <summary>
        /// 프린트유무
        /// </summary>
        private string PrtYn = "Y";

        /// <summary>
        /// Null after any decline, error or unknown KIND; otherwise the parsed approval from the
        /// last CreditCard call.
        /// </summary>
        public POSAC ReturnPOSAC { get; set; }

        private TRAN_TYPE TRAN_KIND;
        private ETC_TYPE ETC_KIND;

        private enum ETC_TYPE : int
        {
            STORE_INFO = 0,
            PREV_INFO = 1,
            SIGN_INFO = 2,
            REPRINT = 3,
            TOTAL_SUM = 4,
            SIGN_REQ = 5,
            PIN_REQ = 6,
        }

        /// <summary>
        /// Values match CreditCard's KIND numbers one to one, because KIND is cast to this type
        /// rather than looked up.
        /// </summary>
        private enum TRAN_TYPE : int
        {
            IC_AUTH = 0,
            IC_CAN = 1,
            CASH_PRI_AUTH = 2,
            CASH_PRI_CAN = 3,
            CASH_BIZ_AUTH = 4,
            CASH_BIZ_CAN = 5,
            CASH_SELF_AUTH = 6,
            CASH_SELF_CAN = 7,
            CASHIC_AUTH = 8,
            CASHIC_CAN = 9,
        }
    }
}
