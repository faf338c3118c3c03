/*
 * Drives a serial-attached card terminal through a native library to approve or cancel card and
 * cash-receipt payments for a POS bill. CreditCard opens the serial port from the store's device
 * settings and maps KIND to a four-character message type. It then calls CAT_REQUEST, which builds
 * a fixed-width text request mostly from an AccCreditReq, sends it, and turns a terminal return of
 * 1 into a POSAC stored in ReturnPOSAC. The two cancel types first read the earlier approval
 * number from stored payment rows into the shared Appno field. The record classes below give every
 * property a padded default of fixed width, so text concatenated from them keeps each field at a
 * set offset.
 */
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Retail.BusinessLayer
{
    #region JTNet_Cat

    /// <summary>
    /// Holds per-instance state across calls: the reply buffer, Appno, Message and ReturnPOSAC.
    /// CreditCard sets up the serial port before each request, so calling CAT_REQUEST directly
    /// skips that setup and relies on whatever port the native library last opened.
    /// </summary>
    public class JTNet_Cat
    {
        /// <summary>
        /// CreditCard treats a return of exactly 1 as success; any other value stops the call
        /// before a request is built.
        /// </summary>
        [DllImport("JTPayPosSEQD.dll")]
        public static extern int FN_TPAYPOS_SERIAL_SET(int SerialPortNo, int SerialBaud);

        /// <summary>
        /// Both callers pass 0 and 1 as the first two arguments. The native side writes its reply
        /// into the array, and the callers read that array only after this returns 1, apart from
        /// the cash path, which decodes it first.
        /// </summary>
        [DllImport("JTPayPosSEQD.dll")]
        public static extern int FN_TPAYPOS_AUTH_SERIAL(int nJobKind, int DLKind, byte[] InputMsg, int InputLen, [MarshalAs(UnmanagedType.LPArray)]byte[] returnData);

        /// <summary>
        /// Every request on this instance shares this single 1024-byte buffer and nothing here
        /// clears it between calls. Both reply parsers decode the whole buffer, not just the reply
        /// length.
        /// </summary>
        byte[] returnData = new byte[1024];

        /// <summary>
        /// Last failure text from CreditCard: a port failure, a false result from CAT_REQUEST, or
        /// an exception's message. It is not reset when a call starts, so a successful call leaves
        /// the previous text in place.
        /// </summary>
        private string Message;
        /// <summary>
        /// Result of the most recent FN_TPAYPOS_SERIAL_SET call.
        /// </summary>
        private int SRSET;

        //승인번호
        private string Appno = string.Empty;
        private string CardCode = string.Empty;
        private string CardName = string.Empty;
        private string Franchise = string.Empty;
        private string CardNo = string.Empty;

        /// <summary>
        /// Reset to null when CreditCard starts and in its catch block, so it is non-null only
        /// after a terminal return of 1 with no later exception.
        /// </summary>
        public POSAC ReturnPOSAC { get; set; }

        /// <summary>
        /// This opens the serial port configured for device "V00" of the logged-in store and POS,
        /// then runs one request chosen by KIND. ReturnPOSAC is set only when the terminal
        /// returns 1.
        /// </summary>
        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            try
            {
                ReturnPOSAC = null;
                // The `as` cast yields null when the lookup returns something other than a
                // POSDevice, and the next line then throws. The catch below turns that into
                // Message.
                POSDevice posDevice = new DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                // The device row stores its port settings as an XML string, which is deserialized
                // here to read BaudRate.
                PortProperty propDevice = (PortProperty)Util.ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), posDevice.PortProperty);
                // The port text has "Com" or "COM" removed and is trimmed before parsing, so
                // "COM3" becomes 3. Text that still isn't an integer throws FormatException, which
                // ends in the catch block.
                SRSET = FN_TPAYPOS_SERIAL_SET(Convert.ToInt32(posDevice.Port.ToString().Replace("Com", "").Replace("COM", "").Trim()), Convert.ToInt32(propDevice.BaudRate));

                bool chk = false;
                if (SRSET != 1)
                {
                    Message = "단말기 Serial 포트 확인 요망.";
                    return;
                }

                // KIND 0 maps to 1010, 1 to 1050, 2 to 5010 and 3 to 5050. Any other value leaves
                // chk false, so it gets the same failure message as a declined request.
                if (KIND == 0)
                {
                    chk = CAT_REQUEST("1010", posh, Inst);
                }
                else if (KIND == 1)
                {
                    chk = CAT_REQUEST("1050", posh, Inst);
                }
                else if (KIND == 2)
                {
                    chk = CAT_REQUEST("5010", posh, Inst);
                }
                else if (KIND == 3)
                {
                    chk = CAT_REQUEST("5050", posh, Inst);
                }

                if (chk == false)
                {
                    Message = "거래취소";
                    return;
                }
            }
            catch (Exception e)
            {
                Message = e.Message;
                ReturnPOSAC = null;
            }
        }

        /// <summary>
        /// Used by the 1050 lookup. It copies Appno only from card rows paid with PF102.
        /// </summary>
        private void getAppno(POSAC p)
        {
            if (p.PaymentType == "PF102")
            {
                Appno = p.Appno;
            }
        }

        /// <summary>
        /// Used by the 5050 lookup. It copies Appno only from rows paid with PF100, in the same way
        /// as getAppno.
        /// </summary>
        private void getAppno2(POSAC p)
        {
            if (p.PaymentType == "PF100")
            {
                Appno = p.Appno;
            }
        }

        /// <summary>
        /// 결제 처리.
        /// </summary>
        /// <returns></returns>
        public bool CAT_REQUEST(string sType, POSH Posh, string Inst)
        {
            try
            {
                bool chk = false;

                string strResult = string.Empty;

                string data = string.Empty;

                // The net amount is Total minus Tax. Any minus sign is dropped, and the result is
                // left-padded to nine characters. For example, Total 11000 and Tax 1000 give
                // "000010000" and Tax "000001000". A negative bill of -11000 and -1000 also gives
                // "000010000". The decimal's own text is used, so a value with a fractional scale
                // keeps its point. Text longer than nine characters is not cut and widens the
                // message.
                string Amount = (Convert.ToDecimal(Posh.Total) - Convert.ToDecimal(Posh.Tax)).ToString().Replace("-", "").PadLeft(9, '0');
                string Tax = (Convert.ToDecimal(Posh.Tax)).ToString().Replace("-", "").PadLeft(9, '0');

                // Only the credit object is filled with shared fields. The cash path takes
                // MsgType, MsgSeqNo, the amounts and the trailing fields from accCreditReq, and
                // only four fields from accCashReq.
                AccCreditReq accCreditReq = new AccCreditReq();
                AccCashReq accCashReq = new AccCashReq();

                #region 결제데이터들 셋팅.

                // Every value set here must keep the width that DefaultValue gave the field. The
                // terminal message is plain concatenation with no separators, so a wrong width
                // shifts every later field.
                accCreditReq.MsgType = sType; //전문종별
                accCreditReq.AidInfo = new string(' ', 2); //부모 site id
                // This is a fixed 16-character literal, exactly the field width.
                accCreditReq.PosSerialNo = "JPTP150800015CB5";
                accCreditReq.CatKind = "0"; //CAT KIN
                accCreditReq.Amount = Amount; //거래금액
                accCreditReq.TaxAmt = Tax;// 세금
                // The tip and non-taxable amounts are always sent as nine zeros.
                accCreditReq.TipAmt = new string('0', 9); //봉사료
                // Pads the instalment months to two digits, so "3" becomes "03" and an empty
                // string becomes "00". A null Inst throws, and longer text is not shortened.
                accCreditReq.InstMonth = Inst.PadLeft(2, '0'); //할부
                accCreditReq.NTaxAmt = new string('0', 9); //비과세
                accCreditReq.MediaCode = new string(' ', 2); //매체코드
                accCreditReq.GasInfo = new string(' ', 24); //주유소 정보?
                accCreditReq.Reserved = new string(' ', 32); //예약필드
                accCreditReq.AddInfo1 = new string(' ', 16); //거래시 요구사항
                accCreditReq.AddInfo2 = new string(' ', 32); //화물인식
                accCreditReq.AddInfo3 = new string(' ', 128); //부가정보
                Random rad = new Random();
                int randNum = rad.Next(0, 999);
                // The sequence number is 12 characters: "POS", six HHmmss digits and three random
                // digits from 000 to 998. For example, a random value of 42 gives "POS" plus the
                // time plus "042".
                accCreditReq.MsgSeqNo = "POS" + DateTime.Now.ToString("HHmmss") + randNum.ToString().PadLeft(3, '0');

                #endregion

                if (sType == "1010" || sType == "1050") //카드
                {
                    // A new approval leaves the three earlier-approval fields as spaces.
                    if (sType == "1010")
                    {
                        accCreditReq.AuthDate = new string(' ', 6); //원승인일자
                        accCreditReq.AuthNo = new string(' ', 12); //원승인번호
                        accCreditReq.RetrievalNo = new string(' ', 12); //원거래번호
                    }
                    else if (sType == "1050")
                    {
                        DLPOSAC dlPOSAC = new DLPOSAC();

                        // Looks up stored PF102 card payments for the same store, POS, bill type,
                        // HDATE and LINK_ID. The two "%" arguments act as wildcards for the
                        // sequence number and company.
                        CommandParameter param = dlPOSAC.sp_POSAC_Get(Posh.Store_CODE, Posh.POS_CODE, Posh.BillType, "%",                           //  [ POSAC_SEQNO,
                                                                                                                "%",                           //    POSAC_CD_COMPANY         
                                                                                                               "PF102",                           //    MST_CD_PAYMENT         
                                                                                                               Posh.HDATE,                          //POSAC_HDATE,
                                                                                                               Posh.HDATE,                         //  [ POSAC_APP_DATE]
                                                                                                               Posh.LINK_ID                  //  [POSAC_LINK_ID
                                                                                                              );

                        List<CommandParameter> paramList = new List<CommandParameter>();
                        paramList.Add(param);

                        CDataLayerBase dataLayer = new CDataLayerBase();
                        // paramList is passed by ref, and the result for the procedure is then
                        // found by its CommandText. Another procedure name would not be found by
                        // the Find below.
                        dataLayer.GetDataSetProc(ref paramList);

                        param = paramList.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                        // Appno is an instance field. Only rows whose PaymentType is PF102
                        // overwrite it, so the last matching row wins. If no row matches, Appno
                        // is left empty.
                        Appno = string.Empty;
                        dlPOSAC.FillData(param).ForEach(p => { getAppno(p); });

                        // Drops the first two characters of HDATE and keeps the next six. An HDATE
                        // shorter than eight characters throws ArgumentOutOfRangeException.
                        accCreditReq.AuthDate = Posh.HDATE.Substring(2, 6); ; //원승인일자
                        // Appno is right-padded with spaces, as in the cash path, so the
                        // 12-character AuthNo field keeps its width.
                        accCreditReq.AuthNo = Appno.PadRight(12, ' ');//원승인번호
                        // The retrieval number stays blank for cancels as well, so only the date
                        // and approval number identify the earlier sale.
                        accCreditReq.RetrievalNo = new string(' ', 12); //원거래번호                        
                    }

                    //결합한 승인 메세지.
                    data = accCreditReq.MsgType
                            + accCreditReq.AidInfo
                            + accCreditReq.MsgSeqNo
                            + accCreditReq.PosSerialNo
                            + accCreditReq.CatKind
                            + accCreditReq.Amount
                            + accCreditReq.TaxAmt
                            + accCreditReq.TipAmt
                            + accCreditReq.InstMonth
                            + accCreditReq.NTaxAmt
                            + accCreditReq.AuthDate
                            + accCreditReq.AuthNo
                            + accCreditReq.RetrievalNo
                            + accCreditReq.MediaCode
                            + accCreditReq.GasInfo
                            + accCreditReq.Reserved
                            + accCreditReq.AddInfo1
                            + accCreditReq.AddInfo2
                            + accCreditReq.AddInfo3;

                    // The request string joins all AccCreditReq fields in their declaration order.
                    // With every width kept, it is 337 characters. All of that text is ASCII, so
                    // UTF-8 gives one byte per character and the length sent is 337.
                    byte[] transferData = StringToByte(data);

                    //승인 서버 연결.
                    if (FN_TPAYPOS_AUTH_SERIAL(0, 1, transferData, transferData.Length, returnData) == 1)
                    {
                        // The whole buffer is decoded with Encoding.Default. The offsets below
                        // index decoded characters, not raw bytes, so a multi-byte character
                        // earlier in the reply shifts every later field.
                        char[] resChar = ByteToChar(returnData);
                        ReturnPOSAC = new POSAC();
                        // The POSAC records the full Total including tax, while the request's
                        // Amount was Total minus Tax.
                        ReturnPOSAC.Amount = Posh.Total;
                        ReturnPOSAC.Tax = Posh.Tax;
                        // CardName is read from characters 148–153, and the next line reads
                        // CardCompanyNo from 144–147. IN_CODE below reads those same four
                        // characters.
                        ReturnPOSAC.CardName = (resChar[148].ToString() + resChar[149].ToString() + resChar[150].ToString() + resChar[151].ToString() + resChar[152].ToString() + resChar[153].ToString()).Trim();
                        ReturnPOSAC.CardCompanyNo = (resChar[144].ToString() + resChar[145].ToString() + resChar[146].ToString() + resChar[147].ToString()).Trim();
                        ReturnPOSAC.CardTransactionID = (resChar[185].ToString() + resChar[186].ToString() + resChar[187].ToString() + resChar[188].ToString() + resChar[189].ToString() + resChar[190].ToString() + resChar[191].ToString() + resChar[192].ToString() + resChar[193].ToString() + resChar[194].ToString()).Trim();
                        // The approval number is read from characters 99–106, eight characters,
                        // trimmed. A cancel lookup later reads this value back from the stored
                        // PF102 row.
                        ReturnPOSAC.Appno = (resChar[99].ToString() + resChar[100].ToString() + resChar[101].ToString() + resChar[102].ToString() + resChar[103].ToString() + resChar[104].ToString() + resChar[105].ToString() + resChar[106].ToString()).Trim();
                        ReturnPOSAC.IN_Name = (resChar[167].ToString() + resChar[168].ToString()).Trim();
                        ReturnPOSAC.IN_CODE = (resChar[144].ToString() + resChar[145].ToString() + resChar[146].ToString() + resChar[147].ToString()).Trim();
                        // IDNo is read from characters 368–386, nineteen characters, trimmed.
                        ReturnPOSAC.IDNo = (resChar[368].ToString() + resChar[369].ToString() + resChar[370].ToString() + resChar[371].ToString() + resChar[372].ToString() + resChar[373].ToString() + resChar[374].ToString() + resChar[375].ToString() + resChar[376].ToString() + resChar[377].ToString() + resChar[378].ToString() + resChar[379].ToString() + resChar[380].ToString() + resChar[381].ToString() + resChar[382].ToString() + resChar[383].ToString() + resChar[384].ToString() + resChar[385].ToString() + resChar[386].ToString()).Trim();
                        // AppDate is the local clock time when the reply is parsed, not a time
                        // taken from the reply.
                        ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // AppType is "1" for an approval and "2" for a cancel. The cash branch
                        // uses the same mapping.
                        if (sType == "1010")
                        {
                            ReturnPOSAC.AppType = "1";
                        }
                        else if (sType == "1050")
                        {
                            ReturnPOSAC.AppType = "2";
                        }
                        // ExpDate and CardSwipeMethod are fixed values; nothing in the reply sets
                        // them.
                        ReturnPOSAC.ExpDate = "****"; //암호화된 카드 임시 번호
                        ReturnPOSAC.InMM = Inst;
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                        chk = true;
                    }
                    else
                    {
                        chk = false; //연결실패
                    }
                }
                else if (sType == "5010" || sType == "5050") // 현금
                {
                    if (sType == "5010")
                    {
                        // A new cash approval sends blank earlier-approval fields and a blank
                        // cancel reason.
                        accCashReq.AuthDate = new string(' ', 6); //원승인일자
                        accCashReq.AuthNo = new string(' ', 12); //원승인번호,원 거래번호
                        accCashReq.CanReason = new string(' ', 1); //취소사유
                        accCashReq.DealerDiv = "0"; //식별번호 구분
                    }
                    else if (sType == "5050")
                    {
                        // This repeats the card-cancel lookup, but filters on PF100 and collects
                        // Appno through getAppno2.
                        DLPOSAC dlPOSAC = new DLPOSAC();

                        CommandParameter param = dlPOSAC.sp_POSAC_Get(Posh.Store_CODE, Posh.POS_CODE, Posh.BillType, "%",//  [ POSAC_SEQNO,
                                                                                                                "%",                           //    POSAC_CD_COMPANY         
                                                                                                               "PF100",                           //    MST_CD_PAYMENT         
                                                                                                               Posh.HDATE,                          //POSAC_HDATE,
                                                                                                               Posh.HDATE,                         //  [ POSAC_APP_DATE]
                                                                                                               Posh.LINK_ID                  //  [POSAC_LINK_ID
                                                                                                              );

                        List<CommandParameter> paramList = new List<CommandParameter>();
                        paramList.Add(param);

                        CDataLayerBase dataLayer = new CDataLayerBase();
                        dataLayer.GetDataSetProc(ref paramList);

                        param = paramList.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                        // Resetting Appno stops a value from an earlier call carrying over. When
                        // no row matches, AuthNo becomes twelve spaces.
                        Appno = string.Empty;
                        dlPOSAC.FillData(param).ForEach(p => { getAppno2(p); });


                        accCashReq.AuthDate = Posh.HDATE.Substring(2, 6); //원승인일자
                        accCashReq.AuthNo = Appno.PadRight(12, ' ');//원승인번호,원 거래번호
                        // The cancel reason "3" is sent only for 5050. The 5010 path sends a
                        // space.
                        accCashReq.CanReason = "3"; //취소사유
                        accCashReq.DealerDiv = "0";
                    }

                    //결합한 메세지 생성.
                    data = accCreditReq.MsgType
                            + accCreditReq.MsgSeqNo
                            + accCashReq.DealerDiv
                            + accCreditReq.Amount
                            + accCreditReq.TaxAmt
                            + accCreditReq.TipAmt
                            + accCreditReq.NTaxAmt
                            + accCashReq.AuthDate
                            + accCashReq.AuthNo
                            + accCashReq.CanReason
                            + accCreditReq.Reserved
                            + accCreditReq.AddInfo1
                            + accCreditReq.AddInfo2
                            + accCreditReq.AddInfo3;

                    // The cash request follows AccCashReq's property order, with 280 characters
                    // when all widths are kept. It takes DealerDiv, AuthDate, AuthNo and CanReason
                    // from accCashReq. Everything else, including the amounts, comes from
                    // accCreditReq, so accCashReq's own amount fields are never sent.
                    byte[] transferData = StringToByte(data);

                    //승인 서버 연결.
                    var connectResult = (FN_TPAYPOS_AUTH_SERIAL(0, 1, transferData, transferData.Length, returnData));

                    // The buffer is decoded before the result is checked, so this runs even when
                    // the terminal returns a failure.
                    strResult = ByteToString(returnData);


                    if (connectResult == 1)
                    {
                        // Splits on single spaces, so each run of consecutive spaces adds empty
                        // entries, and indices 64 and 133 count those empties. A reply with too
                        // few tokens throws IndexOutOfRangeException after ReturnPOSAC is
                        // assigned. CreditCard's catch then clears it.
                        string[] arrData = strResult.Split(' ');

                        ReturnPOSAC = new POSAC();
                        ReturnPOSAC.Amount = Posh.Total;
                        ReturnPOSAC.Tax = Posh.Tax;
                        ReturnPOSAC.Appno = arrData[64].Trim();
                        ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        if (sType == "5010")
                        {
                            ReturnPOSAC.AppType = "1";
                        }
                        else if (sType == "5050")
                        {
                            ReturnPOSAC.AppType = "2";
                        }
                        ReturnPOSAC.ExpDate = "****"; //암호화된 카드 임시 번호
                        ReturnPOSAC.IDNo = arrData[133].Trim();
                        ReturnPOSAC.InMM = Inst;
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                        chk = true;
                    }
                    else
                    {
                        chk = false; //연결실패
                    }
                }


                return chk;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Encodes the request as UTF-8, while both reply helpers below decode with
        /// Encoding.Default. Encoding.Default is the system ANSI code page on .NET Framework and
        /// UTF-8 on .NET Core and later, so request and reply can use different encodings.
        /// </summary>
        private byte[] StringToByte(string String)
        {
            return System.Text.Encoding.UTF8.GetBytes(String);
        }
        private string ByteToString(byte[] Byte)
        {
            return System.Text.Encoding.Default.GetString(Byte);
        }
        /// <summary>
        /// Returns decoded characters, not bytes, so the array can be shorter than the 1024-byte
        /// buffer. CAT_REQUEST's fixed offsets are positions in this array.
        /// </summary>
        private char[] ByteToChar(byte[] Byte)
        {
            return System.Text.Encoding.Default.GetChars(Byte);
        }
    }
    #endregion


    #region JTNet_Object

    /// <summary>
    /// Has only an empty constructor and carries no state.
    /// </summary>
    public class JTNet_Object
    {
        public JTNet_Object()
        {

        }
    }

    /// <summary>
    /// Field widths for the card request. Declaration order matches the order CAT_REQUEST
    /// concatenates, and the default widths total 337 characters.
    /// </summary>
    public class AccCreditReq
    {

        public AccCreditReq()
        {
            DefaultValue();
        }

        public string MsgType { get; set; }
        public string AidInfo { get; set; }
        public string MsgSeqNo { get; set; }
        public string PosSerialNo { get; set; }
        public string CatKind { get; set; }
        public string Amount { get; set; }
        public string TaxAmt { get; set; }
        public string TipAmt { get; set; }
        public string InstMonth { get; set; }
        public string NTaxAmt { get; set; }
        public string AuthDate { get; set; }
        public string AuthNo { get; set; }
        public string RetrievalNo { get; set; }
        public string MediaCode { get; set; }
        public string GasInfo { get; set; }
        public string Reserved { get; set; }
        public string AddInfo1 { get; set; }
        public string AddInfo2 { get; set; }
        public string AddInfo3 { get; set; }

        /// <summary>
        /// Also callable later to reset every field. Unlike CreditAuthReq, the amount fields
        /// default to spaces, so CAT_REQUEST overwrites them before sending.
        /// </summary>
        public void DefaultValue()
        {
            try
            {
                MsgType = new string(' ', 4);
                AidInfo = new string(' ', 2);
                MsgSeqNo = new string(' ', 12);
                PosSerialNo = new string(' ', 16);
                CatKind = new string(' ', 1);
                Amount = new string(' ', 9);
                TaxAmt = new string(' ', 9);
                TipAmt = new string(' ', 9);
                InstMonth = new string(' ', 2);
                NTaxAmt = new string(' ', 9);
                AuthDate = new string(' ', 6);
                AuthNo = new string(' ', 12);
                RetrievalNo = new string(' ', 12);
                MediaCode = new string(' ', 2);
                GasInfo = new string(' ', 24);
                Reserved = new string(' ', 32);
                AddInfo1 = new string(' ', 16);
                AddInfo2 = new string(' ', 32);
                AddInfo3 = new string(' ', 128);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Card reply layout with widths totalling 606 characters. Its AuthDate is twelve characters,
    /// against six in AccCreditReq.
    /// </summary>
    public class AccCreditRes
    {
        public AccCreditRes()
        {
            DefaultValue();
        }

        public string MsgType { get; set; }
        public string MsgSeqNo { get; set; }
        public string SiteID { get; set; }
        public string RepCode { get; set; }
        public string RepMsg { get; set; }
        public string AuthNo { get; set; }
        public string AuthDate { get; set; }
        public string RetrievalNo { get; set; }
        public string TotAmt { get; set; }
        public string IssCode { get; set; }
        public string IssName { get; set; }
        public string BuyCode { get; set; }
        public string BuyName { get; set; }
        public string ShopNo { get; set; }
        public string BuyType { get; set; }
        public string CardType { get; set; }
        public string EtcAmt { get; set; }
        public string EventPoint { get; set; }
        public string UsePoint { get; set; }
        public string TotPoint { get; set; }
        public string GiftReAmt { get; set; }
        public string PointInfo1 { get; set; }
        public string PointInfo2 { get; set; }
        public string PrintCardNo { get; set; }
        public string AddInfo { get; set; }
        public string Reserved { get; set; }
        public string PrintMsg1 { get; set; }
        public string PrintMsg2 { get; set; }
        public string PrintMsg3 { get; set; }
        public string PrintMsg4 { get; set; }
        public string PrintMsg5 { get; set; }
        public string PrintMsg6 { get; set; }


        /// <summary>
        /// Sets every property to spaces of its width. Exceptions would propagate unchanged through
        /// the rethrow.
        /// </summary>
        public void DefaultValue()
        {
            try
            {
                MsgType = new string(' ', 4);
                MsgSeqNo = new string(' ', 12);
                SiteID = new string(' ', 10);
                RepCode = new string(' ', 4);
                RepMsg = new string(' ', 64);
                AuthNo = new string(' ', 12);
                AuthDate = new string(' ', 12);
                RetrievalNo = new string(' ', 12);
                TotAmt = new string(' ', 9);
                IssCode = new string(' ', 4);
                IssName = new string(' ', 20);
                BuyCode = new string(' ', 4);
                BuyName = new string(' ', 20);
                ShopNo = new string(' ', 15);
                BuyType = new string(' ', 1);
                CardType = new string(' ', 2);
                EtcAmt = new string(' ', 9);
                EventPoint = new string(' ', 9);
                UsePoint = new string(' ', 9);
                TotPoint = new string(' ', 9);
                GiftReAmt = new string(' ', 9);
                PointInfo1 = new string(' ', 60);
                PointInfo2 = new string(' ', 60);
                PrintCardNo = new string(' ', 20);
                AddInfo = new string(' ', 16);
                Reserved = new string(' ', 32);
                PrintMsg1 = new string(' ', 28);
                PrintMsg2 = new string(' ', 28);
                PrintMsg3 = new string(' ', 28);
                PrintMsg4 = new string(' ', 28);
                PrintMsg5 = new string(' ', 28);
                PrintMsg6 = new string(' ', 28);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Cash request layout whose property order and 280-character total match the string
    /// CAT_REQUEST builds for 5010 and 5050.
    /// </summary>
    public class AccCashReq
    {
        public AccCashReq()
        {
            DefaultValue();
        }

        public string MsgType { get; set; }
        public string MsgSeqNo { get; set; }
        public string DealerDiv { get; set; }
        public string Amount { get; set; }
        public string TaxAmt { get; set; }
        public string TipAmt { get; set; }
        public string NTaxAmt { get; set; }
        public string AuthDate { get; set; }
        public string AuthNo { get; set; }
        public string CanReason { get; set; }
        public string Reserved { get; set; }
        public string AddInfo1 { get; set; }
        public string AddInfo2 { get; set; }
        public string AddInfo3 { get; set; }

        public void DefaultValue()
        {
            try
            {
                MsgType = new string(' ', 4);
                MsgSeqNo = new string(' ', 12);
                DealerDiv = new string(' ', 1);
                Amount = new string(' ', 9);
                TaxAmt = new string(' ', 9);
                TipAmt = new string(' ', 9);
                NTaxAmt = new string(' ', 9);
                AuthDate = new string(' ', 6);
                AuthNo = new string(' ', 12);
                CanReason = new string(' ', 1);
                Reserved = new string(' ', 32);
                AddInfo1 = new string(' ', 16);
                AddInfo2 = new string(' ', 32);
                AddInfo3 = new string(' ', 128);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Cash reply layout with widths totalling 482 characters. Each field it shares with
    /// AccCreditRes has the same width there.
    /// </summary>
    public class AccCashRes
    {
        public AccCashRes()
        {
            DefaultValue();
        }

        public string MsgType { get; set; }
        public string MsgSeqNo { get; set; }
        public string SiteID { get; set; }
        public string RepCode { get; set; }
        public string RepMsg { get; set; }
        public string AuthNo { get; set; }
        public string AuthDate { get; set; }
        public string RetrievalNo { get; set; }
        public string TotAmt { get; set; }
        public string IssName { get; set; }
        public string EventPoint { get; set; }
        public string UsePoint { get; set; }
        public string TotPoint { get; set; }
        public string PointInfo1 { get; set; }
        public string PrintCardNo { get; set; }
        public string AddInfo { get; set; }
        public string Reserved { get; set; }
        public string PrintMsg1 { get; set; }
        public string PrintMsg2 { get; set; }
        public string PrintMsg3 { get; set; }
        public string PrintMsg4 { get; set; }
        public string PrintMsg5 { get; set; }
        public string PrintMsg6 { get; set; }

        public void DefaultValue()
        {
            try
            {
                MsgType = new string(' ', 4);
                MsgSeqNo = new string(' ', 12);
                SiteID = new string(' ', 10);
                RepCode = new string(' ', 4);
                RepMsg = new string(' ', 64);
                AuthNo = new string(' ', 12);
                AuthDate = new string(' ', 12);
                RetrievalNo = new string(' ', 12);
                TotAmt = new string(' ', 9);
                IssName = new string(' ', 20);
                EventPoint = new string(' ', 9);
                UsePoint = new string(' ', 9);
                TotPoint = new string(' ', 9);
                PointInfo1 = new string(' ', 60);
                PrintCardNo = new string(' ', 20);
                AddInfo = new string(' ', 16);
                Reserved = new string(' ', 32);
                PrintMsg1 = new string(' ', 28);
                PrintMsg2 = new string(' ', 28);
                PrintMsg3 = new string(' ', 28);
                PrintMsg4 = new string(' ', 28);
                PrintMsg5 = new string(' ', 28);
                PrintMsg6 = new string(' ', 28);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Widths total 517 characters. The four amount fields default to nine zeros and every other
    /// field to spaces, ending with a one-space cr field.
    /// </summary>
    public class CreditAuthReq
    {

        public CreditAuthReq()
        {
            DefaultValue();
        }

        public string MsgType { get; set; } //전문종류
        public string SiteID { get; set; }//SI트ID
        public string MsgSeqNo { get; set; }//전문고유번호
        public string MsgMakeTime { get; set; }//전문생성일자
        public string Wcc { get; set; }    //상품권 입력유무
        public string Track2Data { get; set; }//Track2 카드 정보
        public string InstMonth { get; set; }//할부 개월수
        public string Amount { get; set; }//거래금액
        public string TaxAmt { get; set; }//세금
        public string TipAmt { get; set; }//봉사료
        public string Currency { get; set; }//거래 화폐단위
        public string AuthDate { get; set; }//어승인 일자
        public string AuthNo { get; set; }//원승인 번호
        public string RetrievalNo { get; set; }//원거래 번호
        public string EmvFcdo { get; set; }//EMVfallback code(무조건스페이스)
        public string MediaCode { get; set; }//매체코드(CA:컬처캐쉬,BG:빌게이츠)
        public string ServiceCode { get; set; }//3번TRACK2SERVICE CODE
        public string NTaxAmt { get; set; }//비과세금액(무조건 0)
        public string PinNo { get; set; }//PIN번호(unionpay카드사만)(무조건스페이스)
        public string GasInfo { get; set; }//주유소전송정보(무조건 스페이스)
        public string SubBusiness { get; set; }//보조가맹점번호
        public string PosNo { get; set; }//POS번호
        public string AddInfo1 { get; set; }//추가정보(19자)
        public string AddInfo2 { get; set; }//신차구입정보/화물운송사업자등록번호정보(19자)
        public string Reserved { get; set; }//무조건 space
        public string SignFlag { get; set; }//서명전송 여부값
        public string cr { get; set; }//전문 마지막 공백(전문 완료)

        public void DefaultValue()
        {
            try
            {
                MsgType = new string(' ', 4);
                SiteID = new string(' ', 10);
                MsgSeqNo = new string(' ', 12);
                MsgMakeTime = new string(' ', 12);
                Wcc = new string(' ', 1);
                Track2Data = new string(' ', 100);
                InstMonth = new string(' ', 2);
                Amount = new string('0', 9);
                TaxAmt = new string('0', 9);
                TipAmt = new string('0', 9);
                Currency = new string(' ', 3);
                AuthDate = new string(' ', 6);
                AuthNo = new string(' ', 12);
                RetrievalNo = new string(' ', 12);
                EmvFcdo = new string(' ', 3);
                MediaCode = new string(' ', 2);
                ServiceCode = new string(' ', 8);
                NTaxAmt = new string('0', 9);
                PinNo = new string(' ', 18);
                GasInfo = new string(' ', 24);
                SubBusiness = new string(' ', 10);
                PosNo = new string(' ', 16);
                AddInfo1 = new string(' ', 32);
                AddInfo2 = new string(' ', 128);
                Reserved = new string(' ', 64);
                SignFlag = new string(' ', 1);
                cr = new string(' ', 1);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Widths total 382 characters. As in CreditAuthReq, the amount fields default to nine zeros
    /// and everything else to spaces.
    /// </summary>
    public class CashAuthReq
    {

        public CashAuthReq()
        {
            DefaultValue();
        }

        public string MsgType { get; set; } //전문종류
        public string SiteID { get; set; }//SI트ID
        public string MsgSeqNo { get; set; }//전문고유번호
        public string MsgMakeTime { get; set; }//전문생성일자
        public string Wcc { get; set; }    //상품권 입력유무
        public string Track2Data { get; set; }//Track2 카드 정보
        public string Amount { get; set; }//거래금액
        public string TaxAmt { get; set; }//세금
        public string TipAmt { get; set; }//봉사료
        public string DealerDiv { get; set; }//소득공제/지출증빙구분
        public string AuthDate { get; set; }//원승인 일자
        public string AuthNo { get; set; }//원승인 번호
        public string CanReason { get; set; }//무조건 space
        public string NTaxAmt { get; set; }//비과세금액(무조건 0)
        public string SubBusiness { get; set; }//보조가맹점정보
        public string AddInfo1 { get; set; }//추가정보(19자)
        public string AddInfo2 { get; set; }//신차구입/화물 정보
        public string AddInfo3 { get; set; }//추가정보(37자)
        public string cr { get; set; }//전문 마지막 공백(전문 완료)

        /// <summary>
        /// Unlike the other DefaultValue methods, this one has no try block, so it behaves the same
        /// without the rethrow wrapper.
        /// </summary>
        public void DefaultValue()
        {
            MsgType = new string(' ', 4);
            SiteID = new string(' ', 10);
            MsgSeqNo = new string(' ', 12);
            MsgMakeTime = new string(' ', 12);
            Wcc = new string(' ', 1);
            Track2Data = new string(' ', 100);
            Amount = new string('0', 9);
            TaxAmt = new string('0', 9);
            TipAmt = new string('0', 9);
            DealerDiv = new string(' ', 1);
            AuthDate = new string(' ', 6);
            AuthNo = new string(' ', 12);
            CanReason = new string(' ', 1);
            NTaxAmt = new string('0', 9);
            SubBusiness = new string(' ', 10);
            AddInfo1 = new string(' ', 16);
            AddInfo2 = new string(' ', 32);
            AddInfo3 = new string(' ', 128);
            cr = new string(' ', 1);
        }
    }

    #endregion
}
