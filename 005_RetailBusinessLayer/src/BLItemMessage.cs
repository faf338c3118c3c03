/*
 * Keeps a local cache of ItemMessage rows loaded through DLItemMessage and keeps it in step with
 * each save. GetData replaces the cache with a fresh load. SaveData writes one message to the data
 * layer first and then adds, replaces or removes the matching cache entry according to the row
 * state the message had when passed in. GetSearchData queries the data layer directly and leaves
 * the cache untouched. NewItem only creates an Insert-marked message, which joins the cache only
 * when it is saved.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLItemMessage : IBizLayer
    {
        private DLItemMessage m_DLItemMessage;
        /// <summary>
        /// Cache of loaded messages, matched by MessageCode on update and delete.
        /// </summary>
        private List<ItemMessage> m_ItemMessageList;
        #region Create Instance
        public BLItemMessage()
        {
            try
            {
                this.m_DLItemMessage = new DLItemMessage();
                this.m_ItemMessageList = new List<ItemMessage>();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Member Function

        public List<ItemMessage> GetSearchData()
        {
            try
            {
                // With no search text, "%" is passed as the search text.
                return GetSearchData("%");
            }
            catch
            {
                throw;
            }
        }
        public List<ItemMessage> GetSearchData(string searchtext)
        {
            try
            {
                return m_DLItemMessage.GetSearchData(searchtext);

            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Interface Member

        public object GetData()
        {
            try
            {
                // Clear empties the list object last returned to callers before the field is
                // replaced, so a caller still holding that list sees it emptied.
                this.m_ItemMessageList.Clear();
                this.m_ItemMessageList = (List<ItemMessage>)this.m_DLItemMessage.GetData();

                return m_ItemMessageList;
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
                ItemMessage itemMessage = (ItemMessage)obj;
                // The row state is read before the data-layer save, and the switch below uses this
                // copy.
                E_RowState state = itemMessage.RowState;
                // The save comes before the cache update, so if the data layer throws, the cache
                // is left unchanged.
                this.m_DLItemMessage.SaveData(itemMessage);
                int index;
                switch (state)
                {
                    case E_RowState.Insert:
                        this.m_ItemMessageList.Add(itemMessage);
                        break;
                    case E_RowState.Update:
                        // An update puts the saved message in place of the first entry with the
                        // same MessageCode, at the same position; with no match the cache is left
                        // as it is.
                        index = this.m_ItemMessageList.FindIndex(delegate(ItemMessage p) { return p.MessageCode == itemMessage.MessageCode; });
                        if (!index.Equals(-1))
                        {
                            this.m_ItemMessageList.RemoveAt(index);
                        }

                        if (!index.Equals(-1))
                        {
                            this.m_ItemMessageList.Insert(index, itemMessage);
                        }
                        break;
                    case E_RowState.Delete:
                        // A delete removes only the first entry with the same MessageCode; other
                        // states, such as None, leave the cache unchanged.
                        index = this.m_ItemMessageList.FindIndex(delegate(ItemMessage p) { return p.MessageCode == itemMessage.MessageCode; });
                        if (!index.Equals(-1))
                        {
                            this.m_ItemMessageList.RemoveAt(index);
                        }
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
                ItemMessage itemMessage = new ItemMessage();
                itemMessage.RowState = E_RowState.Insert;

                return itemMessage;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
