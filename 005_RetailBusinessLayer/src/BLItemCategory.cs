/*
 * Maintains the shared category data held in VarObject.g_CategoryInfo, which has a list of
 * ItemCategory entries and a list of CategoryItem entries. GetData reloads both lists from
 * DLItemCategory and sorts the category items by name. The NewItem variants append new rows marked
 * Insert to those global lists, and SaveData() passes both lists to the data layer in one call.
 * Because the state lives in the global object, every instance of this class and any other code
 * reading g_CategoryInfo see the same lists, so new rows are persisted only when SaveData() runs
 * after them.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLItemCategory : IBizLayer
    {
        private DLItemCategory m_DLItemCategory;
        #region Create Instance
        public BLItemCategory()
        {
            try
            {
                this.m_DLItemCategory = new DLItemCategory();
                
            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region Public Function
        public object GetData()
        {
            try
            {

                // Both global lists are emptied first, so a reload discards any unsaved Insert
                // rows added by NewItem.
                VarObject.g_CategoryInfo.m_ItemCategoryList.Clear();
                VarObject.g_CategoryInfo.m_CategoryItemList.Clear();

                // The local variable is passed by ref below, so the data layer can fill this list
                // or replace it with another; the result is copied back to the global field
                // afterwards.
                List<CategoryItem> _categoryitemlist = VarObject.g_CategoryInfo.m_CategoryItemList;

                VarObject.g_CategoryInfo.m_ItemCategoryList = (List<ItemCategory>)this.m_DLItemCategory.GetData(ref _categoryitemlist);

                VarObject.g_CategoryInfo.m_CategoryItemList = _categoryitemlist;

                //하위그룹 정렬
                VarObject.g_CategoryInfo.m_CategoryItemList.Sort(delegate(CategoryItem p1, CategoryItem p2) { return p1.CategoryItemName.CompareTo(p2.CategoryItemName); });


                // Returns the sorted category items; the reloaded ItemCategory list can be reached
                // only through g_CategoryInfo.
                return VarObject.g_CategoryInfo.m_CategoryItemList;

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
                // Both global lists go to the data layer together, including rows added by the
                // NewItem methods with RowState Insert.
                this.m_DLItemCategory.SaveData(VarObject.g_CategoryInfo.m_CategoryItemList, VarObject.g_CategoryInfo.m_ItemCategoryList);
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            // Saving a single object is not supported; use the parameterless SaveData.
            throw new NotSupportedException();
        }
        public object NewItem()
        {
            try
            {
                // Each new category gets a fresh code from SystemUtil.Instance.NewGuid and HIDE
                // "0".
                ItemCategory itemcategory = new ItemCategory()
                {
                    CategoryCode = SystemUtil.Instance.NewGuid,
                    HIDE = "0",
                };
                itemcategory.RowState = E_RowState.Insert;
                VarObject.g_CategoryInfo.m_ItemCategoryList.Add(itemcategory);

                return itemcategory;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as NewItem() but also sets ViewSection, so the new category is created in the given
        /// section.
        /// </summary>
        public object NewItemCatergory(string viewSection)
        {
            try
            {
                ItemCategory itemcategory = new ItemCategory()
                {
                    CategoryCode = SystemUtil.Instance.NewGuid,
                    HIDE = "0",
                    ViewSection = viewSection
                };
                itemcategory.RowState = E_RowState.Insert;
                VarObject.g_CategoryInfo.m_ItemCategoryList.Add(itemcategory);
                return itemcategory;

            }
            catch
            {
                throw;
            }
        }


        public object NewItem(string categoryitemname)
        {
            try
            {
                // Creates a CategoryItem rather than an ItemCategory; it is appended without
                // re-sorting, so it stays at the end until the next GetData.
                CategoryItem _categoryitem = new CategoryItem()
                {
                    CategoryItem_CODE = SystemUtil.Instance.NewGuid,
                    CategoryItemName = categoryitemname,
                    HIDE = "0",
                };
               _categoryitem.RowState = E_RowState.Insert;
               VarObject.g_CategoryInfo.m_CategoryItemList.Add(_categoryitem);

                return _categoryitem;

            }
            catch
            {
                throw;
            }
        }

        public object NewItem(ItemCategory itemcategory)
        {
            try
            {

                itemcategory.RowState = E_RowState.Insert;
                // Any CategoryCode already set on the passed object is overwritten with a new one,
                // and the caller's instance itself is added, so later changes to it show in the
                // global list.
                itemcategory.CategoryCode = SystemUtil.Instance.NewGuid;

                VarObject.g_CategoryInfo.m_ItemCategoryList.Add(itemcategory);

                return itemcategory;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
