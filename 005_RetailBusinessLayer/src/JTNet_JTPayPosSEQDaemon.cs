/*
 * Builds a fixed-width request message for a card sale (KIND 0 or 1) or a cash sale (KIND 2 or 3)
 * from a POSH sale header, sends it through the native FN_JTDMAUTHREQ call, and copies fields at
 * fixed offsets of the reply into a new POSAC. CreditCard is the entry point: it picks Make_Card
 * or Make_Cash, sends the result and fills ReturnPOSAC. For KIND 1 and 3 the builders first query
 * stored POSAC rows to recover an earlier approval number, passing it through the Appno and IDNo
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using Retail.DataLayer;
using Retail.Object;
using Retail.DataAccess;
using Retail.BusinessLayer;



namespace Retail.BusinessLayer
{
    public class JTNet_JTPayPosSEQDaemon
    {
        [System.Runtime.InteropServices.DllImport("JTPosSeqDmDll.dll")]
        public static extern int FN_JTDMABLITY(string ReqBuf, int ReqBufLen, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] ResBuf, int MinTimeOut);
        /// <summary>
        /// CreditCard passes the request with its length in characters, a 2048-byte buffer that the
        /// DLL fills with the reply, and 1 as the last argument; only a return value of 1 leads to
        /// the reply being parsed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("JTPosSeqDmDll.dll")]
        public static extern int FN_JTDMAUTHREQ(string ReqBuf, int ReqBufLen, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] ResBuf, int MinTimeOut);


        /// <summary>
        /// Appno and IDNo are scratch values shared by the builders: each lookup resets them to
        /// empty and reads them back straight after, so nothing carries over between calls.
        /// </summary>
        private string Appno = string.Empty;
        private string CardCode = string.Empty;
        private string CardName = string.Empty;
        private string Franchise = string.Empty;
        private string CardNo = string.Empty;
        private string IDNo = string.Empty;
        private byte[] returnData = new byte[1024];

        /// <summary>
        /// Reset to null at the start of every CreditCard call and assigned only when a reply
        /// arrives whose first two characters are not "00"; a caller that finds null got no parsed
        /// result.
        /// </summary>
        public Retail.Object.POSAC ReturnPOSAC { get; set; }

        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            try
            {
                ReturnPOSAC = null;
                string req = string.Empty;
                byte[] returnData = new byte[2048];

                // For any KIND outside 0 to 3, req stays empty and is still sent with length 0.
                if (KIND == 0 || KIND == 1)
                    req = Make_Card(posh, KIND, Inst);
                else if (KIND == 2 || KIND == 3)
                    req = Make_Cash(posh, KIND, Inst);

                if (FN_JTDMAUTHREQ(req, req.Length, returnData, 1) == 1)
                {
                    string res = ByteToString(returnData);

                    // The offsets below count decoded characters, not bytes, so they line up with
                    // the reply only while ByteToString yields one character per byte before each
                    // field.
                    if (res.Substring(0, 2) != "00")
                    {
                        //전송 결과 트랜잭션 저장
                        ReturnPOSAC = new POSAC();

                        ReturnPOSAC.Amount = posh.Total;
                        ReturnPOSAC.Tax = posh.Tax;
                        ReturnPOSAC.Appno = res.Substring(104, 12).Trim();
                        ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        ReturnPOSAC.CardName = res.Substring(159, 4).Trim();
                        ReturnPOSAC.CardCompanyNo = res.Substring(155, 4).Trim();
                        ReturnPOSAC.IN_Name = res.Substring(177, 4).Trim();
                        ReturnPOSAC.IN_CODE = res.Substring(173, 4).Trim();

                        // KIND 0 and 2 (message types 1010 and 5010) give AppType "1"; KIND 1 and
                        // 3 (1050 and 5050) give "2".
                        if (KIND == 0 || KIND == 2)
                            ReturnPOSAC.AppType = "1";
                        else
                            ReturnPOSAC.AppType = "2";

                        ReturnPOSAC.ExpDate = "****";

                        // Card replies carry IDNo in the 16 characters at offset 522; for cash,
                        // the value comes from the sale's POSACList instead, and ForEach leaves
                        // the last entry's value.
                        if (KIND == 0 || KIND == 1)
                            ReturnPOSAC.IDNo = res.Substring(522, 16).Trim();
                        else if (KIND == 2 || KIND == 3)
                            posh.POSACList.ForEach(P => { ReturnPOSAC.IDNo = P.IDNo; });

                        ReturnPOSAC.InMM = Inst;
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                    }
                }
                else
                {
                    string res = ByteToString(returnData);
                }
            }
            catch(Exception ex)
            {
                ex.ToString();
            }
        }

        private string Make_Card(POSH posh, int KIND, string Inst)
        {
            try
            {

            CreditAuthReq strReq = new CreditAuthReq();
            string Cardres = string.Empty;

            if (KIND == 0)
                strReq.MsgType = "1010";
            else if (KIND == 1)
                strReq.MsgType = "1050";
            
            strReq.SiteID = "1000099991";
            Random rnd = new Random();
            int index = rnd.Next(0, 9999);
            // Ten characters: the time as HHmmss plus a random 0 to 9998 padded to four digits, so
            // 14:05:09 with 37 gives "1405090037".
            strReq.MsgSeqNo = DateTime.Now.ToString("HHmmss") + index.ToString().PadLeft(4, '0');
            strReq.MsgMakeTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            strReq.Wcc = " ";
            strReq.Track2Data = new string(' ', 100);
            strReq.InstMonth = Inst.PadLeft(2, '0');
            // The supply amount is Total minus Tax with any minus sign removed, left-padded to 9
            // digits, so a refund of Total -11000 and Tax -1000 gives "000010000", the same as the
            // sale. PadLeft never truncates, so a value longer than 9 characters widens the
            // message.
            strReq.Amount = (Convert.ToDecimal(posh.Total) - Convert.ToDecimal(posh.Tax)).ToString().Replace("-", "").PadLeft(9, '0');
            strReq.TaxAmt = Convert.ToDecimal(posh.Tax).ToString().Replace("-", "").PadLeft(9, '0');
            strReq.TipAmt = new string('0', 9);
            strReq.Currency = "KRW";
            strReq.RetrievalNo = new string(' ', 12);
            strReq.EmvFcdo = new string(' ', 3);
            strReq.MediaCode = new string(' ', 2);
            strReq.ServiceCode = new string(' ', 8);
            strReq.NTaxAmt = new string('0', 9);
            strReq.PinNo = new string(' ', 18);
            strReq.GasInfo = new string(' ', 24);
            strReq.SubBusiness = new string(' ', 10);
            strReq.PosNo = "JTPOSDM16011E278";
            strReq.AddInfo1 = new string(' ', 32);
            strReq.AddInfo2 = new string(' ', 128);
            strReq.Reserved = new string(' ', 64);
            strReq.SignFlag = "Y";
            strReq.cr = '\r'.ToString();

            if (KIND == 0)
            {
                strReq.AuthDate = new string(' ', 6);
                strReq.AuthNo = new string(' ', 12);
            }
            else if (KIND == 1)
            {
                    DLPOSAC POSAC = new DLPOSAC();
                    // A KIND 1 request looks up stored POSAC rows of payment type PF102 for this
                    // store, POS, bill type, link id and HDATE. It then takes its approval number
                    // from the result set named sp_PB_POSAC_Get.
                    CommandParameter CP = POSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    List<CommandParameter> CPs = new List<CommandParameter>();
                    CPs.Add(CP);
                    new CDataLayerBase().GetDataSetProc(ref CPs);
                    CP = CPs.Find(p => (p.CommandText == "sp_PB_POSAC_Get"));
                    // If nothing matches, Appno is left empty.
                    Appno = string.Empty;
                    POSAC.FillData(CP).ForEach(p => { if (p.PaymentType == "PF102") Appno = p.Appno; });

                    // Characters 2 to 7 of HDATE; if HDATE is yyyyMMdd this is yyMMdd, and a
                    // shorter HDATE throws, so the catch returns an empty request.
                    strReq.AuthDate = posh.HDATE.Substring(2, 6);
                    strReq.AuthNo = Appno.PadRight(12, ' ');
                }

            // Field order here is the wire layout and nothing is padded at this point; the values
            // assigned above add up to 517 characters.
            return strReq.MsgType
					+strReq.SiteID
					+strReq.MsgSeqNo
					+strReq.MsgMakeTime
					+strReq.Wcc
					+strReq.Track2Data
					+strReq.InstMonth
					+strReq.Amount
					+strReq.TaxAmt
					+strReq.TipAmt
					+strReq.Currency
					+strReq.AuthDate
					+strReq.AuthNo
					+strReq.RetrievalNo
					+strReq.EmvFcdo
					+strReq.MediaCode
					+strReq.ServiceCode
					+strReq.NTaxAmt
					+strReq.PinNo
					+strReq.GasInfo
					+strReq.SubBusiness
					+strReq.PosNo
					+strReq.AddInfo1
					+strReq.AddInfo2
					+strReq.Reserved
					+strReq.SignFlag
					+strReq.cr;
            }
            catch
            {
                // Any failure while building, such as a null Inst or a short HDATE, yields an
                // empty request, which CreditCard still sends.
                return string.Empty;
            }
        }

        private string Make_Cash(POSH posh, int KIND, string Inst)
        {
            try { 
            CashAuthReq strReq = new CashAuthReq();
            string Cashres = string.Empty;

            if (KIND == 2)
                strReq.MsgType = "5010";
            else if (KIND == 3)
                strReq.MsgType = "5050";
            
			strReq.SiteID = "1000099991";
            Random rnd = new Random();
            int index = rnd.Next(0, 9999);
            strReq.MsgSeqNo = DateTime.Now.ToString("HHmmss") + index.ToString().PadLeft(4, '0');
			strReq.MsgMakeTime = DateTime.Now.ToString("yyyyMMddHHmmss");
			// Unlike the card request, this one has no installment month, and its filler fields
			// are zeros rather than spaces.
			strReq.Wcc = "K";
			strReq.Amount = (Convert.ToDecimal(posh.Total) - Convert.ToDecimal(posh.Tax)).ToString().Replace("-", "").PadLeft(9, '0');
            strReq.TaxAmt = Convert.ToDecimal(posh.Tax).ToString().Replace("-", "").PadLeft(9, '0');
            strReq.TipAmt = new string('0', 9);
			strReq.DealerDiv = "0";
			strReq.NTaxAmt = new string('0', 9);
			strReq.SubBusiness = new string('0', 10);
			strReq.AddInfo1 = new string('0', 16);
			strReq.AddInfo2 = new string('0', 32);
			strReq.AddInfo3 = new string('0', 128);
			strReq.cr = '\r'.ToString();
            
			if (KIND == 2)
            {
				strReq.AuthDate = new string(' ', 6);
				strReq.AuthNo = new string(' ', 12);
				strReq.CanReason = new string(' ', 1);
                // Track2Data wraps the last POSACList entry's IDNo as "12" + IDNo + "=", padded
                // with spaces to 100, so IDNo "ABC" becomes "12ABC=" followed by 94 spaces.
                posh.POSACList.ForEach(P => { strReq.Track2Data = ("12" + P.IDNo + "=").PadRight(100, ' '); });
			}
            else if(KIND == 3)
            { 
                DLPOSAC POSAC = new DLPOSAC();
                CommandParameter CP = POSAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                List<CommandParameter> CPs = new List<CommandParameter>();
                CPs.Add(CP);
                new CDataLayerBase().GetDataSetProc(ref CPs);
                CP = CPs.Find(p => (p.CommandText == "sp_PB_POSAC_Get"));
                List<Retail.Object.POSAC> list = POSAC.FillData(CP);
                Appno = string.Empty;
                IDNo = string.Empty;
                // Both loops keep the last PF100 row. If there is none, Appno and IDNo stay empty,
                // AuthNo is 12 spaces and Track2Data is "12=" plus padding.
                list.ForEach(p => { if (p.PaymentType == "PF100") Appno = p.Appno; });
                list.ForEach(p => { if (p.PaymentType == "PF100") IDNo = p.IDNo; });

                strReq.AuthDate = posh.HDATE.Substring(2, 6);
                strReq.AuthNo = Appno.PadRight(12, ' ');
                strReq.CanReason = "1";
                strReq.Track2Data = ("12" + IDNo + "=").PadRight(100, ' ');
            }
            
			// Wire order for the cash request; with the values assigned above it comes to 382
			// characters.
			return strReq.MsgType
					+ strReq.SiteID
					+ strReq.MsgSeqNo
					+ strReq.MsgMakeTime
					+ strReq.Wcc
					+ strReq.Track2Data
					+ strReq.Amount
					+ strReq.TaxAmt
					+ strReq.TipAmt
					+ strReq.DealerDiv
					+ strReq.AuthDate
					+ strReq.AuthNo
					+ strReq.CanReason
					+ strReq.NTaxAmt
					+ strReq.SubBusiness
					+ strReq.AddInfo1
					+ strReq.AddInfo2
					+ strReq.AddInfo3
					+ strReq.cr;
            }
            catch
            {
                return string.Empty;
            }
        }

        private byte[] StringToByte(string String)
        {
            return System.Text.Encoding.UTF8.GetBytes(String);
        }

        private string ByteToString(byte[] Byte)
        {
            // Uses the platform default encoding, so the character offsets that CreditCard reads
            // depend on the code page of the machine running it.
            return System.Text.Encoding.Default.GetString(Byte);
        }

        private char[] ByteToChar(byte[] Byte)
        {
            return System.Text.Encoding.Default.GetChars(Byte);
        }
    }
}
