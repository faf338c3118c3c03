/*
 * Item business logic over DLItem that keeps the most recent query result in ItemList and keeps it
 * current after saves. Each GetDataList overload replaces ItemList with a data-layer result.
 * SaveData then appends inserted items, or swaps updated ones in place by Item_CODE. CopyNew and
 * NewItem build unsaved items already marked Insert, so passing them to SaveData both stores them
 * and adds them to ItemList. Single-item lookup, initial lookup data, barcode generation and the
 * barcode duplicate check go straight to the data layer.
 */
using System;
using System.Collections.Generic;

using Retail.Object;
using Retail.DataLayer;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLItem : IBizLayer
    {
        private DLItem m_DLItem;

        public BLItem()
        {
            try
            {
                m_DLItem = new DLItem();
                ItemList = new List<Item>();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Item> ItemList { get; private set; }        

        public Dictionary<String, object> GetInitData()
        {
             try
             {
                 return m_DLItem.GetInitData();
             }
             catch (Exception)
             {

                 throw;
             }
        }

        public Dictionary<string, object> GetInitItemInventory(string storecode, string warehousecode, string itemcode, string language)
        {
            try
            {
                return m_DLItem.GetInitItemInventory( storecode, warehousecode, itemcode, language);
            }
            catch (Exception)
            {
                
                throw;
            }
        }

        public List<Item> GetDataList(string storecode, string itemtype, string categorycode, string largecategory, string middlecategory, string smallcategory,
                                      string manufacture, string searchtext)
        {
            try
            {
                // The old list instance is emptied before the property is replaced, so a caller
                // holding the list from an earlier call sees it become empty. The other filtered
                // overloads do the same.
                ItemList.Clear();
                ItemList = m_DLItem.GetDataList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext);
                return ItemList;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Item> GetDataList(string storecode, string itemtype, string categorycode, string largecategory, string middlecategory, string smallcategory,
                                      string manufacture, string searchtext, string warehouseCode)
        {
            try
            {
                ItemList.Clear();
                ItemList = m_DLItem.GetDataList(storecode, itemtype, categorycode, largecategory, middlecategory, smallcategory, manufacture, searchtext, warehouseCode);
                return ItemList;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Item> GetDataList( string storecode, string barcode )
        {
            try
            {
                ItemList.Clear();
                // as yields null rather than throwing when the result is not a List<Item>, and
                // that null is what ItemList then holds.
                ItemList = m_DLItem.GetDataByBarcode( storecode, barcode ) as List<Item>;

                return ItemList;
            }
            catch (Exception)
            {

                throw;
            }
        }

        //내부 변수만 사용
        public List<Item> GetDataList()
        {
            try
            {
                // Unlike the other overloads, this one does not clear the previous list, so a list
                // returned earlier keeps its contents.
                ItemList = m_DLItem.GetDataList();
                return ItemList;
            }
            catch (Exception)
            {

                throw;
            }
        }        

        public Item CopyNew( Item item )
        {
            try
            {
                // A null item comes back as null rather than throwing.
                if( item == null )
                {
                    return item;
                }

                // The copy keeps the source's remaining attributes. The lines below blank the
                // identifying text, set the stock quantity to "0", empty the related lists and
                // give it fresh image and style objects.
                Item newitem = (Item)ObjectUtil.Instance.CopyObject( item );

                newitem.Item_CODE          = "********";
                newitem.ItemName           = string.Empty;
                newitem.Barcode            = string.Empty;
                newitem.Standard           = string.Empty;
                newitem.DESC1              = string.Empty;
                newitem.DESC2              = string.Empty;
                newitem.DESC3              = string.Empty;
                newitem.InventoryQty       = "0";
                newitem.SetItemList.Clear();
                newitem.StyleItemList.Clear();
                newitem.BoxItemList.Clear();
                newitem.ItemAliasList.Clear();
                newitem.SerialItemList.Clear();
                newitem.SubstitutesItemList.Clear();
                newitem.ItemImage          = new ItemImage();
                newitem.StyleItem          = new StyleItem();
                newitem.RowState = E_RowState.None;
                // Ending on Insert means SaveData will add the copy to ItemList after storing it.
                newitem.RowState = E_RowState.Insert;

                return newitem;

            }
            catch (Exception)
            {

                throw;
            }
        }        

        #region IBizLayer 멤버

        public object GetData()
        {
            // Throws on every call; single items are read through GetData(itemcode).
            throw new NotSupportedException();
        }

        public object GetData(string itemcode)
        {
            try
            {
                // The data layer returns a list. An empty list maps to null; otherwise only the
                // first element is returned.
                List<Item> list = (List<Item>)m_DLItem.GetData(itemcode);
                if( list.Count.Equals(0) )
                {
                    return null;
                }
                return list[0] as Item;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                Item item = (Item)obj;

                // The state is read before the save, so the cache step below follows the state the
                // caller set rather than any value left after the save.
                E_RowState state = item.RowState;
                m_DLItem.SaveData(item);

                switch( state )
                {
                    case E_RowState.Insert:
                        ItemList.Add( item );
                        break;

                    case E_RowState.Update:
                        // An updated item that is not in ItemList is not added to it.
                        int idx = ItemList.FindIndex( p => p.Item_CODE.Equals( item.Item_CODE ) );
                        if( !idx.Equals( -1 ) )
                        {
                            ItemList[idx] = item;    
                        }
                        break;

                    case E_RowState.Delete:
                        // Delete is refused at this point, after the data-layer call has returned,
                        // and ItemList is left unchanged.
                        throw new JalvaNiaException( "Deletion cannot be performed. Logic change request when deleting!" );
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object NewItem()
        {
             try
             {
                 // PublicItem is Use when the logged-in employee's Store_CODE is "1000" and NoUse
                 // otherwise. The cast throws InvalidCastException if LoginEmployee.Instance is
                 // not an Employee.
                 Item item = new Item()
                 {
                     PublicItem = ( ( Employee )LoginEmployee.Instance ).Store_CODE == "1000" ? Item.UnitCodePublicItem.Use.Value : Item.UnitCodePublicItem.NoUse.Value
                 };

                 item.RowState = E_RowState.Insert;
                 return item;
             }
             catch (Exception)
             {

                 throw;
             }
        }
        #endregion
        public string CreateAutoBarcode()
        {
            try
            {
                return m_DLItem.GenerateAutoBarcode();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public string GetDuplicatedBarcode( string itemCode, string itemType, string barcode, string weightCode )
        {
            try
            {
                // Returns the data layer's string result unchanged.
                return m_DLItem.IsBarcodeDuplicated( itemCode, itemType, barcode, weightCode );
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
