/*
 * Reads POINT rows for a customer, bill section and date range through DLPOINT and saves single
 * rows. The ranged GetData replaces the public m_POINTList field. SaveData writes to the data
 * layer without touching that list, and NewItem makes an Insert-marked POINT.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLPOINT : IBizLayer
    {
        private DLPOINT m_DLPOINT;
        /// <summary>
        /// Public field holding the last query result; other code can read or replace it.
        /// </summary>
        public List<POINT> m_POINTList;
        public BLPOINT()
        {
            try
            {
                this.m_DLPOINT = new DLPOINT();
                this.m_POINTList= new List<POINT>();
            }
            catch
            {
                throw;
            }
        }
        #region IBizLayer 멤버

        public object GetData()
        {
            // There is no unfiltered load; use the four-argument GetData.
            throw new NotSupportedException();
        }

        public object GetData(string customercode, string billsection, string fdate, string edate)
        {
            try
            {
                this.m_POINTList =(List<POINT>)this.m_DLPOINT.GetData(customercode, billsection, fdate, edate);

                return m_POINTList;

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
                // The as cast passes null to the data layer for any object that is not a POINT.
                POINT item = obj as POINT;
                this.m_DLPOINT.SaveData(item);

             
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
                POINT point = new POINT();
                point.RowState = E_RowState.Insert;
                return point;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
