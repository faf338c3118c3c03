/*
 * Forwards item-location saves to DLItemLocation and builds a list of large-category entries from
 * the shared category data in VarObject.g_CategoryInfo. GetData returns null rather than loading
 * anything. GetData_LargeCatergory reads GetLargeCategoryGroup and copies each BindingItem into a
 * new LargeItemCategory.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLItemLocation : IBizLayer
    {
        #region Field Define
        private DLItemLocation m_DLItemLocation;
        private DLItem m_DLItem;
        private List<ItemLocation> m_ItemLocationList;
        private List<ItemLocation> m_ItemLocationSelectList;
        private List<Item> m_ItemList;
        
        #endregion

        #region Create Instance
        public BLItemLocation()
        {
            try
            {
                this.m_DLItemLocation = new DLItemLocation();
                this.m_DLItem = new DLItem();
                this.m_ItemList = new List<Item>();
                this.m_ItemLocationList = new List<ItemLocation>();

            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IBizLayer 멤버

        public object GetData()
        {
            try
            {

                // This returns null in every case, so callers must not expect a list here.
                return null;

            }
            catch
            {
                throw;
            }
        }

        public void SaveData()
        {
            try
            {
                this.m_DLItemLocation.SaveData(m_ItemLocationSelectList);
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
                // The object is forwarded to the data layer unchanged.
                this.m_DLItemLocation.SaveData(obj);
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Member Function
        public object GetData_LargeCatergory()
        {
            try
            {
                List<LargeItemCategory> _itemlist = new List<LargeItemCategory>();

                // The cast requires GetLargeCategoryGroup to return a List<BindingItem>; any other
                // type throws InvalidCastException.
                List<BindingItem> _large = (List<BindingItem>)VarObject.g_CategoryInfo.GetLargeCategoryGroup();

                // Copies ItemCategoryCode, ItemCode, ItemName and HIDE one to one and keeps the
                // source order; setting properties on the returned LargeItemCategory objects does
                // not change the BindingItem objects in g_CategoryInfo.
                foreach (BindingItem item in _large)
                {                 
                      LargeItemCategory _item = new LargeItemCategory();
                      _item.ItemCategoryCode = item.ItemCategoryCode;
                      _item.ItemCode = item.ItemCode;
                      _item.ItemName = item.ItemName;
                      _item.HIDE = item.HIDE;
                      _itemlist.Add(_item);               
                }

                return _itemlist;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
