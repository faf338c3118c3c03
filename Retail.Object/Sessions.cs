using System.Collections.Generic;
using System.Data;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>The employee signed in: an Employee filled from the login and the splash data.</summary>
    public class LoginEmployee : Employee
    {
        private static LoginEmployee m_Instance;
        public static LoginEmployee Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginEmployee();
                }
                return m_Instance;
            }
        }

        private LoginEmployee()
        {
        }
    }

    /// <summary>The store signed in to: a Store filled from the splash data.</summary>
    public class LoginStore : Store
    {
        private static LoginStore m_Instance;
        public static LoginStore Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginStore();
                }
                return m_Instance;
            }
        }

        private LoginStore()
        {
        }
    }

    /// <summary>The taxes of the store signed in to.</summary>
    public class StoreTax
    {
        private static StoreTax m_Instance;
        public static StoreTax Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new StoreTax();
                }
                return m_Instance;
            }
        }

        private StoreTax()
        {
        }

        public List<TaxSalesH> TaxSalesHList { get; set; } = new List<TaxSalesH>();
        public List<Tax> TaxList { get; set; } = new List<Tax>();
    }

    /// <summary>The menus of the programs and those the signed-in role may use.</summary>
    public class SystemMenu
    {
        private static SystemMenu m_Instance;
        public static SystemMenu Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new SystemMenu();
                }
                return m_Instance;
            }
        }

        private SystemMenu()
        {
        }

        /// <summary>Every menu, as read at the splash.</summary>
        public List<MenuManager> m_AllMenusFromSplash { get; set; } = new List<MenuManager>();
        /// <summary>The menus the signed-in role may use.</summary>
        public List<MenuManager> m_MenuList { get; set; } = new List<MenuManager>();

        /// <summary>
        /// Keeps the visible menus that the role's controls name and do not hide.
        /// </summary>
        public void CheckAddon(List<MenuManager> menuList, List<RoleMenuControl> roleMenuControlList)
        {
            m_MenuList = menuList.FindAll(m => m.HIDE != "1" && (roleMenuControlList ?? new List<RoleMenuControl>()).Exists(r => r.MenuID == m.MenuID && r.HIDE != "1"));
        }
    }

    /// <summary>
    /// The language pack of the language the signed-in employee uses: text by language code.
    /// </summary>
    public class LoginLanguage
    {
        private static LoginLanguage m_Instance;
        public static LoginLanguage Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginLanguage();
                }
                return m_Instance;
            }
        }

        private LoginLanguage()
        {
        }

        private readonly Dictionary<string, string> m_Pack = new Dictionary<string, string>();

        /// <summary>The column of PB_LanguagePack in use (English, Korean, ...).</summary>
        public string LanguageField { get; private set; }

        public void SetLanguageField(string languageField)
        {
            LanguageField = languageField;
        }

        /// <summary>Takes the pack from a table of LanguageCode and LanguageText rows.</summary>
        public void Refresh(DataTable table)
        {
            lock (m_Pack)
            {
                m_Pack.Clear();
                foreach (DataRow row in table.Rows)
                {
                    m_Pack[ConvertUtil.Instance.DataRowFieldValue(row, "LanguageCode")] = ConvertUtil.Instance.DataRowFieldValue(row, "LanguageText");
                }
            }
        }

        public void SetValue(string code, string text)
        {
            lock (m_Pack)
            {
                m_Pack[code] = text;
            }
        }

        public string GetValue(string code)
        {
            return GetValue(code, code);
        }

        public string GetValue(string code, string defaultText)
        {
            lock (m_Pack)
            {
                string text;
                return code != null && m_Pack.TryGetValue(code, out text) && !string.IsNullOrEmpty(text) ? text : defaultText;
            }
        }

        public int Count
        {
            get { lock (m_Pack) { return m_Pack.Count; } }
        }
    }
}
