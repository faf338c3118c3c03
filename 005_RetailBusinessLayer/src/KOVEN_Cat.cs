/*
 * Runs card and cash-receipt transactions on a Kovan terminal over a serial port through a native
 * DLL, and maps the reply into a POSAC record. CreditCard normalises the instalment and amounts.
 * For KIND 7 and 4 it first reads the original approval number from stored POSAC rows. It then
 * loads the V00 device record for the logged-in store and POS to get the COM port.
 * Kovan_Send_Serial_VB2 fills the class's fixed-size receive buffers, which are decoded into
 * ReturnPOSAC when the call returns 1 and the LED code is O; other codes become Korean text in
 * Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace Retail.BusinessLayer
{
    public class KOVEN_Cat
    {
        /// <summary>
        /// Both of these declarations use StdCall with ANSI strings; CreditCard calls only
        /// Kovan_Send_Serial_VB2.
        /// </summary>
        [DllImport("KovanSocketCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int
            Kovan_Send_Serial_VB_Download(int Serial_Port, String tid, String busi, String Recv_Gamaengjeom_tel, String Recv_auth_center, String Recv_Daerijum_tel,
           String Recv_Gamaengjeom_name, String Recv_Gamaengjeom_adress, String Recv_Gamaengjeom_own);

        [DllImport("KovanSocketCat.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int
            Kovan_Send_Serial(int Serial_Port, String Send_msg, int Send_msg_len, string Rcv_msg, int Recv_msg_len);

        /// <summary>
        /// No CharSet is given, so strings use the default ANSI marshalling. Each byte[] is passed
        /// as a pointer to a caller-owned array that the DLL writes into, and the two ref byte
        /// arguments return single status bytes.
        /// </summary>
        [DllImport("KovanSocketCat.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int
            Kovan_Send_Serial_VB2(int Serial_Port,
            string amount,
            string tax,
            string bong_amount,
            string notax_amount,
            string halbu,
            int gubun,
            string org_auth_date,
            string org_auth_no,
            string cash_num,
            string amount_flag,
            string point_code,
            string point_org_authbum,
            string cepi_flag,
            string sign_flag,
            ref byte Recv_LED_Code,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_amount,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_tax,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_Auth_Num,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_gamaeng,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_iss_code,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_iss_name,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_pur_code,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_pur_name,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_cash_num,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_message1,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_message2,
            ref byte Recv_DESC_flag,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_cepi_message1,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_cepi_message2,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Recv_cepi_message3,
            [MarshalAs(UnmanagedType.LPArray)] byte[] recv_auth_date);


        /// <summary>
        /// Null until a call returns 1; after that it is a new POSAC, which is filled only when the
        /// LED code is O.
        /// </summary>
        public Retail.Object.POSAC ReturnPOSAC
        {
            get;
            set;
        }

        string[] sParse = new string[24];
        // Kovan 카드리더기 DLL 변수
        byte Recv_LED_Code;
        byte Recv_DESC_flag;
        /// <summary>
        /// Receive buffers for Kovan_Send_Serial_VB2, each sized for its field: 9 bytes for amount,
        /// 16 for the approval number and 900 for the third message. They live on the instance and
        /// are reused by every call.
        /// </summary>
        byte[] Recv_Amount_Num = new byte[9];
        byte[] Recv_Tax_Num = new byte[9];
        byte[] Recv_Auth_Num = new byte[16];
        byte[] Recv_Gamaengjeom_Num = new byte[15];
        byte[] Recv_Issuer_Code = new byte[4];
        byte[] Recv_Issuer_Name = new byte[30];
        byte[] Recv_Purchase_Code = new byte[4];
        byte[] Recv_Purchase_Name = new byte[30];
        byte[] Recv_cash_num = new byte[16];
        byte[] Recv_message1 = new byte[16];
        byte[] Recv_message2 = new byte[16];
        byte[] Recv_cepi_message1 = new byte[100];
        byte[] Recv_cepi_message2 = new byte[100];
        byte[] Recv_cepi_message3 = new byte[900];
        byte[] auth_date = new byte[13];

        /// <summary>
        /// Error text for callers, written only on the failure paths of CreditCard.
        /// </summary>
        public string Message = string.Empty;
        int rtn;// KovanSocket_Cat.dll 변수

        /// <summary>
        /// KIND is passed straight to the DLL as gubun, and the values 7 and 4 also trigger a
        /// lookup of the earlier approval number. Inst "6" becomes "06".
        /// </summary>
        public void CreditCard(Retail.Object.POSH posh, int KIND, string Inst)
        {
            ReturnPOSAC = null;
            Inst = Inst.PadLeft(2, '0');

            // ConvertUtil turns Total and Tax into decimal strings. The minus sign is stripped
            // before sending, so -15000 is sent as 15000.
            string Amount = Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total).ToString();
            string Tax = Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Tax).ToString();

            // This local string, today's date as yyMMdd, is sent as org_auth_date. It hides the
            // auth_date byte field, which is passed separately as this.auth_date to receive the
            // reply date.
            string auth_date = DateTime.Now.ToString("yyMMdd");
            // Stays empty unless a stored row is found, so plain approvals send an empty original
            // approval number.
            string Appno = "";
            #region 승인(신용카드,OKcashbag)
            if (KIND == 7)
            {
                #region 승인번호 및 거래일자
                var auth_No = Retail.Util.ConvertUtil.Instance.ToDateTime(posh.SaleDate).ToString("yyMMdd");

                Retail.DataLayer.DLPOSAC dlPOSAC = new Retail.DataLayer.DLPOSAC();

                // Same POSAC query as the other lookup, filtered to PF102 rows on this bill's
                // HDATE; the last matching row's Appno is kept.
                var parm1r = dlPOSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                List<Retail.DataAccess.CommandParameter> lstcmdr = new List<Retail.DataAccess.CommandParameter>();
                lstcmdr.Add(parm1r);

                new Retail.DataLayer.CDataLayerBase().GetDataSetProc(ref lstcmdr);

                parm1r = lstcmdr.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                dlPOSAC.FillData(parm1r).ForEach(p =>
                {
                    if (p.PaymentType == "PF102")
                    {
                        Appno = p.Appno;
                    }
                });
                #endregion
            }
            #endregion
            #region 승인(현금영수증)
            else if (KIND == 4)
            {
                #region 승인번호 및 거래일자                
                var auth_No = Retail.Util.ConvertUtil.Instance.ToDateTime(posh.SaleDate).ToString("yyMMdd");

                Retail.DataLayer.DLPOSAC dlPOSAC = new Retail.DataLayer.DLPOSAC();

                // PF100 rows are read here, and besides Appno the row's IDNo is placed in
                // Recv_Purchase_Code.
                var parm1r = dlPOSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                List<Retail.DataAccess.CommandParameter> lstcmdr = new List<Retail.DataAccess.CommandParameter>();
                lstcmdr.Add(parm1r);

                new Retail.DataLayer.CDataLayerBase().GetDataSetProc(ref lstcmdr);

                parm1r = lstcmdr.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                dlPOSAC.FillData(parm1r).ForEach(p =>
                {
                    if (p.PaymentType == "PF100")
                    {
                        Appno = p.Appno;
                        // Replaces the 4-byte receive buffer with the UTF-8 bytes of IDNo, so that
                        // array, with its own length, is what the DLL gets as recv_pur_code. The
                        // field keeps this array for later calls.
                        Recv_Purchase_Code = ConvertStringtoByte(p.IDNo);
                    }
                });
                #endregion
            }
            #endregion


            try
            {
                // Loads the device row V00 for the logged-in store and POS. If GetData returns
                // null, the member access below throws, and the catch turns that into Message.
                Retail.Object.POSDevice pOSDevice = new Retail.DataLayer.DLPOSDevice().GetData(Retail.Object.LoginPOS.Instance.StoreCode,Retail.Object.LoginPOS.Instance.POSCode, "V00") as Retail.Object.POSDevice;
                    
                Retail.Object.PortProperty portProperty = (Retail.Object.PortProperty)Retail.Util.ObjectUtil.Instance.ConvertXmlString(typeof(Retail.Object.PortProperty), pOSDevice.PortProperty);

                #region 승인우선(Kovan_Send_Serial_VB2)
                // The port number is the Port text with Com or COM removed, so "COM3" gives 3. The
                // amount flag YYX, cepi flag Y and sign flag N are fixed values.
                rtn = Kovan_Send_Serial_VB2(Retail.Util.ConvertUtil.Instance.ToInt32(pOSDevice.Port.ToString().Replace("Com", "").Replace("COM", "").Trim()),
                Amount.Replace("-", ""), Tax.Replace("-", ""), "0", "0", Inst, KIND, auth_date, Appno, "", "YYX", "", "", "Y", "N",
                ref Recv_LED_Code, Recv_Amount_Num, Recv_Tax_Num, Recv_Auth_Num, Recv_Gamaengjeom_Num, Recv_Issuer_Code, Recv_Issuer_Name, Recv_Purchase_Code,
                Recv_Purchase_Name, Recv_cash_num, Recv_message1, Recv_message2, ref Recv_DESC_flag,
                Recv_cepi_message1, Recv_cepi_message2, Recv_cepi_message3, this.auth_date);
                #endregion


                // Unlike the KOCES DLL, this DLL reports success with 1.
                if (rtn == 1)
                {
                    //장비연결상태 확인
                    ReturnPOSAC = new Retail.Object.POSAC();
                    // Recv_LED_Code becomes a one-character string, so byte 79 gives "O". Any
                    // other value sets Message and leaves ReturnPOSAC as an unfilled object rather
                    // than null.
                    if (BytetoString(Recv_LED_Code, 1) == "O")
                    {
                        ReturnPOSAC.Amount = posh.Total;
                        ReturnPOSAC.Tax = posh.Tax;
                        // Card name and code come from the issuer buffers, CardTransactionID from
                        // Recv_Gamaengjeom_Num, and IN_Name from the cash-number buffer.
                        ReturnPOSAC.CardName = ConvertBytetoString(Recv_Issuer_Name);
                        ReturnPOSAC.CardCompanyNo = ConvertBytetoString(Recv_Issuer_Code);
                        ReturnPOSAC.CardTransactionID = ConvertBytetoString(Recv_Gamaengjeom_Num);
                        ReturnPOSAC.Appno = ConvertBytetoString(Recv_Auth_Num);
                        ReturnPOSAC.AppDate = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss");
                        // AppType is always 1 here, whatever the sign of Total.
                        ReturnPOSAC.AppType = "1";
                        ReturnPOSAC.ExpDate = "****";
                        ReturnPOSAC.IN_Name = ConvertBytetoString(Recv_cash_num);
                        ReturnPOSAC.IN_CODE = ConvertBytetoString(Recv_Purchase_Code);
                        ReturnPOSAC.InMM = Inst;
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                    }
                    else
                    {
                        Message = "장비연결상태 확인";
                    }
                }
                else
                {
                    // Codes -1 to -5 and -10 to -14 map to fixed Korean messages, and any other
                    // code gets the unknown-error text.
                    switch (rtn)
                    {
                        // 카드결제 오류
                        case -1:
                            Message = "응답전문 수신 실패, 재시도 요망 (단말기서버간 통신 장애)";
                            break;
                        case -2:
                            Message = "단말기 Serial 포트 확인 요망.";
                            break;
                        case -3:
                            Message = "단말기 초기화/ POS 화면에서 종료 버튼 누름.";
                            break;
                        case -4:
                            Message = "응답전문 수신 실패 (응답 전문 길이 이상.)";
                            break;
                        case -5:
                            Message = "단말기 상태 확인요망/단말기 종료 버튼을 눌러 주세요.";
                            break;
                        // Kovan 카드리더기 신규 에러코드
                        case -10:
                            Message = "KovanSign.ini 파일 내용 중 KEY 설정항목 확인 요망.";
                            break;
                        case -11:
                            Message = "단말기로 부터 결과 응답전문 수신 실패. (단말기는 정상 승인 여부 확인 요망.)";
                            break;
                        case -12:
                            Message = "단말기로 부터 결과 응답전문 수신 실패. (망취소 처리 됨.)";
                            break;
                        case -13:
                            Message = "단말기 대기시간 초과 (재시도해 주세요.)";
                            break;
                        case -14:
                            Message = "단말기IC 카드 제거해 주세요.";
                            break;
                        default:
                            Message = "알수없는 에러.";
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Only the exception message is kept, without the stack trace.
                Message = exc.Message;
            }
        }

        /// <summary>
        /// Decodes the whole array with Encoding.Default and trims NUL bytes from both ends, so
        /// "1234" followed by zeros gives "1234". A null array makes GetString throw, and the
        /// method then returns "Error".
        /// </summary>
        private string ConvertBytetoString(byte[] bytedata)
        {
            try
            {
                return Encoding.Default.GetString(bytedata).Trim('\0');
            }
            catch
            {
                return "Error";
            }
        }

        /// <summary>
        /// Encodes with UTF-8 rather than Encoding.Default. A null string makes GetBytes throw, and
        /// the method then returns null.
        /// </summary>
        private byte[] ConvertStringtoByte(string stringdata)
        {
            try
            {
                return Encoding.UTF8.GetBytes(stringdata);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// new string(char, i) repeats the character i times, so with i = 1 a byte becomes a
        /// one-character string.
        /// </summary>
        private string BytetoString(byte myString, int i)
        {
            try
            {
                return new string(Convert.ToChar(myString), i);
            }
            catch
            {
                return "Error";
            }
        }
    }

    /// <summary>
    /// Plain holder for four public string fields, with no behaviour of its own.
    /// </summary>
    public class KOVEN_Object
    {
        public string STX;
        public string ETX;
        public string FS;
        public string RS;
    }
}
