/*
 * Loads one terminal's configuration from the database into memory and answers lookups from that
 * copy. init must run first. It fills the shared DataSet M_da with six result sets that are read
 * back by position: codes, units, messages, item pictures, tab names and button layout. It also
 * reads POS type, cash box, settlement button and auto-login values with single-value queries,
 * caches message strings and item images, and builds the audit-log code list. The other methods
 * filter those tables with DataTable.Select, often trying this terminal's id before the shared
 * '00' rows and returning a default when nothing matches. All state is static apart from one
 * instance culture field.
 */
using System;

namespace ZENMETOR.Util
{
	/// <summary>
	/// clsConfig의 요약 설명입니다.
	/// </summary>
	public class clsConfig
	{
		/// <summary>
		/// The constructor does nothing; every member except currentPCCulture is static, so
		/// instances carry no configuration of their own.
		/// </summary>
		public clsConfig()
		{
			

		}

        #region ntep 관련 정보
        /// <summary>
        /// Plain static flag with no logic in its accessors; nothing in this class reads it.
        /// </summary>
        private static bool g_bUsedNTep = false;
        public static bool UsedNTep
        {
            set
            {
                g_bUsedNTep = value;
            }
            get
            {
                return g_bUsedNTep;
            }
        }
        #endregion

        /// <summary>
        /// Holds whatever string the host sets; it stays empty until assigned.
        /// </summary>
        private static string g_strApplicationProductVersion = string.Empty;
        public static string ApplicationProductVersion
        {
            set
            {
                g_strApplicationProductVersion = value;
            }
            get
            {
                return g_strApplicationProductVersion;
            }
        }

		//OPTION
		public static string CFLang;
		public static string CFCountry;

		/// <summary>
		/// These message strings stay empty until init fills them through getmsg from the message
		/// table, so anything reading them before init gets "".
		/// </summary>
		public static string MSG_COMPLETED_SAVE = "";
		public static string MSG_INCOMPLETED_SAVE = "";
		public static string MSG_SAVE_TITLE = "";
		public static string MSG_SAVE = "";
		public static string MSG_INPUT_ERROR = "";
		public static string MSG_ESSENTIAL = "";
		public static string MSG_FORM_ERROR = "";

		/// <summary>
		/// Shared cache for all lookups. After init, Tables[0] is the code table, [1] the unit
		/// table, [2] messages, [3] item pictures, [4] tab names and [5] the button layout join, in
		/// the order the queries are added to arrstr.
		/// </summary>
		private static System.Data.DataSet M_da = new System.Data.DataSet();

		/// <summary>
		/// Button position returned by GetBtnLocation, filled from the LOCX, LOCY and LOCZ columns
		/// or from caller defaults.
		/// </summary>
		public struct BtnLoc
		{
			public int X;
			public int Y;
			public int Z;
		}

		/// <summary>
		/// Must run before any lookup here, because the other methods index M_da.Tables by position
		/// and would fail on an empty DataSet.
		/// </summary>
		public static void init()
		{
			//reset init global data
            System.Collections.ArrayList arrstr = new System.Collections.ArrayList();
			arrstr.Add("select * from BAS_D");
            arrstr.Add("select * from posunit");

			// The LANG value from the ini file is spliced into the SQL as a column name and alias,
			// so it must match a column of the LANGUAGE table.
			string strl = clsUtil.readini("LOCALE", "LANG");
			// For LANG "ENG" the result has columns ID and ENG, where ENG holds USR text when
			// USRCHK is '1'; getmsg later reads the column named after the same LANG value.
			arrstr.Add("SELECT ID, (CASE WHEN USRCHK = '1' THEN USR ELSE " + strl + " END) AS " + strl + " FROM LANGUAGE ");//message table
			arrstr.Add("select item_code,picture from item");//picture
			arrstr.Add("select tab_code,name from tab");//tab name
            // BTNFIXED is '1' when the code row has a non-empty FILED2 and '0' otherwise. Rows are
            // kept for both the shared '00' terminal and this POS, and a code row with BASD_CODE 5
            // matches BAS_BTN 'BL5'.
            arrstr.Add("SELECT BL.POS_ID, BS.FORMTYPE, BL.BUSI_TYPE, BD.BASD_CODE AS CODE, BD.NAME" + System.Environment.NewLine +
                "     , BS.FONTKIND, BS.FONTSIZE, BS.FONTCOLOR" + System.Environment.NewLine +
                "     , BL.LOCX, BL.LOCY, BL.LOCZ" + System.Environment.NewLine +
                "     , CASE WHEN ISNULL(BD.FILED2, '') = '' THEN '0' ELSE '1' END AS BTNFIXED" + System.Environment.NewLine +
                "     , BL.ENABLECHK" + System.Environment.NewLine +
                "FROM BTNSET BS" + System.Environment.NewLine +
                "INNER JOIN BTNLOCATION BL" + System.Environment.NewLine +
                "ON BS.FORMTYPE = BL.FORMTYPE" + System.Environment.NewLine +
                "AND (BL.POS_ID = '00' OR BL.POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "')" + System.Environment.NewLine +
                "INNER JOIN BAS_D BD" + System.Environment.NewLine +
                "ON BL.BAS_BTN = ('BL' + CONVERT(VARCHAR, BD.BASD_CODE))" + System.Environment.NewLine +
                "AND BD.BASH_CODE = 'BL'");// btnset table, btnlocation table, bas_d table


			// Removes rows from an earlier load and the cached images, so calling init again
			// replaces the cached data instead of adding to it.
			M_da.Clear();
			menuimages.Clear();

			//query object 통째 load
			ZENMETOR.Util.clsDBProcess.DBSelect(arrstr,M_da);

            //poscode로 posty값 받기

            string strres = ZENMETOR.Util.clsDBProcess.DBSelect("select postype from pos where pos_id = '" + ZENMETOR.Util.clsUtil.getposid() + "'");

            // POS type becomes -1 when the query returns nothing or a non-integer; a value like
            // "3" is stored as 3, while "A" is logged and stored as -1.
            int itemp = 0;

            if (!string.IsNullOrEmpty(strres))
            {
                if (int.TryParse(strres, out itemp))
                    m_postype = itemp;
                else
                {
                    ZENMETOR.Util.clsUtil.writeerrlog("[clsConfig.init()] strres = " + strres);
                    m_postype = -1;
                }
            }

            else
                m_postype = -1;

            //한 행만 나오므로 결과값 바로 할당
			string dbcashboxcode = ZENMETOR.Util.clsDBProcess.DBSelect("select cashbox from cashier_bank where pos_id = '"+ZENMETOR.Util.clsUtil.getposid()+"' and close_type  = 0");

            // Stored as returned and handed out unchanged by GetSETTLE_BTN.
            m_btns = ZENMETOR.Util.clsDBProcess.DBSelect("select settle_btn from pos where pos_id = '"+ZENMETOR.Util.clsUtil.getposid()+"'");

            // 캐셔 자동 로그인 체크
            string isAuto = clsDBProcess.DBSelect("select isnull(cashautologin, '0') as 'cashautologin' from pos where pos_id = '" + clsUtil.getposid() + "'");
            // Only the exact value "1" turns auto-login on; any other value leaves the flag as it
            // was.
            if (isAuto.Equals("1")) IsCashierAutoLogin = true;

            
            // set cash box code
            if (dbcashboxcode != "")
			{
				// An open cashier_bank row (close_type 0) for this POS wins over the code-table
				// fallback below.
				m_cashboxcode = dbcashboxcode;
			}
			else
			{
                // The fallback takes the first CB code row and joins header and detail codes, e.g.
                // BASH_CODE "CB" and BASD_CODE "102" give "CB102"; with no CB rows the fixed
                // "CB101" is used.
                System.Data.DataRow[] dr = codevals("CB");
				if (dr.Length == 0)
				{
					m_cashboxcode = "CB101";
				}
				else
				{
					m_cashboxcode = dr[0]["BASH_CODE"].ToString() + dr[0]["BASD_CODE"].ToString();
				}
			}


			// These lookups depend on Tables[2] from the bulk load above, so they must stay after
			// the DBSelect call.
			MSG_COMPLETED_SAVE = getmsg("1000");
			MSG_INCOMPLETED_SAVE = getmsg("1241");
			MSG_SAVE_TITLE = getmsg("1237");
			MSG_SAVE = getmsg("1236");
			MSG_INPUT_ERROR = getmsg("1244");
			MSG_ESSENTIAL = getmsg("1242");
			MSG_FORM_ERROR = getmsg("1243");

			//load images
			foreach(System.Data.DataRow dr in M_da.Tables[3].Rows)
			{
				// Each picture value is treated as a file path; rows whose file does not exist are
				// skipped, and GetMenuImage returns null for those item codes.
				string strpath = dr["picture"].ToString();
				if(System.IO.File.Exists(strpath))
				{
					// The image is decoded from a stream that is closed at the end of this block;
					// the cached Image is a copy that does not depend on that stream.
					using(System.IO.FileStream fs = new System.IO.FileStream(strpath, System.IO.FileMode.Open,System.IO.FileAccess.Read))
					using(System.Drawing.Image src = System.Drawing.Image.FromStream(fs))
					{
						System.Drawing.Image img = new System.Drawing.Bitmap(src);
						menuimages.Add(dr["item_code"].ToString(),img);
					}
				}
			}


            // Runs last because it reads the code table loaded above.
            InitAuduitLogs();
		}

        private static void InitAuduitLogs()
        {
            // Only rows whose FILED4 is '1' reach this loop; each slot of AUDITLOG is filled
            // with the row's BASD_CODE (or 0 if parsing fails).
            System.Data.DataRow[] drs = M_da.Tables[0].Select("BASH_CODE = 'SU' AND HIDE = '0' AND FILED4 = '1'");
            if (drs == null) return;

            // The array is rebuilt on every call, so a reload drops codes whose FILED4 is no
            // longer '1'.
            AUDITLOG = new int[drs.Length];
            for (int i = 0; i < drs.Length; i++)
            {
                int idx = 0;
                int.TryParse(drs[i]["BASD_CODE"].ToString(), out idx);

                AUDITLOG[i] = idx;
            }
        }

        /// <summary>
        /// 감사로그 대상 여부 판단
        /// </summary>
        /// <param name="basdCode">기능 코드.</param>
        public static bool IsExistAuditLog(int basdCode)
        {
            bool ret = false;
            // Before init, or when no rows qualify, AUDITLOG is empty and every code is reported
            // as not audited.
            if (AUDITLOG != null && AUDITLOG.Length > 0)
            {
                // Array.IndexOf returns the position of basdCode in AUDITLOG, or -1 when nothing
                // matches.
                int idx = Array.IndexOf(AUDITLOG, basdCode);
                // Any index of zero or more counts as present.
                ret = idx < 0 ? false : true;
            }

            return ret;
        }

		/// <summary>
		/// Returns one two-element string array per visible code row for the header: the first two
		/// columns of the row joined together, and the third column. An unknown header gives an
		/// empty list.
		/// </summary>
		public static System.Collections.ArrayList getPairvals(string _bashcode)
		{
			System.Collections.ArrayList alist = new System.Collections.ArrayList();
            System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE = '" + _bashcode + "' and HIDE=0");

			for (int i = 0; i < dr.Length; i++)
			{
				string[] _pair = new string[2];
				// Columns are read by position, so this depends on the column order of BAS_D as
				// returned by "select *".
				_pair[0]=dr[i].ItemArray[0].ToString()+dr[i].ItemArray[1].ToString();
				_pair[1]=dr[i].ItemArray[2].ToString();
				alist.Add(_pair);
			}

			return alist;
		}

        /// <summary>
        /// 코드 세부항목 값을 반환한다.
        /// </summary>
        /// <example>
        /// codevals("FM", "106", 2)은 13.2를 반환한다.
        /// </example>
        /// <param name="_bashcode">코드항목(예:FM)</param>
        /// <param name="_basdcode">코드항목(예:106, 가격일때)</param>
        /// <param name="idx">codetable의 코드에 대한 속성 index</param>
        /// <returns>아이템에 해당하는 코드 속성 값(수량, 금액등)</returns>
		public static string codevals(string _bashcode, string _basdcode, int idx)
		{
			// Any exception, such as idx naming a FILED column that does not exist, is caught and
			// turns into "", the same result as a missing row.
			try
			{
                System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE='" + _bashcode + "' and BASD_CODE='" + _basdcode + "' and HIDE=0");

				if(dr.Length==0)
				{
					return "";
				}
				else
				{
					// A DBNull field gives "" instead of a failed cast; only the first matching
					// row is used when several match.
					if(dr[0]["FILED"+idx.ToString()].GetType() == typeof(System.DBNull)) return "";
					return (string)dr[0]["FILED"+idx.ToString()];
          }
			}
			catch
			{
				return "";
			}
		}

        /// <summary>
        /// 코드 세부항목 값을 반환한다.
        /// </summary>
        /// <example>
        /// codevals("FM106", 2)은 13.2를 반환한다.
        /// </example>
        /// <param name="_fullcode">코드 full name(예:FM106)</param>
        /// <param name="idx">위 codetable의 코드에 대한 속성 index</param>
        /// 만일 코드를 null을 던지면 ""를 return한다.
		public static string codevals(string _fullcode, int idx)
		{
			// Null or blank input gives "". Otherwise the first two characters are the header and
			// the next three the detail, so "FM106" splits into "FM" and "106" and "FM1069" also
			// reads FM/106. A non-blank code shorter than five characters makes Substring throw
			// here, outside the caught part.
			if(_fullcode==null) return "";
			if(_fullcode.Trim()=="") return "";

			return codevals(_fullcode.Substring(0,2), _fullcode.Substring(2,3), idx);
		}


        /// <summary>
        /// 코드 값을 반환한다.
        /// </summary>
        /// <example>
        /// codeval("FM106")은 "만원"을 반환
        /// </example>
        /// <param name="_fullcode">코드 full name(예:FM106)</param>
        ///만일 코드를 null 또는 empty를 던지면 ""를 return한다.
        /// 
		public static string codeval(string _fullcode)
		{
            // The code is trimmed before the checks, so " FM106 " is read as FM/106; after
            // trimming, only five-character codes are looked up and any other length returns "".
            if (_fullcode != null)
                _fullcode = _fullcode.Trim();

            if (string.IsNullOrEmpty(_fullcode)) return "";

			if (_fullcode != "" && _fullcode.Length == 5)
			{
				string _bashcode = _fullcode.Substring(0, 2);
				string _basdcode = _fullcode.Substring(2, 3);

                System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE = '" + _bashcode + "' and BASD_CODE = '" + _basdcode + "' and HIDE=0");

				// The NAME column is located by name rather than position, so column order in the
				// code table does not matter here.
				return (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("NAME")];
			}

			return "";
		}
	

        /// <summary>
        /// 주어진 key(bash_code)에 대한 모든 code record를 돌려준다.
        /// </summary>
        /// <example>
        /// code에서 "SF"의 코드세트를 가져오려면 codevals("SF")하면 됨
        /// </example>
        /// <param name="_bashcode">bash_code</param>
        /// <returns>Datarow[]</returns>
		public static System.Data.DataRow[] codevals(string _bashcode)
		{
            // Returns every visible row for the header in table order; an unknown header gives an
            // empty array, never null.
            System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE='" + _bashcode + "' and HIDE=0");
			return dr;
		}

		//FM의 format을 받아오는 함
		public static int getformat(string _code, ref string strformat, ref int length, ref int flen, ref string strtype)
		{
            // Returns 0 and fills the outputs from FILED1 to FILED4 of the visible FM row for the
            // code, or returns -1 after clearing strformat, length and strtype when anything
            // fails, including a missing row.
            System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE='FM' and HIDE=0 and BASD_CODE='" + _code + "'");
            try
            {
                // Codes 101, 102, 103, 110 and 201 put field 2 of CN100 in front of the format;
                // 107 and 202 append a space and the name of the code stored in field 5 of CF118;
                // all other codes use FILED1 as it is.
                switch (_code)
                {
                    //저화폐 포함하는 형식
                    case "101":
                    case "102":
                    case "103":
                    case "110":
                    case "201":
                        strformat = codevals("CN100", 2) + (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED1")];
                        break;
                    case "107":
                    case "202":
                        strformat = (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED1")] + " " + clsConfig.codeval(clsConfig.codevals("CF118", 5));
                        break;
                    default:
                        strformat = (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED1")];
                        break;
                }
                // FILED2 and FILED3 go through Convert.ToInt32, so a blank or non-numeric value
                // lands in the catch block and the method returns -1.
                length = Convert.ToInt32((dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED2")]));
                flen = Convert.ToInt32((dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED3")]));
                strtype = (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED4")];

                return 0;
            }
            catch
            {
                strformat = "";
                length = 0;
                strtype = "";
                return -1;
            }
        }

		//FM의 format을 받아오는 함
		public static int getformat(bool bpos, string _code, out string strformat, out int length, out int flen, out string strtype)
		{
            // bpos false accepts only detail codes from 100 to 199 and true only 200 to 299, so a
            // code outside that range finds no row and the method returns -1 with every output
            // reset.
            System.Data.DataRow[] dr;
			if(!bpos)
				dr= M_da.Tables[0].Select("BASH_CODE = 'FM' and HIDE=0 and BASD_CODE ='"+_code+"' and BASD_CODE >= 100 and BASD_CODE < 200");
			else
                dr = M_da.Tables[0].Select("BASH_CODE='FM' and HIDE=0 and BASD_CODE = '" + _code + "' and BASD_CODE >=200 and BASD_CODE < 300");

			try
			{
				// Unlike the ref overload, no currency prefix or suffix is added; FILED1 is
				// returned as stored.
				strformat = (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED1")];
				length =Convert.ToInt32((dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED2")]));
				flen =Convert.ToInt32((dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED3")]));
				strtype = (string)dr[0].ItemArray[dr[0].Table.Columns.IndexOf("FILED4")];
				return 0;
			}
			catch
			{
				strformat = "";
				length = 0;
				strtype = "";
				flen = 0;
				return -1;
			}
		}

        /// <summary>
        /// Only the format string is passed back; the length, decimals and type found by the full
        /// overload are discarded.
        /// </summary>
        public static int getformat(string _code, ref string strformat)
        {
            string strtype = ""; int length = -1; int flen = -1;

            return getformat(_code, ref strformat, ref length, ref flen, ref strtype);
        }
		/// <summary>
		/// Rounds to the decimal count from FILED3 of the FM row, with halves rounded away from
		/// zero: with FILED3 "0", 2.5 becomes 3 and -2.5 becomes -3.
		/// </summary>
		public static double clacformatapply(string _name, double _orgvalue)
		{
			string strtype ="";
			int length=-1;
			int flen=-1;
			string strformat="";
			clsConfig.getformat(_name, ref strformat, ref length, ref flen, ref strtype);
			return Math.Round(_orgvalue, flen, MidpointRounding.AwayFromZero);
		}
        /// <summary>
        /// Same steps as clacformatapply, so both give the same result for the same code and value.
        /// </summary>
        public static double clacformatapply_price(string _name, double _orgvalue)
        {
            string strtype = "";
            int length = -1;
            int flen = -1;
            string strformat = "";
            clsConfig.getformat(_name, ref strformat, ref length, ref flen, ref strtype);
            return Math.Round(_orgvalue, flen, MidpointRounding.AwayFromZero);
        }

		public enum MSGKIND
		{
			SAVE_SUCCESS =0,
			SAVE_FAIL,
			SAVE_QUESTION

		}
		/// <summary>
		/// The language column is read from the ini file on every call, so it always follows the
		/// same LANG value that init used to name the message column.
		/// </summary>
		public static string getmsg(string _msgid)
		{
			string _lang = clsUtil.readini("LOCALE","LANG");
            string str = "";

            // Null or empty ids return "" before the message table is touched.
            if (string.IsNullOrEmpty(_msgid)) return "";

            System.Data.DataRow[] dr;
            if (M_da.Tables.Count >= 2)
                dr = M_da.Tables[2].Select("ID='" + _msgid + "'");
            else
                dr = new System.Data.DataRow[0];

			// An unknown id returns "", the same as an empty ini language.
			if(dr.Length==0)
			{
				return str;
			}
			else
				return dr[0][_lang].ToString();
		}


		/// <summary>
		/// One tax setting: rate as a fraction, flags, exemption amount and mark character, read
		/// from one CF code row.
		/// </summary>
		public struct TAXINFO
		{
			public string taxname;
			public double taxrate;
			public bool bsurtax;
			public bool bdeliverytax;
			public double dexceptprice;
			public string markchar;
		}
		/// <summary>
		/// The three tax settings plus display and print options read from CF109.
		/// </summary>
		public struct TAXINFOS
		{
			public TAXINFO tax1;
			public TAXINFO tax2;
			public TAXINFO tax3;
			public bool bdistax;
			public bool bcredtax;
			public bool bprintaccno;
			public string strtaxexname;
		}

		/// <summary>
		/// Reads CF101, CF102 and CF103 into tax1 to tax3 and CF109 into the options. These selects
		/// do not filter on HIDE, and each assumes the row exists.
		/// </summary>
		public static TAXINFOS getTaxinfo()
		{
			TAXINFOS ret;
			ret.tax1 = new TAXINFO();
			ret.tax2 = new TAXINFO();
			ret.tax3 = new TAXINFO();

			//내부 세금
            System.Data.DataRow[] dr = M_da.Tables[0].Select("BASH_CODE = 'CF' and BASD_CODE='101'");
			ret.tax1.taxname = dr[0]["FILED1"].ToString();
			// The stored rate is a percentage, so FILED2 "10" becomes 0.1.
			ret.tax1.taxrate = Convert.ToDouble(dr[0]["FILED2"].ToString())/100;
			ret.tax1.bdeliverytax = (dr[0]["FILED5"].ToString()=="1")?true:false;
			ret.tax1.bsurtax = (dr[0]["FILED6"].ToString()=="1")?true:false;
			ret.tax1.markchar = dr[0]["FILED3"].ToString();
			// A blank FILED4 becomes an exemption amount of 0; any other text must parse as a
			// number.
			if(dr[0]["FILED4"]!=null && dr[0]["FILED4"].ToString()!="")
			{
				ret.tax1.dexceptprice = Convert.ToDouble(dr[0]["FILED4"].ToString());
			}
			else
				ret.tax1.dexceptprice = 0;

			dr = M_da.Tables[0].Select("BASH_CODE = 'CF' and BASD_CODE='102'");
			ret.tax2.taxname = dr[0]["FILED1"].ToString();
			ret.tax2.taxrate = Convert.ToDouble(dr[0]["FILED2"].ToString())/100;
			ret.tax2.bdeliverytax = (dr[0]["FILED5"].ToString()=="1")?true:false;
			ret.tax2.bsurtax = (dr[0]["FILED6"].ToString()=="1")?true:false;
			ret.tax2.markchar = dr[0]["FILED3"].ToString();
			if(dr[0]["FILED4"]!=null && dr[0]["FILED4"].ToString()!="")
			{
				ret.tax2.dexceptprice = Convert.ToDouble(dr[0]["FILED4"].ToString());
			}
			else
				ret.tax2.dexceptprice = 0;

			dr = M_da.Tables[0].Select("BASH_CODE = 'CF' and BASD_CODE='103'");
			ret.tax3.taxname = dr[0]["FILED1"].ToString();
			ret.tax3.taxrate = Convert.ToDouble(dr[0]["FILED2"].ToString())/100;
			ret.tax3.bdeliverytax = (dr[0]["FILED5"].ToString()=="1")?true:false;
			ret.tax3.bsurtax = (dr[0]["FILED6"].ToString()=="1")?true:false;			
			ret.tax3.markchar = dr[0]["FILED3"].ToString();
			if(dr[0]["FILED4"]!=null && dr[0]["FILED4"].ToString()!="")
			{
				ret.tax3.dexceptprice = Convert.ToDouble(dr[0]["FILED4"].ToString());
			}
			else
				ret.tax3.dexceptprice = 0;

			
			//과세 면세 표시, 외상품의 세금 표시, 세금 출력
            dr = M_da.Tables[0].Select("BASH_CODE = 'CF' and BASD_CODE='109'");
			// bdistax is inverted: FILED1 "1" gives false and any other value gives true, while
			// the other flags are true only for "1".
			ret.bdistax = (dr[0]["FILED1"].ToString()=="1")?false:true;
			ret.bcredtax = (dr[0]["FILED2"].ToString()=="1")?true:false;
			ret.bprintaccno = (dr[0]["FILED3"].ToString()=="1")?true:false;
			ret.strtaxexname = dr[0]["FILED4"].ToString();

			return ret;
		}
		/// <summary>
		/// Looks up the unit table by bas_pt for this POS and returns PORTPROPERTY, or "" when no
		/// row matches.
		/// </summary>
		public static string GetPOSPRTCONFIG(string _strbaspt)
		{
            System.Data.DataRow[] dr;
            dr = M_da.Tables[1].Select("bas_pt = '" + _strbaspt + "' and pos_id = '" + clsUtil.getposid() + "'");
			if(dr.Length==0){
				return "";
			}
			return dr[0]["PORTPROPERTY"].ToString();

		}
		/// <summary>
		/// The unit-table getters filter by unit type and this POS id, return "" on no match, and
		/// otherwise read one column of the first matching row.
		/// </summary>
		public static string GetPORT(string _unittype)
		{
			if (M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return "";
			return M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["PORT"].ToString();
		}


        public static string GetMODEL(string _unittype)
        {
            if (M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return "";
            return M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["POSMODEL"].ToString();
        }

		public static string GetPORTPROP(string _unittype)
		{
			if (M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return "";
			return M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["PORTPROPERTY"].ToString();
		}

		/// <summary>
		/// stridx picks the column by suffix, so 2 reads STR2; an index with no matching column
		/// throws.
		/// </summary>
		public static string GetValue(string _unittype, int stridx)
		{
			if (M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return "";
			return M_da.Tables[1].Select("unittype = '" + _unittype + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["STR"+stridx.ToString()].ToString();
		}

		/// <summary>
		/// Only CFLang is set here, upper-cased from the ini LANG value.
		/// </summary>
		public static void get_Option()
		{
			//CF option 받기	
            CFLang = clsUtil.readini("LOCALE", "LANG").ToUpper();
		}

		/// <summary>
		/// Queries the database directly on each call and does not use M_da; an empty result
		/// becomes "ENG".
		/// </summary>
		public static string GetPOSLang()
		{
			string strres = ZENMETOR.Util.clsDBProcess.DBSelect("select LANGUAGE from pos where pos_id = '"+ZENMETOR.Util.clsUtil.getposid()+"'");

			if (string.IsNullOrEmpty(strres))
				strres = "ENG";

			return strres;
        }


        /// <summary>
        /// Set by init to the parsed postype, or -1 when it is missing or not an integer; 0 before
        /// init runs.
        /// </summary>
        private static int m_postype = 0;
        public static int GetPostype()
        {
            return m_postype;
        }


        /// <summary>
        /// Set by init and changeable later with setcashboxcode; the next init overwrites it again.
        /// </summary>
        private static string m_cashboxcode = "";
        public static string getcashboxcode()
        {
            return m_cashboxcode;
        }

        public static void setcashboxcode(string _cashboxcode)
        {
            m_cashboxcode = _cashboxcode;
        }


        /// <summary>
        /// Unlike getmsg, this asks the database on every call and uses the ini LANG value directly
        /// as the selected column.
        /// </summary>
        public static string getDBmsg(string _msgid)
        {
            string _lang = clsUtil.readini("LOCALE", "LANG");

            if (_lang == "")
            {
                return ZENMETOR.Util.clsDBProcess.DBSelect("select " + _lang + " from LANGUAGE where ID='" + _msgid + "'");
            }
            return ZENMETOR.Util.clsDBProcess.DBSelect("select " + _lang + " from LANGUAGE where ID='" + _msgid + "'");
        }


        /// <summary>
        /// Returns this POS's unit rows whose bas_pt starts with "PT".
        /// </summary>
        public static System.Data.DataRow[] getPorts()
        {
            return M_da.Tables[1].Select("pos_id = '" + ZENMETOR.Util.clsUtil.getposid() + "' and (bas_pt like 'PT%')");
        }

        /// <summary>
        /// Colour codes are stored as hex OLE colours, which are BGR ordered: "0000FF" parses to
        /// 255 and gives red. A missing value gives the Control system colour, and non-hex text
        /// makes Convert throw.
        /// </summary>
        public static System.Drawing.Color GetGridMarkColor()
        {
            string str = clsConfig.codevals("CO101", 1);
            if (str == "")
                return System.Drawing.Color.FromName("Control");
            else
                return System.Drawing.ColorTranslator.FromOle(Convert.ToInt32(str, 16));
        }

        /// <summary>
        /// Same parsing as GetGridMarkColor, but reads field 1 of CO100.
        /// </summary>
        public static System.Drawing.Color GetbtnSelColor()
        {
            string str = clsConfig.codevals("CO100", 1);
            if (str == "")
                return System.Drawing.Color.FromName("Control");
            else
                return System.Drawing.ColorTranslator.FromOle(Convert.ToInt32(str, 16));

        }

        /// <summary>
        /// Settlement button value read by init from the pos table; stays "" until then.
        /// </summary>
        private static string m_btns = "";

        public static string GetSETTLE_BTN()
        {
            return m_btns;
        }


        /// <summary>
        /// Item code to decoded image, filled by init; a SortedList rejects a second entry with the
        /// same key.
        /// </summary>
        private static System.Collections.SortedList menuimages = new System.Collections.SortedList();
        public static System.Drawing.Image GetMenuImage(string _itemcode)
        {
            if (menuimages.ContainsKey(_itemcode))
            {
                return (System.Drawing.Image)menuimages[_itemcode];
            }
            return null;
        }

        /// <summary>
        /// Looks up the tab name in Tables[4]; a null, empty or unknown code gives "".
        /// </summary>
        public static string getTableName(string _tabcode)
        {
            if (string.IsNullOrEmpty(_tabcode)) return "";

            System.Data.DataRow[] dr = M_da.Tables[4].Select("tab_code='" + _tabcode + "'");

            if (dr.Length == 0)
            {
                return "";
            }
            return dr[0]["NAME"].ToString();
        }



        /// <summary>
        /// 버튼의 레이아웃 설정(소.중.대)
        /// </summary>
        /// <returns>Integer</returns>
        public static int GetBtnLayoutZcount()
        {
            // Uses business type "T" when none is given.
            return GetBtnLayoutZcount("T");
        }

        /// <summary>
        /// Returns 2 when the chosen layout has a button with LOCZ '1' and 1 otherwise. The POS's
        /// own layout counts only with more than four rows, else the shared '00' rows are used; if
        /// those also number four or fewer the result is 1. For example, three rows for this POS
        /// and ten for '00', one with LOCZ '1', give 2.
        /// </summary>
        public static int GetBtnLayoutZcount(string busi)
        {
            System.Data.DataRow[] dr;
            string strBusi_Type;

            strBusi_Type = busi;

            dr = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + strBusi_Type + "' ");

            // POS id BTNLocation table에서 없다면 00 BTNLocation table 조회

            if (dr.Length <= 4)
            {
                dr = M_da.Tables[5].Select("POS_ID = '00' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + strBusi_Type + "' ");

                if (dr.Length <= 4)
                {
                    return 1;
                }
                else
                {
                    dr = M_da.Tables[5].Select("POS_ID = '00' AND FORMTYPE = 'FO' AND LOCZ = '1' AND BUSI_TYPE = '" + strBusi_Type + "' ");
                    if (dr.GetLength(0) > 0)
                    {
                        return 2;    //대
                    }
                    return 1;//중
                }
            }
            else
            {
                dr = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = 'FO' AND LOCZ = '1' AND BUSI_TYPE = '" + strBusi_Type + "' ");
                if (dr.GetLength(0) > 0)
                {
                    return 2;    //대
                }
                return 1;//중
            }
        }

        /// <summary>
        /// Returns this POS id when it has more than four layout rows for the business type, else
        /// "00" when the shared layout has any rows, else "".
        /// </summary>
        public static string GetBtnDefault(string _busi)
        {
            System.Data.DataRow[] dr;

            string def = ZENMETOR.Util.clsUtil.getposid(); ;
            dr = M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + _busi + "' ");

            //BTNLocation table을 조회하여 4이상의 레코드가 없다면 00의 layout을 보여줌
            if (dr.Length <= 4)
            {
                def = "00";
                dr = M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + _busi + "'");
                if (dr.Length == 0) return "";
            }
            return def;
        }

        /// <summary>
        /// Reads LOCZ for one button on this POS; a missing row (index error in the catch), a blank
        /// value or non-numeric text all give 0.
        /// </summary>
        public static int GetBtnLayoutZ(string busi, string Code)
        {
            int ret;
            try
            {
                string str = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + busi + "' AND CODE = '" + Code + "' ")[0]["LOCZ"].ToString();
                if (str.Trim() != null && str != "")
                {
                    ret = Convert.ToInt32(str);
                }
                else
                {
                    ret = 0;
                }
            }
            catch
            {
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// 지정된 리스트에서 매칭되는 버튼아이디를 받아옴
        /// </summary>
        /// <param name="_busi">업무구분</param>
        /// <param name="_code">버튼아이디</param>
        /// <param name="_dx">X default값</param>
        /// <param name="_dy">Y default값</param>
        /// <param name="_dz">Z default값</param>
        /// <param name="_def">_def가 ""이면 _dx, _dy, _dz를 사용하고, 그 외에는 _def POS_ID의 설정을 사용한다. 설정이 없으면 9를 사용한다.</param>
        public static BtnLoc GetBtnLocation(string _busi, string _code, int _dx, int _dy, int _dz, string _def)
        {
            // With _def empty the caller's defaults are returned unchanged. Otherwise exactly one
            // matching row is needed: zero or several rows, or an unparsable coordinate, give X, Y
            // and Z of 9.
            BtnLoc ret;

            try
            {
                System.Data.DataRow[] btnLoc = null;
                if(_def != "")
                {
                    btnLoc = M_da.Tables[5].Select("POS_ID = '" + _def + "' AND FORMTYPE = 'FO' AND BUSI_TYPE = '" + _busi + "' AND CODE = '" + _code + "' ");
                    if (btnLoc.GetLength(0) == 1)
                    {
                        ret.X = Convert.ToInt32(btnLoc[0]["LOCX"].ToString());
                        ret.Y = Convert.ToInt32(btnLoc[0]["LOCY"].ToString());
                        ret.Z = Convert.ToInt32(btnLoc[0]["LOCZ"].ToString());
                    }else
                    {
                        ret.X = 9;
                        ret.Y = 9;
                        ret.Z = 9;
                    }
                }else
                {
                    ret.X = _dx;
                    ret.Y = _dy;
                    ret.Z = _dz;
                }
            }
            catch
            {
                ret.X = 9;
                ret.Y = 9;
                ret.Z = 9;
            }
            return ret;
        }

        /// <summary>
        /// Tries this POS's rows first and falls back to the shared '00' rows only when this POS
        /// has none; the fallback result may also be empty.
        /// </summary>
        public static System.Data.DataRow[] GetBtnLayoutInfo(string _strFormType, string _strBtnType)
        {
            System.Data.DataRow[] btnLayout;
            string def = "";
            // button location table에서 먼저 찾아보고 없다면 default값
            btnLayout = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = '" + _strFormType + "' AND BTNFIXED = '" + _strBtnType + "'");
            if (btnLayout.Length == 0)
            {
                def = "00";
                return M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND BTNFIXED = '" + _strBtnType + "'");
            }
            return btnLayout;
        }
        /// <summary>
        /// Same fallback as the two-argument overload, also filtered by business type.
        /// </summary>
        public static System.Data.DataRow[] GetBtnLayoutInfo(string _strFormType, string _strBusi_Type, string _strBtnType)
        {
            System.Data.DataRow[] btnLayout;
            string def = "";
            // button location table에서 먼저 찾아보고 없다면 default값
            btnLayout = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = '" + _strFormType + "' AND BUSI_TYPE = '" + _strBusi_Type + "' AND BTNFIXED = '" + _strBtnType + "'");
            if (btnLayout.Length == 0)
            {
                def = "00";
                return M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND BUSI_TYPE = '" + _strBusi_Type + "' AND BTNFIXED = '" + _strBtnType + "'");
            }
            return btnLayout;
        }


        /// <summary>
        /// Same fallback, narrowed further to a single button code.
        /// </summary>
        public static System.Data.DataRow[] GetBtnLayoutInfo(string _strFormType, string _strBusi_Type, string _strBtnCode, string _strBtnType)
        {
            System.Data.DataRow[] btnLayout;
            string def = "";
            // button location table에서 먼저 찾아보고 없다면 default값
            btnLayout = M_da.Tables[5].Select("POS_ID = '" + ZENMETOR.Util.clsUtil.getposid() + "' AND FORMTYPE = '" + _strFormType + "' AND BUSI_TYPE = '" + _strBusi_Type + "' AND CODE = '" + _strBtnCode + "' AND BTNFIXED = '" + _strBtnType + "'");
            if (btnLayout.Length == 0)
            {
                def = "00";
                return M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND BUSI_TYPE = '" + _strBusi_Type + "' AND CODE = '" + _strBtnCode + "' AND BTNFIXED = '" + _strBtnType + "'");
            }
            return btnLayout;
        }


        /// <summary>
        /// 위치 지정 버튼 생성 함수
        /// </summary>
        /// <param name="_strPOSID">실행 POSID</param>
        /// <param name="_strFormType">실행 Form</param>
        /// <param name="_strBusi_Type">거래타입</param>
        /// <param name="_intlocX">X 위치</param>
        /// <param name="_intlocY">Y 위치</param>
        /// <param name="_intlocZ">Z 위치</param>
        /// <param name="_strBtnType">버튼 타입</param>
        /// <returns>Data Row Collection</returns>
        public static System.Data.DataRow[] GetBtnLayoutInfo(string _strPOSID, string _strFormType, string _strBusi_Type, int _intlocX, int _intlocY, int _intlocZ, string _strBtnType)
        {
            // Picks this POS when it has any rows for the form and button type, regardless of
            // business type, otherwise '00'. It then matches the exact position. If that fails for
            // a non-'G' business type that has no rows at all under the chosen POS, the same
            // position is retried under 'G'. The chosen POS never changes within one call.
            System.Data.DataRow[] btnLayout;
            string def = "";

            // ①. 포스기 설정 값 있을 경우
            if (M_da.Tables[5].Select("POS_ID = '" + _strPOSID + "' AND FORMTYPE = '" + _strFormType + "' AND BTNFIXED = '" + _strBtnType + "'").Length == 0)
            {
                def = "00";
            }
            else
            {
                def = _strPOSID;
            }

            // 트랜잭션별로 btnlocation table에서 위치 조회
            btnLayout = M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND LOCX = " + _intlocX + " AND LOCY = " + _intlocY + " AND LOCZ = " + _intlocZ + " AND BUSI_TYPE = '" + _strBusi_Type + "' AND BTNFIXED = '" + _strBtnType + "'");

            // 결과가 없고 해당 거래타입의 설정도 없으면 공통(G) 설정을 조회
            if (btnLayout.Length == 0 && _strBusi_Type != "G")
            {
                // ②. 포스기 설정 값 없을 경우
                if (M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND BUSI_TYPE = '" + _strBusi_Type + "' AND BTNFIXED = '" + _strBtnType + "'").Length == 0)
                {
                    btnLayout = M_da.Tables[5].Select("POS_ID = '" + def + "' AND FORMTYPE = '" + _strFormType + "' AND LOCX = " + _intlocX + " AND LOCY = " + _intlocY + " AND LOCZ = " + _intlocZ + " AND BUSI_TYPE = 'G' AND BTNFIXED = '" + _strBtnType + "'");

                }
            }
            return btnLayout;
        }


        /// <summary>
        /// Returns PORT and PORTPROPERTY joined by a comma, e.g. "COM1" and "9600,N,8,1" give
        /// "COM1,9600,N,8,1", or an empty string when this POS has no such unit.
        /// </summary>
        public static string GetPosUnitInfo(string _strUnitType)
        {
            if (M_da.Tables[1].Select("unittype = '" + _strUnitType + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return string.Empty;
            return M_da.Tables[1].Select("unittype = '" + _strUnitType + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["PORT"].ToString() + "," + M_da.Tables[1].Select("unittype = '" + _strUnitType + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0]["PORTPROPERTY"].ToString();
        }

        /// <summary>
        /// _FieldName must be a column of the unit table; an unknown name throws once a row is
        /// found.
        /// </summary>
        public static string GetPosUnitFieldInfo(string _strUnitType, string _FieldName)
        {
            if (M_da.Tables[1].Select("unittype = '" + _strUnitType + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'").Length == 0) return string.Empty;
            return M_da.Tables[1].Select("unittype = '" + _strUnitType + "' and pos_id ='" + ZENMETOR.Util.clsUtil.getposid() + "'")[0][_FieldName].ToString();
        }

        /// <summary>
        /// Application상의 전체 BAS.D_DataTable을 직접 조회하여 반환함.
        /// </summary>
        public static System.Data.DataTable GetBasDataTable()
        {
            // Returns the live cached table, not a copy, so changes to it affect every lookup in
            // this class until the next init.
            return M_da.Tables[0];
        }

        /// <summary>
        /// 업무 시작일자, 시작시간
        /// </summary>
        /// <param name="_TBName">Table Name</param>
        public static string GetHDateHno(string _TBName)
        {

            // CF110 field 2 holds a four-digit time that becomes HH:MM, e.g. "0600" gives "06:00";
            // a value shorter than four characters makes Substring throw.
            string strConfigHour = codevals("CF110", 2);
            strConfigHour = strConfigHour.Substring(0, 2) + ":" + strConfigHour.Substring(2, 2);

            string _strsql = " SELECT DBO.F_HDATEHNO('" + _TBName + "', '" + strConfigHour + "') ";
            string _HDate = clsDBProcess.DBSelect(_strsql);
            // Only a result of exactly 12 characters after trimming is accepted; it is returned
            // untrimmed, and anything else gives "".
            if (_HDate.Trim().Length != 12) return "";
            else return _HDate;
        }

        /// <summary>
        /// Returns null unless field 20 of CF118 is "1". Subprocess "S" or "M" picks a base icon,
        /// then the open, time and weight flags override it in that order, so open "1" wins over
        /// weight "1". isKitchenDP picks the 48 or 32 resources instead of the 24 ones.
        /// </summary>
        public static System.Drawing.Icon GetIconItemType(string subprocess, string openChk, string timeChk, string weightChk, bool isKitchenDP)
        {
            string track = clsConfig.codevals("CF118", 20);
            if (!track.Equals("1")) return null;

			System.Drawing.Icon icon = null;
			switch (subprocess)
			{
				case "S":
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Sublevel48 : ZENMETOR.Util.Properties.Resources.Sublevel24;
					break;
				case "M":
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Modifier32 : ZENMETOR.Util.Properties.Resources.Modifier24;
					break;
			}

			if (openChk.Equals("1")) icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.OpenPrice32 : ZENMETOR.Util.Properties.Resources.OpenPrice24;
			else if (timeChk.Equals("1")) icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Market32 : ZENMETOR.Util.Properties.Resources.Market24;
			else if (weightChk.Equals("1")) icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Weighted32 : ZENMETOR.Util.Properties.Resources.Weighted24;

			// A clone of the chosen resource icon is returned, and null when nothing applied.
			if (icon == null) return icon;
			else return icon.Clone() as System.Drawing.Icon;
        }

        public static System.Drawing.Icon GetIconItemType(string subprocess, string openChk, string timeChk, string weightChk)
        {
			return GetIconItemType(subprocess, openChk, timeChk, weightChk, false);
        }

        /// <summary>
        /// Maps each bool to "1" or "0" and always asks for the smaller icons.
        /// </summary>
        public static System.Drawing.Icon GetIconItemType(string subprocess, bool openChk, bool timeChk, bool weightChk)
        {
			return GetIconItemType(subprocess, openChk ? "1" : "0", timeChk ? "1" : "0", weightChk ? "1" : "0", false);
        }

		/// <summary>
		/// 판매 상품의 유형에 따른 미리보기 Icon을 가져옵니다.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="isKitchenDP"></param>
		public static System.Drawing.Icon GetIconItemType(ItmeType type, bool isKitchenDP)
		{
			// Same CF118 field 20 gate as the string overload, but each item type maps to exactly
			// one icon with no overriding; types not listed give null.
			string track = clsConfig.codevals("CF118", 20);
			if (!track.Equals("1")) return null;

			System.Drawing.Icon icon = null;
			switch (type)
			{
				case ItmeType.SubMenu:
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Sublevel48 : ZENMETOR.Util.Properties.Resources.Sublevel24;
					break;
				case ItmeType.Modifier:
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Modifier32 : ZENMETOR.Util.Properties.Resources.Modifier24;
					break;
				case ItmeType.OpenPrice:
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.OpenPrice32 : ZENMETOR.Util.Properties.Resources.OpenPrice24;
					break;
				case ItmeType.TimePrice:
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Market32 : ZENMETOR.Util.Properties.Resources.Market24;
					break;
				case ItmeType.WeightPrice:
					icon = isKitchenDP ? ZENMETOR.Util.Properties.Resources.Weighted32 : ZENMETOR.Util.Properties.Resources.Weighted24;
					break;
			}

			if (icon == null) return icon;
			else return icon.Clone() as System.Drawing.Icon;
		}

		public static System.Drawing.Icon GetIconItemType(ItmeType type)
		{
			return GetIconItemType(type, false);
		}

		/// <summary>
		/// Set from outside through SetCashierCode and read back through GetCashierCode; init does
		/// not touch it.
		/// </summary>
		static string _cashierCode = string.Empty;
		public static void SetCashierCode(string code)
		{
			_cashierCode = code;
		}

        #region 시스템 전략 세팅
        static DemoType _dempType = DemoType.None;
        public static DemoType DemoType { 
            get 
            {
                return _dempType;
            }
            // The value can be set only once: after it leaves None, later assignments are ignored.
            set
            {
                if (_dempType == DemoType.None) _dempType = value;
            }
        }
        #endregion

        static LoginPasswordType _loginPWDType = LoginPasswordType.User;
        public static LoginPasswordType LoginPWDType
        {
            get
            {
                return _loginPWDType;
            }
            // The assignment takes effect only while the current value is None.
            set
            {
                if (_loginPWDType == LoginPasswordType.None) _loginPWDType = value;
            }
        }

        #region Cashier 자동로그인 정보
        private static bool _isCashierAutoLogin = false;
        public static bool IsCashierAutoLogin
        {
            get { return clsConfig._isCashierAutoLogin; }
            // Private setter: only init changes this flag, from the pos table's cashautologin
            // column.
            private set { clsConfig._isCashierAutoLogin = value; }
        }
        public static string GetCashierCode
        {
            get { return clsConfig._cashierCode; }
        }
        #endregion

        /// <summary>
        /// Starts as an empty array so IsExistAuditLog works before init; InitAuduitLogs replaces
        /// it.
        /// </summary>
        private static int[] AUDITLOG = new int[0];

		public static System.Globalization.CultureInfo GetCultureInfo(string culturecode)
		{
			// CreateSpecificCulture maps a neutral name to a specific culture, e.g. "en" to
			// "en-US", and throws for names it does not know.
			return System.Globalization.CultureInfo.CreateSpecificCulture(culturecode);
		}

		/// <summary>
		/// Captures the current culture of the thread that constructs the instance; it is the only
		/// per-instance state in the class.
		/// </summary>
		protected System.Globalization.CultureInfo currentPCCulture = System.Globalization.CultureInfo.CurrentCulture;
	}
}
