/*
 * Runs a card payment or cancel through a terminal reached by native calls into Term.dll and maps
 * its reply to a POSAC record. CreditCard closes and reopens the COM port saved for device "V00",
 * checks the terminal and hands a request type to CAT_REQUEST. CAT_REQUEST builds a fixed-width
 * request, sends it with SendTotal and, when that returns 0, calls TradeCmd to read a 328-byte
 * reply. ReturnPOSAC is cleared at the start and set only when TradeCmd gets a reply; on the
 * failure paths the private message field is set to "error" instead.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Text;
using Retail.Object;
using Retail.DataLayer;
using Retail.DataAccess;

using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class KOCES_Cat
    {
        /// <summary>
        /// Each import uses stdcall with ANSI strings, and ExactSpelling binds only the exact entry
        /// name; InitializeCom maps to the export "InitializeComB". SetLastError lets
        /// Marshal.GetLastWin32Error report the native error after a call.
        /// </summary>
        [DllImport("Term.dll", EntryPoint = "InitializeComB", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        public static extern int InitializeCom(int nPort, int nBand);
        [DllImport("Term.dll", EntryPoint = "CloseCom", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        public static extern int CloseCom();
        [DllImport("Term.dll", EntryPoint = "CheckTerm", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        public static extern int CheckTerm();
        [DllImport("Term.dll", EntryPoint = "SendTotalCmd", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        public static extern int SendTotal(string pReq);
        /// <summary>
        /// TradeCmdSend takes a raw byte pointer, so callers need an unsafe context; TradeCmd
        /// passes a 328-byte stack buffer.
        /// </summary>
        [DllImport("Term.dll", EntryPoint = "TradeCmd", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
        public unsafe static extern int TradeCmdSend(byte* pReq);

        string[] sTemp;
        private string message = "";
        public Retail.Object.POSAC ReturnPOSAC { get; set; }

        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            try
            {
                // The port is closed before InitializeCom, so each call reopens it with the port
                // and baud rate currently stored for the device. "COM3" or "Com3" opens port 3,
                // and other spellings make Convert.ToInt32 throw FormatException.
                CloseCom();
                // Cleared first so a failed call leaves null rather than the previous sale's
                // record.
                ReturnPOSAC = null;
                POSDevice posDeviceDL = new DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
                PortProperty portProperty = (PortProperty)ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), posDeviceDL.PortProperty);
                InitializeCom(
                        Convert.ToInt32(posDeviceDL.Port.ToString().Replace("Com", "").Replace("COM", "").Trim()),
                        Convert.ToInt32(portProperty.BaudRate));

                int Result = CheckTerm();
                bool askResult = false;
                // A request goes out only when CheckTerm returns nonzero; a zero result ends the
                // call with ReturnPOSAC still null.
                if (Result != 0)
                {
                    // KIND 1 selects "A120" and every other value selects "A130". CAT_REQUEST
                    // treats "A140" like "A120", and this method never passes it.
                    if (KIND == 1)
                    {
                        askResult = CAT_REQUEST("A120", posh, Inst);
                    }
                    else
                    {
                        askResult = CAT_REQUEST("A130", posh, Inst);
                    }
                    if (!askResult)
                    {
                        message = "error";
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts from defaults of ten spaces for the original approval number, eight spaces for
        /// the date, nine zeros each for amount and VAT, and two spaces for the installment. A
        /// total above zero is handled as an approval, and zero or below as a cancel.
        /// </summary>
        private bool CAT_REQUEST(string sType, POSH posh, string inst)
        {
            string strAprNo = new string(' ', 10);
            string strDatetime = new string(' ', 8);
            string strAmt = new string('0', 9);
            string strVat = new string('0', 9);
            string strInst = "  ";

            if (sType == "A120" || sType == "A140")
            {
	            if(Util.ConvertUtil.Instance.ToDecimal(posh.Total) > 0 )
	            { 
		            // Approvals send posh.Amount, not posh.Total, with VAT from posh.Tax, each
		            // left-padded with zeros to nine: 15000 becomes "000015000".
		            strAmt = Convert.ToDecimal(posh.Amount).ToString().PadLeft(9, '0');
		            strVat = Convert.ToDecimal(posh.Tax).ToString().PadLeft(9, '0');
		            // The installment count is padded on the left ("3" becomes "03"), here and in
		            // the other branches.
		            strInst = inst.PadLeft(2, '0');
	            }
		            //취소
	            else
	            {
                    // A cancel reloads the stored payment lines for this bill's day and takes the
                    // Appno of the last "PF102" line; with none, the ten spaces stay.
                    List<CommandParameter> parmList = new List<CommandParameter>();
                    DLPOSAC posAC = new DLPOSAC();
                    CommandParameter cmd = posAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    parmList.Add(cmd);
                    new CDataLayerBase().GetDataSetProc(ref parmList);
                    cmd = parmList.Find(p => { return p.CommandText == "sp_PB_POSAC_Get"; });
                    posAC.FillData(cmd).ForEach(p =>
                    {
                        if (p.PaymentType == "PF102")
                        {
                            strAprNo = p.Appno;
                        }
                    });

		            strDatetime = posh.HDATE;
		            strAprNo = strAprNo.PadRight(10, ' ');
		            // The minus sign becomes a space and is trimmed off, so -15000 becomes
		            // "000015000". VAT stays nine zeros on a cancel, and PadRight only pads, so an
		            // Appno longer than ten characters is sent whole.
		            strAmt = Convert.ToDecimal(posh.Total).ToString().Replace('-', ' ').Trim().PadLeft(9, '0');
		            strInst = inst.PadLeft(2, '0');
	            }
            }
            else
            {
                if (Util.ConvertUtil.Instance.ToDecimal(posh.Total) > 0)
                {
                    strAmt = Convert.ToDecimal(posh.Amount).ToString().PadLeft(9, '0');
                    strVat = Convert.ToDecimal(posh.Tax).ToString().PadLeft(9, '0');
                    strInst = inst.PadLeft(2, '0');
                }
                //취소
                else
                {
                    // Same cancel path as above, but A130 looks up the last "PF100" line.
                    List<CommandParameter> parmList = new List<CommandParameter>();
                    DLPOSAC posAC = new DLPOSAC();
                    CommandParameter cmd = posAC.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                    parmList.Add(cmd);
                    new CDataLayerBase().GetDataSetProc(ref parmList);
                    cmd = parmList.Find(p => { return p.CommandText == "sp_PB_POSAC_Get"; });
                    posAC.FillData(cmd).ForEach(p =>
                    {
                        if (p.PaymentType == "PF100")
                        {
                            strAprNo = p.Appno;
                        }
                    });
                    
                    strDatetime = posh.HDATE;
                    strAprNo = strAprNo.PadRight(10, ' ');
                    strAmt = Convert.ToDecimal(posh.Total).ToString().Replace('-', ' ').Trim().PadLeft(9, '0');
                    strInst = inst.PadLeft(2, '0');
                }
            }
            // With every field at nominal width the request is 73 characters: "A", type 4,
            // installment 2, amount 9, VAT 9, two nine-zero blocks, date 8, original approval 10
            // and 12 spaces.
            int Result = SendTotal(
                            "A"
                            + sType
                            + strInst
                            + strAmt
                            + strVat
                            + new String('0', 9)                    // 봉사료
                            + new String('0', 9)                    // 할부개월수
                            + strDatetime						    // 주문일자
                            + strAprNo						    		// 원승인번호
                            + new string(' ', 12));

	        // Returns true whenever SendTotal returns 0, whatever TradeCmd then reads; the caller
	        // sets message only when this returns false.
	        if (Result == 0)
            {
                TradeCmd(sType, posh, inst);
                return true;
	        }
	        else {
                return false;
            }
        }

        /// <summary>
        /// The reply is read into stack memory, copied byte by byte into a managed array before the
        /// frame ends, and decoded with the system's ANSI code page.
        /// </summary>
        private unsafe void TradeCmd(string sType, POSH posh, string Inst)
        {
            int TradeLen = 328;
			byte* szRecvData = stackalloc byte[TradeLen];
			byte[] abytRecevieData = new byte[TradeLen];				

			if(TradeCmdSend(szRecvData) == 0 )
	        {
		        for(int i = 0; i < TradeLen; i++)
		        {
			        abytRecevieData[i] = (byte)szRecvData[i]; 
		        }
                string recvText = Encoding.Default.GetString(abytRecevieData);
                char[] tmp = ByteToChar(abytRecevieData);
                //응답자료 구조체에 셋팅한다.	
                string resCode = tmp[0].ToString();
                // Positions in the decoded text match byte positions only while each earlier byte
                // decodes to one character. The char-indexed IDNo (chars 26–44) and the Substring
                // reads can therefore drift from byte offsets when double-byte characters come
                // before them.
                if (sType == "A120" || sType == "A140")
                {
                    ReturnPOSAC = new POSAC();
                    ReturnPOSAC.Amount = posh.Total;
                    ReturnPOSAC.Tax = posh.Tax;
                    // A120/A140 replies are read by byte offset from the received bytes (IDNo by
                    // char index from tmp); the other types are read by Substring offsets from recvText.
                    ReturnPOSAC.CardName = Encoding.Default.GetString(abytRecevieData, 148, 6).Trim();
                    ReturnPOSAC.CardCompanyNo = Encoding.Default.GetString(abytRecevieData, 144, 4).Trim();
                    ReturnPOSAC.CardTransactionID = Encoding.Default.GetString(abytRecevieData, 154, 10).Trim();
                    ReturnPOSAC.Appno = Encoding.Default.GetString(abytRecevieData, 170, 10).Trim();
                    // The approval time is the local clock, not a time from the terminal, and it
                    // uses a 24-hour "HH".
                    ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // A total above zero is stored with AppType "1", and zero or below with "2".
                    if (Convert.ToDecimal(posh.Total) > 0)
                    {
                        ReturnPOSAC.AppType = "1";
                    }
                    else
                    {
                        ReturnPOSAC.AppType = "2";
                    }
                    ReturnPOSAC.ExpDate = "****";

                    // IN_CODE comes from bytes 182–185 and IN_Name from 186–195. With
                    // CardCompanyNo 144–147, CardName 148–153, CardTransactionID 154–163 and Appno
                    // 170–179, all these ranges lie inside the 328-byte reply.
                    ReturnPOSAC.IN_Name = Encoding.Default.GetString(abytRecevieData, 186, 10).Trim();
                    ReturnPOSAC.IN_CODE = Encoding.Default.GetString(abytRecevieData, 182, 4).Trim();
                    ReturnPOSAC.IDNo = (tmp[26].ToString() + tmp[27].ToString() + tmp[28].ToString() + tmp[29].ToString() + tmp[30].ToString() + tmp[31].ToString() + tmp[32].ToString() + tmp[33].ToString() + tmp[34].ToString() + tmp[35].ToString() + tmp[36].ToString() + tmp[37].ToString() + tmp[38].ToString() + tmp[39].ToString() + tmp[40].ToString() + tmp[41].ToString() + tmp[42].ToString() + tmp[43].ToString() + tmp[44].ToString()).Trim();
                    // InMM keeps the installment text as passed, so "3" is stored as "3" while the
                    // request sent "03".
                    ReturnPOSAC.InMM = Inst;
                    ReturnPOSAC.CardSwipeMethod = "Swiped";
                }
                else
                {
                    ReturnPOSAC = new POSAC();
                    ReturnPOSAC.Amount = posh.Total;
                    ReturnPOSAC.Tax = posh.Tax;
                    // For A130 only Appno (chars 167–176) and IDNo (chars 44–55) come from the
                    // reply; the card and IN_ fields stay unset.
                    ReturnPOSAC.Appno = recvText.Substring(167, 10).Trim();
                    ReturnPOSAC.AppDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (Convert.ToDecimal(posh.Total) > 0)
                    {
                        ReturnPOSAC.AppType = "1";
                    }
                    else
                    {
                        ReturnPOSAC.AppType = "2";
                    }
                    ReturnPOSAC.IDNo = recvText.Substring(44, 12).Trim();
                    ReturnPOSAC.InMM = Inst;
                    ReturnPOSAC.CardSwipeMethod = "Swiped";
                }
	        }
			else {
                // A failed TradeCmdSend leaves ReturnPOSAC null, as CreditCard set it.
                message = "error";
			}
		 }
        /// <summary>
        /// Uses the same Encoding.Default as recvText, so tmp holds the same characters as that
        /// string.
        /// </summary>
        private char[] ByteToChar(byte[] Byte)
        {
            return Encoding.Default.GetChars(Byte);
        }
    }
}
