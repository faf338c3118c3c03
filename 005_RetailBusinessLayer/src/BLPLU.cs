/*
 * Manages POS shortcut definitions and builds empty POS button layouts. GetData loads shortcuts
 * from DLPOSShortCut into POSShortCutList, either unfiltered or filtered by section code, and the
 * lookup methods read that list. TypeString maps a control type to the section code used both in
 * queries and in new shortcuts: POSButton gives "F", POSMenu gives "M", and anything else throws.
 * NewPOSButtonLayout fills a grid with blank POSButton objects, one per cell.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPLU : IBizLayer
    {
        private DLPOSShortCut m_DLPOSShortCut;
        #region Create Instance
        public BLPLU()
        {
            try
            {
                this.m_DLPOSShortCut = new DLPOSShortCut();
                this.POSShortCutList = new List<POSShortCut>();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// The last loaded shortcuts; the list starts empty and is replaced by each GetData.
        /// </summary>
        public List<POSShortCut> POSShortCutList { get; private set; }

        #endregion

        #region Public Function
        public object GetData()
        {
            try
            {
                // Passes "%" for both query arguments.
                this.POSShortCutList = (List<POSShortCut>)m_DLPOSShortCut.GetData("%", "%");
                return this.POSShortCutList;
            }
            catch
            {
                throw;
            }
        }

        public object GetData(E_ControlType posbuttontype)
        {
            try
            {
                // The second argument is the section code from TypeString; an unsupported control
                // type throws before the query runs.
                this.POSShortCutList = (List<POSShortCut>)m_DLPOSShortCut.GetData("%", this.TypeString(posbuttontype));
                return this.POSShortCutList;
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
                // Forwards to the data layer without changing POSShortCutList.
                this.m_DLPOSShortCut.SaveData(obj);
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

        public object NewItem(E_ControlType posbuttontype)
        {
            try
            {
                // The new shortcut gets only its section and RowState Insert; it is not added to
                // POSShortCutList.
                POSShortCut posshortcut = new POSShortCut()
                {
                    ShortCutSection = this.TypeString(posbuttontype),
                };
                posshortcut.RowState = E_RowState.Insert;
                return posshortcut;

            }
            catch
            {
                throw;
            }
        }

        public POSButton NewPOSButton(E_ControlType posbuttontype, int row, int column)
        {
            try
            {
                POSButton item = new POSButton()
                {
                    ButtonText = "",

                    ButtonType = posbuttontype,
                    Row = row,
                    Column = column
                };

                return item;
            }
            catch
            {
                throw;
            }
        }

        public POSButtonLayout NewPOSButtonLayout(E_ControlType posbuttontype, int rows, int columns)
        {
            try
            {
                // The size is 40 per row by 80 per column: 3 rows and 4 columns give Height_Layout
                // 120 and Width_Layout 320.
                POSButtonLayout layout = new POSButtonLayout()
                {
                    PageNumber = 0,
                    Height_Layout = rows * 40,
                    Width_Layout = columns * 80,


                    Rows = rows,
                    Columns = columns,
                };

                layout.POSButtonList = new List<POSButton>();
                // Buttons are added row by row, so with 2 columns the order is (0,0), (0,1),
                // (1,0), (1,1), and the button at row r, column c is at index r * columns + c.
                for (int row = 0; row < rows; row++)
                {
                    for (int column = 0; column < columns; column++)
                    {
                        layout.POSButtonList.Add(this.NewPOSButton(posbuttontype, row, column));
                    }
                }
                return layout;
            }
            catch
            {
                throw;
            }
        }

        public POSShortCut CopyData(string ShortCutcode)
        {
            try
            {
                POSShortCut posshortcut = this.POSShortCutList.Find(delegate(POSShortCut p) { return p.ShortCutCode == ShortCutcode; });
                if (posshortcut == null)
                {
                    return null;
                }
                // The copy, not the cached entry, is returned, so edits reach the list only
                // through a later save and reload; RowState is not reset here.
                return (POSShortCut)ObjectUtil.Instance.CopyObject(posshortcut);
            }
            catch
            {
                throw;
            }
        }

        public string TypeString(E_ControlType controltype)
        {
            try
            {
                switch (controltype)
                {
                    case E_ControlType.POSButton:

                        return "F";

                    case E_ControlType.POSMenu:

                        return "M";

                    default:
                        // Any other control type throws JalvaNiaException, which also stops the
                        // GetData, NewItem and GetControlList calls that use this mapping.
                        throw new Object.JalvaNiaException("Null Exception!");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        public List<POSShortCut> GetControlList(E_ControlType controltype)
        {
            try
            {
                // Returns null rather than an empty list when the cache is null.
                if (this.POSShortCutList == null)
                {
                    return null;
                }
                string ShortCutSection = this.TypeString(controltype);
                // Filters the cached list by section; a shortcut whose ShortCutSection is null
                // throws here.
                return this.POSShortCutList.FindAll(delegate (POSShortCut p) { return p.ShortCutSection.Equals(ShortCutSection); });
            }
            catch
            {
                throw;
            }
        }
          
        public POSShortCut GetPOSShortCut(string ShortCutcode)
        {
            try
            {
                if (this.POSShortCutList == null)
                {
                    return null;
                }
                // Unlike CopyData, this returns the cached instance itself, or null when no code
                // matches.
                return this.POSShortCutList.Find(delegate(POSShortCut p) { return p.ShortCutCode.Equals(ShortCutcode); });
            }
            catch
            {
                throw;
            }
        }
    }
}
