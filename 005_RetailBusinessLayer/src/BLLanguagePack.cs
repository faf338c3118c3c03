/*
 * Loads LanguagePack rows through DLLanguagePack into a local list, finds entries by ID and keeps
 * the list in step with saves. SaveData records the row state, writes the item, then adds it to or
 * removes it from the list. NewItem creates an Insert-marked pack that joins the list only once it
 * is saved.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLLanguagePack: IBizLayer
    {
        private DLLanguagePack m_DLLanguage;
        private List<LanguagePack> m_LanguagePackList;

        #region Create Instance
        public BLLanguagePack()
        {
            try
            {
                this.m_DLLanguage = new DLLanguagePack();
                this.m_LanguagePackList = new List<LanguagePack>();
            }
            catch
            {
                throw;
            }
        }
        #endregion 

        #region Member Function
        public LanguagePack Find_List(string id)
        {
            try
            {
                // Returns null when no entry has the ID, including before the first GetData.
                return m_LanguagePackList.Find(delegate(LanguagePack p) { return p.ID == id; });
            }
            catch
            {
                throw;
            }
        }
        #endregion 
        
        #region IBizLayer Member
        public object GetData()
        {
            try
            {
                this.m_LanguagePackList.Clear();
                this.m_LanguagePackList = (List<LanguagePack>)this.m_DLLanguage.GetData();
                
                return m_LanguagePackList;

            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                LanguagePack item = obj as LanguagePack;
                // The state is copied to RowStateCompare before saving, and the switch below reads
                // that copy.
                item.RowStateCompare = item.RowState;
                this.m_DLLanguage.SaveData(item);

                switch (item.RowStateCompare)
                {
                    case E_RowState.Insert:
                        this.m_LanguagePackList.Add(item);
                        break;
                    case E_RowState.Delete:
                        // Remove matches by equality, so an entry is removed only if the caller
                        // passed that same entry or one equal to it.
                        this.m_LanguagePackList.Remove(item);
                        break;
                    case E_RowState.Update:
                        // An update changes no list entries here.
                        break;
                }

            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                // The default ID is looked up through LoginLanguage with the fixed key "1544".
                LanguagePack language = new LanguagePack() { ID = LoginLanguage.Instance.GetValue("1544") };
                language.RowState = E_RowState.Insert;
                return language;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
