/*
 * Builds button grids for the POS work display and maps control types to one-letter codes.
 * NewPOSButtonLayout fills a layout with one NewPOSButton per cell, and TypeString accepts only
 * three control types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLPOSWorkDisplay
    {
        public BLPOSWorkDisplay()
        {
        }

        /// <summary>
        /// 开 new  POSButton
        /// </summary>
        public POSButton NewPOSButton(E_ControlType posbuttontype, int row, int column)
        {
            try
            {
                POSButton posbutton = new POSButton();
                posbutton.ButtonType = posbuttontype;
                posbutton.Row = row;
                posbutton.Column = column;
                return posbutton;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 开 new  POSButtonLayout
        /// </summary>
        public POSButtonLayout NewPOSButtonLayout(E_ControlType posbuttontype, int rows, int columns)
        {
            try
            {
                POSButtonLayout posbuttonlataout = new POSButtonLayout();

                posbuttonlataout.PageNumber = 0;
                // Each cell is 40 high and 80 wide, so 3 rows and 4 columns give 120 by 320.
                // checked throws OverflowException instead of wrapping around.
                posbuttonlataout.Height_Layout = checked(rows * 40);
                posbuttonlataout.Width_Layout = checked(columns * 80);
                posbuttonlataout.Rows = rows;
                posbuttonlataout.Columns = columns;
                posbuttonlataout.POSButtonList = new List<POSButton>();

                // Buttons are added row by row, so the button at row r and column c sits at index
                // r * columns + c. Zero rows or zero columns give an empty list.
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        posbuttonlataout.POSButtonList.Add(NewPOSButton(posbuttontype, r, c));
                    }
                }
                return posbuttonlataout;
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
                    case E_ControlType.Department:
                        return "D";
                    case E_ControlType.Fuction:
                        return "F";
                    case E_ControlType.Item:
                        return "M";
                    // Any other control type throws.
                    default:
                        throw new JalvaNiaException("Null Exception!");
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
