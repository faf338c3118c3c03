/*
 * Loads LanguagePack rows through DLLanguagePack into a local list and looks entries up by ID.
 * SaveData forwards to the data layer without updating the list, and NewItem is not supported.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public  class BLLanguage : IBizLayer
    {
        private DLLanguagePack m_DalLanguage;
        private List<LanguagePack> m_ListLanguage;

        #region Create Instance
        public BLLanguage()
        {
            try
            {
                this.m_DalLanguage = new DLLanguagePack();
                this.m_ListLanguage = new List<LanguagePack>();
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
                // Searches only the list from the last GetData; before the first call the list is
                // empty and this returns null.
                return m_ListLanguage.Find(delegate(LanguagePack p) { return p.ID == id; });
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
            this.m_ListLanguage.Clear();
            this.m_ListLanguage = (List<LanguagePack>)this.m_DalLanguage.GetData();

            return m_ListLanguage;
        }

  
        public void SaveData(object obj)
        {
            // The saved object is not added to or removed from the local list, so Find_List shows
            // the change only after the next GetData.
            this.m_DalLanguage.SaveData(obj);
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
