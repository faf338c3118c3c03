/*
 * Drives a payment terminal through a native module that works with numbered handles: inputs are
 * set as key/value pairs, a named work is executed, and results are read back by key. CreditCard
 * saves the port and baud rate with "Option/Save". For KIND 1 it then opens a second handle, sets
 * the D6 credit request inputs and runs the credit work. On success it collects every reply field
 * through FDK_Outputs, which shares the strData buffer with CreditCard.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using Retail.Object;
using Retail.Util;
using Retail.DataLayer;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class FDK_Cat
    {
        #region FDK_Module Dll Call
        /// <summary>
        /// Each call after FDK_Creat takes the handle FDK_Creat returned as iProcID, so all inputs,
        /// the execute and the outputs of one exchange must use the same handle.
        /// </summary>
        [DllImport("FDK_Module_SecuritySafeMode.dll")]
        public static extern int FDK_Creat();
        [DllImport("FDK_Module_SecuritySafeMode.dll")]
        public static extern int FDK_Destroy(int iProcID);
        [DllImport("FDK_Module_SecuritySafeMode.dll")]
        public static extern int FDK_Input(int iProcID, String szKey, String szValue);
        [DllImport("FDK_Module_SecuritySafeMode.dll")]
        public static extern int FDK_Output(int iProcID, String szKey, [MarshalAs(UnmanagedType.LPArray)] Byte[] pGetBuf, int iGetBufLen);
        [DllImport("FDK_Module_SecuritySafeMode.dll")]
        public static extern int FDK_Execute(int iProcID, String szWorkKey);
        #endregion

        #region FDK_Module 외부 프로세스 경로지정
        //KIND=Credit Auth
        public void CreditCard(POSH posh, int KIND, string Inst)
        {
            int nRet = 0;
            int iProcID = FDK_Creat();

            POSDevice ob1 = new DataLayer.DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as POSDevice;
            PortProperty port = (PortProperty)ObjectUtil.Instance.ConvertXmlString(typeof(PortProperty), ob1.PortProperty);

            //PosSerPort
            FDK_Input(iProcID, "/PaymentTerminal/Port", ob1.Port.ToString().Replace("Com", "").Replace("COM", "").Trim());
            // Convert.ToInt32 throws on a non-numeric baud rate, and with no try in this method
            // the exception reaches the caller.
            FDK_Input(iProcID, "/PaymentTerminal/Baudrate", Convert.ToInt32(port.BaudRate).ToString());

            nRet = FDK_Execute(iProcID, "Option/Save");
            // Both 0 and -1000 are treated as success here and after the credit work below.
            if (0 == nRet || -1000 == nRet)
            {
                FDK_Output(iProcID, "Response Code", strData, 10240);
            }
            // Only KIND 1 opens the second handle and sets the request; any other KIND runs the
            // credit work on the handle that holds only the port settings.
            if (KIND == 1)
            {
                iProcID = FDK_Creat();

                FDK_Input(iProcID, "Work Type", "D6");
                FDK_Input(iProcID, "Business Number", "3000000000"); //사업자번호(삼성카드)
                // The instalment count is zero-padded to two digits, so "3" becomes "03".
                FDK_Input(iProcID, "Installment Period", Inst.PadLeft(2, '0')); //할부기간(무이자)
                // Padding counts characters, so 15000 becomes "000015000", but a decimal scale or
                // minus sign kept by decimal.ToString stays inside the nine characters.
                FDK_Input(iProcID, "Transaction Amount", Convert.ToDecimal(posh.Total).ToString().PadLeft(9, '0'));  //billhead total
                FDK_Input(iProcID, "Service Amount", "000000000");
                FDK_Input(iProcID, "Tax Amount", Convert.ToDecimal(posh.Tax).ToString().PadLeft(9, '0'));
                // Taxable amount is total minus tax with any minus sign removed, e.g. 11000 and
                // 1000 give "000010000", and a refund of -11000 with tax -1000 gives the same.
                FDK_Input(iProcID, "Taxable Amount", (Convert.ToDecimal(posh.Total) - Convert.ToDecimal(posh.Tax)).ToString().Replace("-", "").PadLeft(9, '0'));
                FDK_Input(iProcID, "Non-Taxable Amount", "000000000");
            }

            nRet = FDK_Execute(iProcID, "PaymentTerminal/SecuritySafe_Tell/CreditAuth_D6");
            if (0 == nRet || -1000 == nRet)
            {
                FDK_Output(iProcID, "Response Code", strData, 10240);
                // Fields are read in message order, separators included. A field that cannot be
                // read comes back as "Error[n]" text instead of throwing, so one bad key does not
                // stop the rest.
                string[] responseFields = new string[] {FDK_Outputs(iProcID, "STX"),
                            FDK_Outputs(iProcID, "Work Type"),
                            FDK_Outputs(iProcID, "FS1"),
                            FDK_Outputs(iProcID, "Business Number"),
                            FDK_Outputs(iProcID, "FS2"),
                            FDK_Outputs(iProcID, "Response Code"),
                            FDK_Outputs(iProcID, "FS3"),
                            FDK_Outputs(iProcID, "Card Data"),
                            FDK_Outputs(iProcID, "FS4"),
                            FDK_Outputs(iProcID, "Installment Period"),
                            FDK_Outputs(iProcID, "FS5"),
                            FDK_Outputs(iProcID, "Authorization Date"),
                            FDK_Outputs(iProcID, "FS6"),
                            FDK_Outputs(iProcID, "Original Authorization Date"),
                            FDK_Outputs(iProcID, "FS7"),
                            FDK_Outputs(iProcID, "Transaction Amount"),
                            FDK_Outputs(iProcID, "FS8"),
                            FDK_Outputs(iProcID, "Authorization Number"),
                            FDK_Outputs(iProcID, "FS9"),
                            FDK_Outputs(iProcID, "Issuer Code"),
                            FDK_Outputs(iProcID, "FS10"),
                            FDK_Outputs(iProcID, "Merchant Number"),
                            FDK_Outputs(iProcID, "FS11"),
                            FDK_Outputs(iProcID, "DDC Flag"),
                            FDK_Outputs(iProcID, "FS12"),
                            FDK_Outputs(iProcID, "Notice"),
                            FDK_Outputs(iProcID, "FS13"),
                            FDK_Outputs(iProcID, "Acquirer Code"),
                            FDK_Outputs(iProcID, "FS14"),
                            FDK_Outputs(iProcID, "Display"),
                            FDK_Outputs(iProcID, "FS15"),
                            FDK_Outputs(iProcID, "Point Customer Name"),
                            FDK_Outputs(iProcID, "FS16"),
                            FDK_Outputs(iProcID, "Point Title Type"),
                            FDK_Outputs(iProcID, "FS17"),
                            FDK_Outputs(iProcID, "Point Add"),
                            FDK_Outputs(iProcID, "FS18"),
                            FDK_Outputs(iProcID, "Point Usable"),
                            FDK_Outputs(iProcID, "FS19"),
                            FDK_Outputs(iProcID, "Point Save"),
                            FDK_Outputs(iProcID, "FS20"),
                            FDK_Outputs(iProcID, "Point Merchant"),
                            FDK_Outputs(iProcID, "FS21"),
                            FDK_Outputs(iProcID, "Notification"),
                            FDK_Outputs(iProcID, "FS22"),
                            FDK_Outputs(iProcID, "Cash Receipt Authorization Number"),
                            FDK_Outputs(iProcID, "FS23"),
                            FDK_Outputs(iProcID, "Cash Receipt Notice"),
                            FDK_Outputs(iProcID, "FS24"),
                            FDK_Outputs(iProcID, "CAT ID"),
                            FDK_Outputs(iProcID, "FS25"),
                            FDK_Outputs(iProcID, "Issuer Name"),
                            FDK_Outputs(iProcID, "FS26"),
                            FDK_Outputs(iProcID, "Acquirer Name"),
                            FDK_Outputs(iProcID, "FS27"),
                            FDK_Outputs(iProcID, "ETX"),
                            FDK_Outputs(iProcID, "LRC") };
            }
            // Only the handle held at this point is released.
            FDK_Destroy(iProcID);
        }
        #endregion

        #region 데이터 처리
        /// <summary>
        /// One 10240-byte buffer is shared by every output read, so each read overwrites the
        /// previous value before it is decoded.
        /// </summary>
        private byte[] strData = new byte[10240];

        /// <summary>
        /// A first call with a null buffer and zero length returns the value's size, then a second
        /// call fills strData. The result is decoded with the default code page for at most the
        /// buffer size, with trailing NULs removed. A zero size gives "Error[0]" even when the
        /// second call succeeded.
        /// </summary>
        public string FDK_Outputs(int iProcID, string szKey)
        {
            int iOutBufLen;
            int nRet;

            iOutBufLen = FDK_Output(iProcID, szKey, null, 0);
            nRet = FDK_Output(iProcID, szKey, strData, 10240);
            if (nRet == 0 && 0 < iOutBufLen)
            {
                return System.Text.Encoding.Default.GetString(strData, 0, Math.Min(iOutBufLen, strData.Length)).TrimEnd('\0');
            }
            return "Error[" + Convert.ToString(nRet) + "]";
        }
        /// <summary>
        /// Encodes as UTF-8, while ByteToString decodes with the system default code page, so the
        /// two are not exact inverses for non-ASCII text.
        /// </summary>
        private byte[] StringToByte(string String)
        {
            return System.Text.Encoding.UTF8.GetBytes(String);
        }
        private string ByteToString(Byte[] Byte)
        {
            return System.Text.Encoding.Default.GetString(Byte);
        }
        #endregion

        public POSAC ReturnPOSAC { get; set; }
    }
}
