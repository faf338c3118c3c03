/*
 * Manages menu definitions read through DLMenuManager. GetData and GetFormLayoutMenu replace the
 * cached menu list; Find_List, Search, ListCount and M_List read it; and Insert_Data saves one
 * menu at once and appends it. Other changes are staged: Excute_Data marks a menu with a row state
 * and queues it, Excute_Batch sends the whole queue to the data layer, and ClearExcutingMenu
 * empties the queue, which Excute_Batch does not do itself. The GetMenuManagerByMenuId methods
 * bypass the cache and query the logged-in employee's menus each time.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLMenuManager
    {
        private DLMenuManager m_DLMenuManager;
        /// <summary>
        /// Cached menus from the last load.
        /// </summary>
        private List<MenuManager> m_MenuManagerList;
        /// <summary>
        /// Menus queued by Excute_Data for the next Excute_Batch.
        /// </summary>
        private List<MenuManager> m_ExcutingMenuManagerList;

        public BLMenuManager()
            : base()
        {
            m_DLMenuManager = new  DLMenuManager();

            m_MenuManagerList = new List<MenuManager>();
            m_ExcutingMenuManagerList = new List<MenuManager>();
            
        }

        public List<MenuManager> GetData(string section)
        {
            try
            {
                   // Clear empties the list object returned by the previous load before the field
                   // is replaced, so callers still holding that list see it emptied.
                   m_MenuManagerList.Clear();
                   m_MenuManagerList = m_DLMenuManager.Select_MenuManager_All(section);
                return m_MenuManagerList;
            }
            catch
            {
                throw;
            }
        }

        public List<MenuManager> GetFormLayoutMenu()
        {
            try
            {
                m_MenuManagerList.Clear();
                m_MenuManagerList = m_DLMenuManager.GetFormLayoutMenu();
                return m_MenuManagerList;
            }
            catch
            {
                throw;
            }
        }

        public void Excute_Data(MenuManager menumanager, E_RowState rowstate)
        {
            try
            {
                // A null menu is ignored, but a non-null menu must have non-null m_MenuFormManager
                // and m_LanguagePack, or the assignments below throw.
                if (menumanager == null)
                {
                    return;
                }
                menumanager.RowState = menumanager.m_MenuFormManager.RowState = menumanager.m_LanguagePack.RowState = E_RowState.None;
                // The chained assignment gives the menu, its form manager and its language pack
                // the same row state.
                menumanager.RowState = menumanager.m_MenuFormManager.RowState = menumanager.m_LanguagePack.RowState = rowstate;

                //전체 Excute List 추가
                m_ExcutingMenuManagerList.Add(menumanager);
            }
            catch
            {
                throw;
            }
        }

        public void Insert_Data(MenuManager menuvalue)
        {
            try
            {
                // The insert is written immediately, not queued; the menu is appended to the cache
                // only if the write does not throw.
                m_DLMenuManager.Excute_ManuManager_Insert(menuvalue);
                //전체 리스트 추가
                m_MenuManagerList.Add(menuvalue);
            }
            catch
            {
                throw;
            }
        }

        public void Excute_Batch(bool isdelete)
        {
            try
            {
                m_DLMenuManager.Excute_MenuManager_Batch(m_ExcutingMenuManagerList);
                // Without isdelete the cache keeps all queued menus; with it, each queued menu is
                // removed from the cache by equality.
                if (!isdelete) return;

                this.m_ExcutingMenuManagerList.ForEach(delegate(MenuManager M)
                {
                    this.m_MenuManagerList.Remove(M);
                });
            }
            catch
            {
                throw;
            }
        }

        public MenuManager Find_List(string id)
        {
            try
            {
                // Finds the menu by MenuID in the cache and returns null when there is none.
                return m_MenuManagerList.Find(delegate(MenuManager p) { return p.MenuID == id; });
            }
            catch
            {
                throw;
            }
        }

        public int ListCount()
        {
            try
            {
                return m_MenuManagerList.Count;
            }
            catch
            {
                throw;
            }
        }

        public void ClearExcutingMenu()
        {
            try
            {
                m_ExcutingMenuManagerList.Clear();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 로그인 사원의 MenuManager 찾기
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public MenuManager GetMenuManagerByMenuId(string menuID)
        {
            // Loads the menus for LoginEmployee.Instance.Employee_CODE on every call and returns
            // the first one with the given MenuID, or null; the cache is neither used nor changed.
            return m_DLMenuManager.Select_EmplayeeMenuManager(LoginEmployee.Instance.Employee_CODE).Find(delegate(MenuManager p) { return p.MenuID == menuID; });
        }


        /// <summary>
        /// 로그인 사원의 MenuManager 찾기
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public static MenuManager GetMenuManagerByMenuIdStatic(string menuID)
        {
            // Each call builds a new instance, and with it a new DLMenuManager.
            BLMenuManager dlMenuManager = new BLMenuManager();
            return dlMenuManager.GetMenuManagerByMenuId(menuID);
        }


        public List<MenuManager> M_List
        {
            // Exposes the cached list itself, not a copy, so changes made by callers affect the
            // cache.
            get { return m_MenuManagerList; }
        }

        public List<MenuManager> Search(string txt)
        {
            return m_MenuManagerList.FindAll(delegate (MenuManager m)
            {
                // Case-insensitive substring match on TitleName: "Sales" matches a title "Daily
                // sales report". An empty txt matches every menu, and a null txt throws.
                return m.TitleName.ToLower().Contains(txt.ToLower());
            });

        }
    }
}
