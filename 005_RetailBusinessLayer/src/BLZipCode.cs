/*
 * Loads, copies and saves zip code records through DLZipCode, caching the last loaded list in
 * m_ZipCodeList. One constructor lets the caller supply the access layer for the data-layer
 * object, and the other builds the data-layer object without one. Saves write first and then apply
 * the record's pre-save row state to the cache, matching cached records by SEQ.
 */
using System;
using Retail.Object;
using Retail.DataLayer;
using Retail.Util;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLZipCode : IBizLayer
    {
        private DLZipCode m_DLZipCode;
        private System.Collections.Generic.List<ZipCode> m_ZipCodeList;

        public BLZipCode()
        {
            try
            {
                m_DLZipCode = new DLZipCode();
                m_ZipCodeList = new System.Collections.Generic.List<ZipCode>();
            }
            catch { throw; }
        }

        public BLZipCode(IAccessLayer iaccesslayer)
        {
            try
            {
                m_DLZipCode = new DLZipCode(iaccesslayer);
                m_ZipCodeList = new System.Collections.Generic.List<ZipCode>();
            }
            catch { throw; }
        }

        public Retail.Object.ZipCode CopyZipCode(object obj)
        {
            try
            {
                ZipCode copiedData = (ZipCode)ObjectUtil.Instance.CopyObject(obj);
                // The copy ends in the Insert state so that saving it adds a new record; no field
                // is reset, so it still carries the source's SEQ.
                copiedData.RowState = E_RowState.Default;
                copiedData.RowState = E_RowState.Insert;

                return copiedData;
            }
            catch
            {
                throw;
            }
        }

        public object GetData()
        {
            try
            {
                // The parameterless read passes "%" as the search text.
                return this.GetData("%");
            }
            catch { throw; }
        }

        public object GetData(string searchtext)
        {
            try
            {
                // Clearing empties the list instance returned by the previous read before the
                // field is replaced by the data layer's new list.
                m_ZipCodeList.Clear();

                m_ZipCodeList = (System.Collections.Generic.List<Retail.Object.ZipCode>)m_DLZipCode.GetData(searchtext);

                return m_ZipCodeList;
            }
            catch { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // A direct cast is used here, so a non-ZipCode argument throws
                // InvalidCastException instead of giving null.
                ZipCode valueobject = (ZipCode)obj;
                E_RowState rowState = valueobject.RowState;

                m_DLZipCode.SaveData(valueobject);

                int index = 0;

                switch (rowState)
                {
                    case E_RowState.Insert:
                        m_ZipCodeList.Add(valueobject);
                        break;
                    case E_RowState.Delete:
                        // An SEQ that is not cached leaves the cache as it is; the save is done.
                        index = m_ZipCodeList.FindIndex(p => p.SEQ == valueobject.SEQ);

                        if (index < 0) break;
                        m_ZipCodeList.RemoveAt(index);
                        break;
                    case E_RowState.Modified:
                        // Modified replaces the cached entry that has the same SEQ at its
                        // position, keeping list order.
                        index = m_ZipCodeList.FindIndex(p => p.SEQ == valueobject.SEQ);

                        if (index < 0) break;
                        m_ZipCodeList.RemoveAt(index);
                        m_ZipCodeList.Insert(index, valueobject);
                        break;
                }
            }
            catch { throw; }
        }

        public object NewItem()
        {
            try
            {
                Retail.Object.ZipCode zipCode = new ZipCode();
                // A new record starts with an empty ZIP and both delivery values set to the string
                // "0", and it is marked Insert for its first save.
                zipCode.ZIP = "";
                zipCode.Delivery_Fee = "0";
                zipCode.Delivery_EMPCharge = "0";

                zipCode.RowState = E_RowState.Insert;
                return zipCode;
            }
            catch { throw; }
        }
    }
}
