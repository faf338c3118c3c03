/*
 * Keeps an in-memory list of store logo rows alongside a DLStoreLogo data-layer object. GetData
 * reloads the list from the data layer. SaveData writes one row and then updates the list
 * according to the row's state instead of reloading. NewItem hands out a row marked Inserted, so a
 * following SaveData adds it to the list.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using System.Collections.Generic;

    public class BLStoreLogo
    {
        #region Private Variables

        private DLStoreLogo m_DLStoreLogo;
        private List<StoreLogo> m_StoreLogoList;

        #endregion

        #region Create and Destory

        public BLStoreLogo()
        {
            try
            {
                m_DLStoreLogo = new DLStoreLogo();
                m_StoreLogoList = new List<StoreLogo>();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        public object GetData()
        {
            try
            {
                // Clear empties the list object handed out by the previous GetData before the
                // field points at the new result, so a caller still holding that old list sees it
                // emptied.
                m_StoreLogoList.Clear();

                m_StoreLogoList = (List<StoreLogo>)m_DLStoreLogo.GetData();

                return m_StoreLogoList;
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
                // An argument that is not a StoreLogo makes this null, and the next line throws
                // NullReferenceException.
                StoreLogo storeLogo = obj as StoreLogo;
                // The state is read before SaveData, so the list update below follows the state
                // the row had when it was passed in.
                E_RowState eRowState = storeLogo.RowState;

                m_DLStoreLogo.SaveData(storeLogo);

                // Any state other than these three leaves the list untouched.
                switch (eRowState)
                {
                    case E_RowState.Inserted:
                        m_StoreLogoList.Add(storeLogo);
                        break;
                    case E_RowState.Modified:
                        // Rows are matched by Store_CODE; with no match the list is left as it
                        // is.
                        int updateIndex = m_StoreLogoList.FindIndex(p => p.Store_CODE == storeLogo.Store_CODE);
                        if (updateIndex < 0) break;
                        m_StoreLogoList.RemoveAt(updateIndex);
                        // Removing and inserting at the same index keeps the list's order, with
                        // the saved object taking the old row's place.
                        m_StoreLogoList.Insert(updateIndex, storeLogo);
                        break;
                    case E_RowState.Deleted:
                        // Only the first row with that Store_CODE is removed; with no match,
                        // nothing changes.
                        int deleteIndex = m_StoreLogoList.FindIndex(p => p.Store_CODE == storeLogo.Store_CODE);
                        if (deleteIndex < 0) break;
                        m_StoreLogoList.RemoveAt(deleteIndex);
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
                StoreLogo storeLogo = new StoreLogo();
                storeLogo.RowState = E_RowState.Inserted;

                return storeLogo;
            }
            catch
            {
                throw;
            }
        }
    }
}
