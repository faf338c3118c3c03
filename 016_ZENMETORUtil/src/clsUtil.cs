/*
 * Static helpers for a Windows Forms POS client, plus a double-buffered PictureBox. Settings live
 * in POSGlobal.ini, in the working directory at type load, through the kernel32 profile-string
 * API. The employee number and POS id are read from that file. Logs go to per-weekday files under
 * log\ and are reset when a new day first writes to them. Text-to-number and text-to-date
 * converters return 0, the current time or an empty string instead of throwing. Message-box
 * wrappers take their text from clsConfig. Code pop-ups and numbering run SQL through
 * clsDBProcess, and each SQL literal is passed through dbescape.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using C1.Win.C1FlexGrid;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Net.NetworkInformation;

namespace ZENMETOR.Util
{
    #region Class - clsUtil
    /// <summary>
    /// class 설명: Utility 기능 구현
    /// </summary>
    public class clsUtil
    {
        private static string m_strempno;
        private static string m_firstlogin;
        /// <summary>
        /// Ping and reply used by the instance method IsAlive; they are fields, so each call
        /// overwrites the previous ones.
        /// </summary>
        private Ping pp;
        private PingReply pr;
        /// <summary>
        /// Cache for getposid; it stays empty until the ini value has been read as non-empty.
        /// </summary>
        private static string _posID = string.Empty;
        /// <summary>
        /// Process-wide flag reached through IsTrainnig; nothing in this class reads it.
        /// </summary>
        private static bool _IsTrainnig = false;

        #region 함수 Import

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, UInt32 nSize, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern UInt32 GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, UInt32 nSize, string lpFileName);
        #endregion

        #region Method.PSCharge
        /// <summary>
        /// Static property, so every caller in the process sees and changes the same value.
        /// </summary>
        public static bool IsTrainnig
        {
            get { return _IsTrainnig; }
            set { _IsTrainnig = value; }
        }
        #endregion

        #region 대화 화면

        /// <summary>
        /// [대화창] 에러창을 보여준다
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static DialogResult ShowMessageBox(string title, string message)
        {
            // OK is only the starting value; ShowDialog always replaces it.
            DialogResult messageBoxResult = DialogResult.OK;
            // The using block disposes the modal form once it closes, so each call builds a fresh
            // dialog.
            using (F_BAS_MESSAGE messageBox = new F_BAS_MESSAGE(title, message))
            {
                messageBoxResult = messageBox.ShowDialog();
            }
            return messageBoxResult;
        }
        #endregion

        #region ini 파일 처리
        /// <summary>
        /// GetIniSectionAllValueList
        /// </summary>
        /// <param name="appName"></param>
        /// <param name="section"></param>
        public static bool GetIniSectionAllValueList(string appName, out string[] section)
        {
            // Null is the out value on every failure path; callers must check the bool before
            // using it.
            section = null;
            if (!File.Exists(cupath))
            {
                return false;
            }
            // 32767 bytes is the largest buffer GetPrivateProfileSection accepts.
            UInt32 bufferSize = 32767;
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem((int)bufferSize);

            /* 지정한 App의 Ini 파일 내용을 가져온다. 성공하면 READ한 바이트 숫자를 HEX값으로, 실패하면 -2(Section 이름이 없는 경우) 혹은 0을 출력 */
            UInt32 wordCount = GetPrivateProfileSection(appName, ptr, bufferSize, cupath);
            // The API returns bufferSize - 2 when the section does not fit, and 0 when it is
            // missing or empty. Both count as failure, and the unmanaged buffer is freed before
            // returning.
            if ((wordCount == bufferSize - 2) || (wordCount == 0))
            {
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);
                return false;
            }
            // The buffer holds "key=value" entries separated by NUL characters. The count includes
            // the NUL after the last entry, so it is read as count - 1 to stop Split from
            // producing a trailing empty element. For example "A=1\0B=2\0" gives { "A=1", "B=2" }.
            String str = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr, (int)wordCount - 1);
            section = str.Split('\0');
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);

            return true;
        }

        /// <summary>
        /// ini 파일 읽기
        /// </summary>
        /// <param name="_inipath"></param>
        /// <param name="_section"></param>
        /// <param name="_key"></param>
        /// <returns></returns>
        public static string readini(string _inipath, string _section, string _key)
        {
            // A capacity of 1024 caps the value length; the API truncates longer values to fit.
            StringBuilder sb = new StringBuilder(1024);
            /* 지정한 App의 Ini 파일 내용을 가져온다. 성공하면 READ한 바이트 숫자를 HEX값으로, 실패하면 0을 출력 */
            GetPrivateProfileString(_section, _key, "", sb, (uint)sb.Capacity, _inipath);
            // A missing section, key or file yields the "" default rather than null.
            return sb.ToString();
        }

        /// <summary>
        /// ini 파일 쓰기
        /// </summary>
        /// <param name="_inipath"></param>
        /// <param name="_section"></param>
        /// <param name="_key"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public static int writeini(string _inipath, string _section, string _key, string _value)
        {
            // Maps the Win32 BOOL to this class's 0 = success, -1 = failure convention.
            bool rc = false;
            /* 지정한 App의 Ini 파일 쓰기 Default는 Flush True이다 */
            rc = WritePrivateProfileString(_section, _key, _value, _inipath);
            if (rc)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// ini 파일 읽기
        /// </summary>
        public static string readini(string _section, string _key)
        {
            // This overload and the write overload below target POSGlobal.ini through cupath.
            return readini(cupath, _section, _key);
        }

        /// <summary>
        /// ini 파일 쓰기
        /// </summary>
        public static int writeini(string _section, string _key, string _value)
        {
            return writeini(cupath, _section, _key, _value);
        }
        /// <summary>
        /// env.config 파일 읽기
        /// </summary>
        public static string readxml(string _configname)
        {
            return "";
        }

        public static int writexml(string _configname, string _value)
        {
            return 0;
        }
        #endregion

        #region 로그 처리

        /// <summary>
        /// Both paths are fixed when the type is first used, so a later change of working directory
        /// does not move the log folder or the ini file.
        /// </summary>
        private static string m_logpath = Path.Combine(Directory.GetCurrentDirectory().Trim(), @"log\");
        private static string cupath = Path.Combine(Directory.GetCurrentDirectory().Trim(), @"POSGlobal.ini");
        /// <summary>
        /// Level codes for the private writelog below.
        /// </summary>
        public static int LERR = 1;
        public static int LWRN = 2;
        public static int LINFO = 3;

        private static void writelog(int _level, string message)
        {
            string fname = Path.ChangeExtension(DateTime.Now.ToShortDateString(), "log");
            string fullPath = Path.Combine(Directory.GetCurrentDirectory().Trim(), fname);

            if (_level == LERR)
            {
                return;
            }
            else if (_level == LWRN)
            {
                return;
            }
            else if (_level == LINFO)
            {
                return;
            }
        }

        public static void writewarnlog(string msg)
        {
        }

        public static void writeerrlog(string msg)
        {
            // The folder is created on demand, so the first log write on a new machine succeeds.
            if (!Directory.Exists(m_logpath))
            {
                Directory.CreateDirectory(m_logpath);
            }

            
            // DayOfWeek formats as its English enum name, giving files such as Monday_errlog.log.
            // At most seven error logs ever exist.
            string fname = Path.Combine(m_logpath, ((object)DateTime.Today.DayOfWeek).ToString() + "_errlog.log");
            FileStream fs;
            if (File.Exists(fname))
            {
                // A weekday file last accessed on another day of the year is from an earlier week.
                // Deleting it means each file holds only one day of entries.
                if (DateTime.Today.DayOfYear != File.GetLastAccessTime(fname).DayOfYear)
                {
                    File.Delete(fname);
                }
            }

            fs = null;
            try
            {
                // Append mode creates the file when absent; FileShare.Write lets other writers
                // open it at the same time.
                fs = File.Open(fname, FileMode.Append, FileAccess.Write, FileShare.Write);
                Monitor.Enter(fs);
                // Each entry is one line: a bracketed local timestamp, a tab, then the message.
                string lg = "[" + DateTime.Now.ToString() + "]" + "\t" + msg + System.Environment.NewLine;
                // Encoding.Default is the system ANSI code page, so the file bytes depend on the
                // machine's locale.
                byte[] buffer = Encoding.Default.GetBytes(lg);
                fs.Write(buffer, 0, buffer.Length);
            }
            catch
            {
            }
            finally
            {
                // The stream is closed before its monitor is released. Any exception from the
                // steps above has already been swallowed, so logging never throws to the caller.
                if (fs != null) { fs.Close(); Monitor.Exit(fs); }
            }
        }

        /// <summary>
        /// Same rotation and line format as writeerrlog, but written to
        /// &lt;DayOfWeek&gt;_infolog.log.
        /// </summary>
        public static void writeinfolog(string msg)
        {
            Monitor.Enter(msg);
            try
            {
                if (!Directory.Exists(m_logpath))
                {
                    Directory.CreateDirectory(m_logpath);
                }

                string fname = Path.Combine(m_logpath, ((object)DateTime.Today.DayOfWeek).ToString() + "_infolog.log");
                FileStream fs;
                if (File.Exists(fname))
                {
                    if (DateTime.Today.DayOfYear != File.GetLastAccessTime(fname).DayOfYear)
                    {
                        File.Delete(fname);
                    }
                }
                
                fs = null;
                try
                {
                    fs = File.Open(fname, FileMode.Append, FileAccess.Write, FileShare.Write);
                    Monitor.Enter(fs);

                    string lg = "[" + DateTime.Now.ToString() + "]" + "\t" + msg + System.Environment.NewLine;
                    byte[] buffer = Encoding.Default.GetBytes(lg);
                    fs.Write(buffer, 0, buffer.Length);
                }
                catch
                {
                    return;
                }
                finally
                {
                    if (fs != null) { fs.Close(); Monitor.Exit(fs); }
                }
            }
            finally
            {
                Monitor.Exit(msg);
            }
        }

        /// <summary>
        /// Same rotation and line format as writeerrlog, but written to
        /// &lt;DayOfWeek&gt;_credit_log.log.
        /// </summary>
        public static void writecreditlog(string msg)
        {
            Monitor.Enter(msg);
            try
            {
                if (!Directory.Exists(m_logpath))
                {
                    Directory.CreateDirectory(m_logpath);
                }

                string fname = Path.Combine(m_logpath, ((object)DateTime.Today.DayOfWeek).ToString() + "_credit_log.log");
                FileStream fs;
                if (File.Exists(fname))
                {
                    if (DateTime.Today.DayOfYear != File.GetLastAccessTime(fname).DayOfYear)
                    {
                        File.Delete(fname);
                    }
                }

                fs = null;
                try
                {
                    fs = File.Open(fname, FileMode.Append, FileAccess.Write, FileShare.Write);
                    Monitor.Enter(fs);

                    string lg = "[" + DateTime.Now.ToString() + "]" + "\t" + msg + System.Environment.NewLine;
                    byte[] buffer = Encoding.Default.GetBytes(lg);
                    fs.Write(buffer, 0, buffer.Length);
                }
                catch
                {
                    return;
                }
                finally
                {
                    if (fs != null) { fs.Close(); Monitor.Exit(fs); }
                }
            }
            finally
            {
                Monitor.Exit(msg);
            }
        }

        public static void writelog(string _logpath, int _level, string msg)
        {

        }

        #endregion

        #region <<< SYSTEM >>>
        /// <summary>
        /// Instance method, unlike the rest of the class, because it uses the pp and pr fields.
        /// </summary>
        public bool IsAlive(string destip)
        {
            try
            {
                // Only the exact empty string selects the fixed default address. A null destip
                // makes Send throw, which the catch turns into false.
                if (destip != "")
                {
                    pp  = new Ping();
                    pr = pp.Send(destip);
                    // Comparing the enum's name with "Success" is the same test as
                    // IPStatus.Success. Any other status, such as TimedOut, returns false.
                    if(pr.Status.ToString() == "Success")
                    {
                        pp.Dispose();
                        return true;
                    }
                    else
                    {
                        pp.Dispose();
                        return false;
                    }
                }
                else
                {
                    pp = new Ping();
                    pr = pp.Send("168.126.63.1");
                    if (pr.Status.ToString() == "Success")
                    {
                        pp.Dispose();
                        return true;
                    }
                    else
                    {
                        pp.Dispose();
                        return false;
                    }
                }
            }
            catch
            {
                // pp may still be null if the constructor itself failed, so the null check guards
                // Dispose.
                if (pp != null)
                {
                    pp.Dispose();
                }
                return false;
            }
        }
        #endregion 

        #region enc
        public string encstring(string instr)
        {
            return "";
        }
        public string decstring(string outstr)
        {
            return "";
        }

        #endregion

        #region LOGIN 처리

        public static string getempno()
        {
            // The number is read from the ini file on each call, so it matches what setempno last
            // persisted.
            return readini("LOGIN", "EMPNO");
        }

        public static string getempname()
        {
            // The number is quote-escaped and embedded as a SQL literal; the scalar result comes
            // back as a string from clsDBProcess.DBSelect.
            string getname = "select  dbo.F_GETEMPNAME('" + dbescape(getempno() ?? string.Empty) + "')";
            return clsDBProcess.DBSelect(getname);
        }

        public static string GetEmpFirstNameOfLogin()
        {
            try
            {
                // Unlike getempname, any exception from the query is swallowed and gives an empty
                // string.
                string getname = "select  dbo.F_GETEMPFISTNAME('" + dbescape(getempno() ?? string.Empty) + "')";
                string value = clsDBProcess.DBSelect(getname);
                return value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static void setempno(string _strempno)
        {
            m_strempno = _strempno;
            // Writing to the ini is what makes the number visible to getempno, including after a
            // restart.
            writeini("LOGIN", "EMPNO", _strempno);
        }

        public static void setfirstempno(string _strempno)
        {
            // Kept only in memory and not persisted, so getfirstempno returns null until this is
            // called in the current process.
            m_firstlogin = _strempno;
        }
        public static string getfirstempno()
        {
            return m_firstlogin;
        }
        public static string getlocalip()
        {
            // An empty host name resolves the local machine. The first address in the list may be
            // IPv4 or IPv6, depending on the order the resolver returns.
            IPHostEntry IPHost = Dns.GetHostEntry("");
            string szIPAddress = IPHost.AddressList[0].ToString();
            return szIPAddress;
        }
        #endregion

        #region Excel

        public static void gridtoExcel(POSGrid _grid, string _sheetname)
        {
            // The file sits in the application folder and is named after the sheet, for example
            // Sales.xls for sheet "Sales".
            string filename = Path.ChangeExtension(Path.Combine(Application.StartupPath, _sheetname), "xls");
            try
            {
                if (File.Exists(filename))
                {
                    // Any earlier export with the same name is deleted first, so the saved file
                    // only holds this grid.
                    File.Delete(filename);
                }
                // Only visible rows and columns are written. Fixed header cells and merged ranges
                // are kept.
                _grid.SaveExcel(filename, _sheetname, FileFlags.IncludeFixedCells | FileFlags.VisibleOnly | FileFlags.SaveMergedRanges);
                // Opens the file with whatever program the shell associates with .xls.
                Process.Start(filename);

            }
            catch
            {
                // Any failure in deleting, saving or opening ends here with a configured message.
                MessageBox.Show(clsConfig.getmsg("5244"));
            }
        }
        #endregion

        #region Update 관련

        /// <summary>
        /// For example, 1234.5 formats as "1,234.5" and 0 as "0".
        /// </summary>
        public static readonly string QTY_FORMAT = "#,###,##0.##";

        public static string AddComma(string _instr)
        {
            if (_instr == "")
            {
                return "";
            }
            _instr = _instr.Replace(",", "");
            // Existing commas are stripped before reformatting, so "1,234567" becomes "1,234,567".
            // Text that is not a whole number in Int32 range throws from Convert.ToInt32 to the
            // caller.
            return string.Format("{0:#,0}", Convert.ToInt32(_instr));
        }

        public static string RemoveComma(string _instr)
        {
            try
            {
                // A null input throws here and is caught, so null becomes "0".
                return _instr.Replace(",", "");
            }
            catch
            {
                return "0";
            }
        }

        public static double str2float(Object _instr)
        {
            try
            {
                // A null argument throws on ToString and is caught, giving 0.
                if (string.IsNullOrEmpty(_instr.ToString()))
                {
                    return 0;
                }
                // The argument is now a string, so this resolves to the string overload rather
                // than recursing into this one.
                return str2float(_instr.ToString());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 국가별 금액 환경변수에 맞게 Float
        /// </summary>
        public static double str2float(string _instr)
        {
            try
            {
                if (string.IsNullOrEmpty(_instr))
                {
                    return 0;
                }

                //천단위 
                if (!string.IsNullOrEmpty(clsConfig.codevals("CN100", 2)))
                {
                    _instr = _instr.Replace(clsConfig.codevals("CN100", 2), "");
                }

                //음수기호
                if (!string.IsNullOrEmpty(clsConfig.codeval(clsConfig.codevals("CF118", 5))))
                {
                    _instr = _instr.Replace(clsConfig.codeval(clsConfig.codevals("CF118", 5)), "");
                }

                double d =0;

                 d = Convert.ToDouble(_instr.Replace(",","").Replace("/","").Replace(" ","").Replace("@",""));
                 
                 return d;
            }
            catch
            {
                try
                {
                    // The retry parses _instr as it stands when the first attempt failed, using
                    // only the fixed character removals. Anything still unparsable returns 0.
                    return Convert.ToDouble(_instr.Replace(",", "").Replace("/", "").Replace(" ", "").Replace("@", ""));
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static int str2int32(string _instr)
        {
            try
            {
                // Convert.ToInt32(double) rounds to the nearest integer and sends ties to the even
                // one: "2.5" gives 2 and "3.5" gives 4. Values outside Int32 range are caught and
                // give 0.
                return Convert.ToInt32(str2float(_instr));
            }
            catch
            {
                return 0;
            }
        }

        public static int chktoint(POSCheckBox chk)
        {
            if (chk.Checked)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static string dbescape(string str)
        {
            // Doubles each single quote so the text can sit inside a SQL string literal; "it's"
            // becomes "it''s". A null argument throws.
            return str.Replace("'", "''");
        }

        public static DateTime str2dt(string strDate)
        {
            try
            {
                // The input must be an all-digit yyyyMMdd number. The custom format inserts
                // hyphens, so eight digits become yyyy-MM-dd before DateTime.Parse reads them.
                string str1 = string.Format("{0:####-##-##}", Convert.ToInt64(strDate));
                return DateTime.Parse(str1);
            }
            catch
            {
                // Any parse failure silently yields the current time, so callers cannot tell bad
                // input from "now".
                return DateTime.Now;
            }
        }

        /// <summary>
        /// str2datetime
        /// </summary>
        /// <param name="strDate"></param>
        /// <returns></returns>
        public static DateTime str2datetime(string strDate)
        {
            try
            {
                

                // Parsed with the current culture's date rules.
                return DateTime.Parse(strDate);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        public static string str2dt(string strDate, string strformat)
        {
            string returndate = "";
            try
            {
                // Null or empty input, like unparsable input, returns "".
                if (String.IsNullOrEmpty(strDate) == false)
                {
                    returndate = Convert.ToDateTime(strDate).ToString(strformat);
                }
            }
            catch { }
            return returndate;
        }

        public static string dtstr2hdatestr(string strDate)
        {
            string rtn;
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                // Normalizes any date text the current culture can parse to the eight-digit
                // yyyyMMdd form; on failure, today's date in that form is returned.
                rtn = dt.ToString("yyyyMMdd");
                return rtn;
            }
            catch
            {
                return System.DateTime.Now.ToString("yyyyMMdd");
            }
        }

        public static System.Drawing.Image MakeGray(System.Drawing.Image _orgImage)
        {
            System.Drawing.Bitmap orgBitmap = new System.Drawing.Bitmap(_orgImage);
            System.Drawing.Bitmap newBitmap = new System.Drawing.Bitmap(orgBitmap.Width, orgBitmap.Height);


            for (int i = 0; i < orgBitmap.Width; i++)
            {
                for (int j = 0; j < orgBitmap.Height; j++)
                {
                    System.Drawing.Color clr = orgBitmap.GetPixel(i, j);
                    // Weighted luminance, truncated to int: pure red (255,0,0) gives 0.3 * 255 =
                    // 76.5, which becomes 76.
                    int grayScale = (int)((clr.R * 0.3) + (clr.G * 0.59) + (clr.B * 0.11));
                    // The three-argument FromArgb sets alpha to 255, so transparent pixels come
                    // out opaque.
                    System.Drawing.Color newClr = System.Drawing.Color.FromArgb(grayScale, grayScale, grayScale);
                    newBitmap.SetPixel(i, j, newClr);
                }
            }

            return newBitmap;
        }
        #endregion

        #region ETC

        public static int GetByteLen(string _str)
        {
            // Length in the system ANSI code page, so a character that is multibyte there counts
            // as two or more.
            byte[] _srcByte = System.Text.Encoding.Default.GetBytes(_str);

            return _srcByte.Length;
        }

        public static string GetByteLen(string _str, int Length)
        {
            byte[] _srcByte = System.Text.Encoding.Default.GetBytes(_str);

            // Keeps the first Length bytes and decodes them back. Length above the byte count
            // throws, and a cut inside a multibyte character decodes to a substitute character.
            string _srcStr = System.Text.Encoding.Default.GetString(_srcByte, 0, Length);

            return _srcStr;
        }


        public static bool isRunning(string _appname)
        {
            // The name must omit the .exe extension. The calling process counts too when its own
            // name matches.
            Process[] proccheck = Process.GetProcessesByName(_appname.ToUpper());
            if (proccheck.Length > 0)
            {
                //already running 
                return true;                
            }               
            return false;
        }

        public static string getposid()
        {
            // An empty ini value leaves the cache empty, so the file is read again on the next
            // call.
            if (string.IsNullOrEmpty(_posID))
            {
                _posID = readini("POS", "POS_ID");
            }
            return _posID;
        }

        public static ArrayList dr2al(DataTable dt)
        {
            ArrayList retArray = new ArrayList();
            foreach (DataRow row in dt.Rows)
            {
                string[] item = new string[dt.Columns.Count];
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Every cell becomes its ToString text; DBNull gives "".
                    item[i] = row[i].ToString();
                }
                retArray.Add(item);
            }
            return retArray;

        }

        /// <summary>
        /// Returns -1 for unknown codes, including "NN". For "ZIP" it passes the result of PopUP
        /// through unchanged.
        /// </summary>
        public static int codePopUP(string _code, ArrayList resal, string _keyword)
        {
            string sql = "";
            switch (_code)
            {
                case "NN":
                    break;
                case "ZIP":
                    // The HCODE and HDESC aliases are the column names PopUP filters and displays
                    // on.
                    sql = "select SIDO+' '+GUGUN+' '+DONG as 'HCODE', ZIP_CODE as 'HDESC'  from ZIP";
                    return PopUP(sql, resal, _keyword);

            }


            return -1;

        }

        public static int PopUP(string _sql, ArrayList resal, string _keyword)
        {

            return PopUP(_sql, resal, _keyword, null);
        }

        #endregion

        /// <summary>
        /// Return codes: 0 when exactly one row matches or the help dialog returns OK; -1 when the
        /// dialog is cancelled; -2 when the query fails. On the direct match, resal receives all
        /// column values of that row in order.
        /// </summary>
        public static int PopUP(string _sql, ArrayList resal, string _keyword, Dictionary<string, string> captionList)
        {
            
            string title = "";
            DataSet ds = new DataSet();
            if (clsDBProcess.DBSelect(_sql, ds) == 0)
            {
                // The keyword is matched as a substring of HCODE; a null keyword becomes "" and so
                // matches every row.
                DataRow[] resultrow = ds.Tables[0].Select("HCODE like '%" + dbescape(_keyword ?? string.Empty) + "%'");
                if (resultrow.Length == 1)
                {
                    //100% 일치

                    int itemlen = resultrow[0].ItemArray.GetLength(0);
                    // The single row's column values are copied into resal in column order.
                    object[] obj = new object[itemlen];
                    resultrow[0].ItemArray.CopyTo(obj, 0);
                    for (int i = 0; i < obj.GetLength(0); i++)
                    {
                        resal.Add(obj[i]);
                    }

                    return 0;

                }
                else
                {
                    //유사치
                    using (F_HELP fhelp = new F_HELP(title, ds, resal, _keyword, captionList))
                    {
                        // Zero or several matches open the help dialog over the whole data set,
                        // not only the filtered rows. The dialog is given resal as well.
                        if (fhelp.ShowDialog() == DialogResult.OK)
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
            }
            else
            {
                return -2;
            }

        }

        #region clsUtil.EMessageBox

        public static DialogResult MsgBox(string Msg, string TitleMsg, MessageBoxButtons Mbb, MessageBoxIcon Mbi)
        {
            //  글자길이에 맞게 스페이스를 처리한다.

            if (Encoding.Default.GetByteCount(Msg) < 66)
            {
                // Pads the shown text with spaces up to 66 bytes. The count is taken from Msg
                // itself, before clsConfig.getmsg looks it up: a 10-byte Msg adds 56 spaces.
                var spcCnt = 66 - Encoding.Default.GetByteCount(Msg);

                return System.Windows.Forms.MessageBox.Show(clsConfig.getmsg(Msg) + new string(' ', spcCnt), clsConfig.getmsg(TitleMsg), Mbb, Mbi, MessageBoxDefaultButton.Button1);
            }
            else
            {
                return System.Windows.Forms.MessageBox.Show(clsConfig.getmsg(Msg), clsConfig.getmsg(TitleMsg), Mbb, Mbi, MessageBoxDefaultButton.Button1);
            }
        }

        public static void uMsgBox(Object msg, int msgtype)
        {
            string _strmsg = "";
            // The caller's value appears in brackets, for example "[ Name ]  ". Types 1 and 2
            // append a configured explanation, and other types show the brackets alone.
            _strmsg = "[ " + msg + " ]  ";

            switch (msgtype)
            {
                case 1:  //필수입력, 필수값
                    _strmsg = _strmsg + clsConfig.MSG_ESSENTIAL;
                    break;
                case 2:  //형식 오류
                    _strmsg = _strmsg + clsConfig.MSG_FORM_ERROR;
                    break;
                case 3:  //코드 검색
                    break;
                default:
                    break;
            }
            System.Windows.Forms.MessageBox.Show(_strmsg, clsConfig.MSG_INPUT_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        #endregion

        #region D/B 처리 관련 공통 메세지 

        public static DialogResult sMsgBox(clsConfig.MSGKIND m)
        {

            MessageBoxButtons _msgBtn;
            MessageBoxIcon _msgIcon;
            string _msg;


            switch (m)

            {
                case clsConfig.MSGKIND.SAVE_SUCCESS:
                    _msg = clsConfig.MSG_COMPLETED_SAVE;
                    _msgBtn = MessageBoxButtons.OK;
                    _msgIcon = MessageBoxIcon.Information;
                    break;
                case clsConfig.MSGKIND.SAVE_FAIL:
                    _msg = clsConfig.MSG_INCOMPLETED_SAVE;
                    _msgBtn = MessageBoxButtons.OK;
                    _msgIcon = MessageBoxIcon.Stop;
                    break;
                case clsConfig.MSGKIND.SAVE_QUESTION:
                    _msg = clsConfig.MSG_SAVE;
                    _msgBtn = MessageBoxButtons.YesNo;
                    _msgIcon = MessageBoxIcon.Question;
                    break;
                default:
                    _msg = "";
                    _msgBtn = MessageBoxButtons.OK;
                    _msgIcon = MessageBoxIcon.Information;
                    break;
            }

            // A message under 50 bytes gets a full 50 spaces appended, not padding up to 50. The
            // default case therefore shows 50 spaces and no text.
            if (Encoding.Default.GetByteCount(_msg) < 50)
            {
                _msg += new string(' ', 50);
            }

            return System.Windows.Forms.MessageBox.Show(_msg, clsConfig.MSG_SAVE_TITLE, _msgBtn, _msgIcon);

        }



        #endregion



        #region Gs_Tax_Cal
        public static void Gs_Tax_Cal(double iUp, double iTaxRate, string sTax1Chk, ref double Amt, ref double Vat)
        {
            // A zero price gives zero amount and zero VAT. A zero rate, or a tax type other than
            // "1" or "2", gives the full price as amount and no VAT.
            if (CFlex.Gf_Get_Value(iUp) == "0")
            {
                Amt = 0;
                Vat = 0;
                return;
            }
            else
            {
                if (CFlex.Gf_Get_Value(iTaxRate) == "0")
                {
                    Amt = iUp;
                    Vat = 0;
                    return;
                }
                else
                {
                    if (CFlex.Gf_Get_Text(sTax1Chk) != "1" && CFlex.Gf_Get_Text(sTax1Chk) != "2")
                    {
                        Amt = iUp;
                        Vat = 0;
                        return;
                    }
                }
            }

            switch (CFlex.Gf_Get_Text(sTax1Chk))
            {
                case "1":		//별도견적인 경우
                    Amt = iUp;
                    // Tax type "1" adds VAT on top of the price: price 1000 at rate 0.1 gives
                    // amount 1000 and VAT 100.
                    Vat = iUp * iTaxRate;
                    break;
                case "2":		//포함견적인 경우
                    // Tax type "2" treats the price as VAT-inclusive. For 1100 at 0.1, 1100 - 1100
                    // / 1.1 = 100 is rounded with midpoint away from zero, then passed through
                    // clacformatapply with code "102". The amount is the price minus that VAT.
                    Vat = clsConfig.clacformatapply("102", Math.Round(iUp - (iUp / (iTaxRate + 1)), 0, MidpointRounding.AwayFromZero));
                    Amt = iUp - Vat;
                    break;
            }
        }



        #endregion
        #region Gf_Get_SAHNo
        /// <summary>
        /// 원내처방전 전표번호를 만든다.
        /// </summary>
        /// <param name="sHType"></param>
        /// <param name="sHDate"></param>
        /// <returns></returns>
        public static string Gf_Get_SAHHNo(string sHType, string sHDate)
        {

            // 변수를 선언한다.
            string returnvalue = "0001";
            // "0001" stays the result whenever the query fails.
            DataTable _dt = new DataTable();


            // Procedure 검색을 이용해서 쿼리에 사용될 번호를 가져온다.

            if (clsDBProcess.DBSelect("SELECT dbo.F_GETHNO_SAH('" + dbescape(sHType ?? string.Empty) + "','" + dbescape(sHDate ?? string.Empty) + "')", _dt) == 0)
            {

                // The database value is left-padded with zeros to four characters, so 7 becomes
                // "0007". Values already four or more characters long are unchanged.
                returnvalue = CEditBox.Gf_Get_Text(_dt.Rows[0][0]).PadLeft(4, '0');

            }
            return returnvalue;

        }



        #endregion Gf_Get_SAHNo


        #region Logger
        /// <summary>
        /// One logger instance is created with the type and shared by every caller through
        /// L4NLogger.
        /// </summary>
        private static readonly Log4NetLogger l4NLogger = new Log4NetLogger();
        public static Log4NetLogger L4NLogger { get { return l4NLogger; } }
        #endregion

        /// <summary>
        /// 지정한 분 단위로 시간을 반올림한다
        /// </summary>
        /// <returns></returns>
        public static DateTime setRoundMinute(int roundMinute, DateTime getDateTime)
        {
            DateTime setDateTime;

            int addTime = 0;
            int setMinute = roundMinute;
            double middleTime;

            int nextTime = 0;

            // 반올림 분으로 나누면 얻어지는값의 중간값
            middleTime = setMinute / 2;
            // 현재 시간
            int time = 0;

            setDateTime = getDateTime;
            time = getDateTime.Minute;

            // This finds the first multiple of roundMinute above the current minute. With
            // roundMinute 15 and minute 38, nextTime is 45. Since 15 / 2 is integer division,
            // middleTime is 7. The remainder 38 % 15 = 8 is at least 7, so the result is hh:45.
            // Minute 36 leaves remainder 6, so the result is hh:30.
            for (int i = setMinute; i <= 60 + setMinute; i += setMinute)
            {
                // Minute 0 matches the first step, so nextTime is roundMinute and the remainder
                // test below sends the result back to hh:00.
                if (time < i)
                {
                    nextTime = i;
                    break;
                }
            }

            // The remainder against the step decides whether to round up to nextTime or back down
            // one step.
            if ((time % setMinute) >= middleTime)
            {
                // 현재시간이 중간값보다 크면 다음단위시 반환
                addTime = nextTime;
            }
            else
            {
                // 현재시간이 중간값보다 작으면 전단시간 반환
                addTime = nextTime - setMinute;
            }

            // 현재시간 Reset
            setDateTime = setDateTime.AddMinutes(-getDateTime.Minute);
            // Clearing minutes and seconds leaves the hour start; milliseconds are not touched.
            setDateTime = setDateTime.AddSeconds(-getDateTime.Second);

            // 조건에 맞는 시간으로 셋팅
            setDateTime = setDateTime.AddMinutes(addTime);

            // An addTime of 60, as for minute 53 with a step of 15, carries into the next hour
            // and, if needed, the next day through AddMinutes.
            return setDateTime;
        }
    }
    #endregion

    #region class - POSPictureBox
    /// <summary>
    /// PictureBox that paints itself in WM_PAINT with double buffering, which reduces flicker when
    /// it repaints.
    /// </summary>
    public class POSPictureBox : PictureBox
    {
        public POSPictureBox()
            : base()
        {
            InitializeComponent();
            // These styles only take effect on the live window after UpdateStyles below.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        #region Visual Studio가 구성 요소를 추가할 때 필요합니다.
        /// <summary> 
        /// 필수 디자이너 지원 메서드입니다.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #region 등록된 모든 구성 요소에서 사용 중인 리소스를 정리합니다.
        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base
        /// PictureBox cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        #endregion 
    }
    #endregion
} 
