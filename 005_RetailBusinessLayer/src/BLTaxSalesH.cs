/*
 * Loads and saves tax sales headers through DLTaxSalesH. The headers, and the tax location and tax
 * lists fetched with them, are kept in three instance lists exposed through read-only properties.
 * A save writes to the database first and then applies the header's pre-save row state to the
 * cached header list. CopyTaxSalesH builds an unsaved duplicate of a header that keeps only the
 * detail lines whose HIDE is "0".
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;

namespace Retail.BusinessLayer
{
    public class BLTaxSalesH : IBizLayer
    {
        private DLTaxSalesH m_DLTaxSalesH;

        private List<TaxSalesH> m_TaxSalesHList;

        private List<TaxLocation> m_TaxLocationList;
        private List<Tax> m_TaxList;

        /// <summary>
        /// The properties return the live lists, not copies, so they reflect later loads and saves.
        /// </summary>
        public List<TaxSalesH> TaxSalesHList { get { return m_TaxSalesHList; } }
        public List<TaxLocation> TaxLocationList { get { return m_TaxLocationList; } }
        public List<Tax> TaxList { get { return m_TaxList; } }

        public BLTaxSalesH()
        {
            try
            {
                m_DLTaxSalesH = new Retail.DataLayer.DLTaxSalesH();

                m_TaxSalesHList = new List<TaxSalesH>();

                m_TaxLocationList = new List<TaxLocation>();
                m_TaxList = new List<Tax>();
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
                // All three lists are emptied before being passed by ref, so one call refills
                // headers, tax locations and taxes together; only the header list is returned.
                m_TaxSalesHList.Clear();
                m_TaxLocationList.Clear();
                m_TaxList.Clear();
                m_DLTaxSalesH.GetData(ref m_TaxSalesHList, ref m_TaxLocationList, ref m_TaxList);

                return m_TaxSalesHList;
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
                Retail.Object.TaxSalesH taxSalesH = obj as Retail.Object.TaxSalesH;
                // The state is read before the save so that the switch uses the value the header
                // had when it was sent.
                Retail.Object.E_RowState rowState = taxSalesH.RowState;

                m_DLTaxSalesH.SaveData(taxSalesH);

                int index = 0;

                switch (rowState)
                {
                    case Retail.Object.E_RowState.Insert:
                        m_TaxSalesHList.Add(taxSalesH);
                        break;
                    case Retail.Object.E_RowState.Modified:
                        // Modified and Delete update the cache only when the code is already
                        // cached; the database write has already succeeded.
                        index = m_TaxSalesHList.FindIndex(p => p.TaxSalesH_CODE == taxSalesH.TaxSalesH_CODE);
                        if (index < 0) break;
                        m_TaxSalesHList.RemoveAt(index);
                        m_TaxSalesHList.Insert(index, taxSalesH);
                        break;
                    case Retail.Object.E_RowState.Delete:
                        // Delete matches by TaxSalesH_CODE rather than by reference, so a
                        // different object with the same code still clears the cached entry.
                        index = m_TaxSalesHList.FindIndex(p => p.TaxSalesH_CODE == taxSalesH.TaxSalesH_CODE);
                        if (index < 0) break;
                        m_TaxSalesHList.RemoveAt(index);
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
                TaxSalesH taxSalesH = new TaxSalesH();
                taxSalesH.RowState = Retail.Object.E_RowState.Insert;

                return taxSalesH;
            }
            catch
            {
                throw;
            }
        }

        public TaxSalesH CopyTaxSalesH(object taxsalesh)
        {
            try
            {
                TaxSalesH taxSalesHCopy = (TaxSalesH)ObjectUtil.Instance.CopyObject(taxsalesh);
                // The copy's code becomes "**" and detail lines whose HIDE is anything but "0" are
                // dropped; a null HIDE would throw NullReferenceException in Equals.
                taxSalesHCopy.TaxSalesH_CODE = "**";
                taxSalesHCopy.TaxSalesDList.RemoveAll(taxSalesD => !taxSalesD.HIDE.Equals("0"));
                taxSalesHCopy.TaxSalesDList.ForEach(taxSalesD => {

                    // Each kept detail, and the header itself, ends as Insert, so saving the copy
                    // creates new rows rather than changing the source's.
                    taxSalesD.RowState = Retail.Object.E_RowState.Default;
                    taxSalesD.RowState = Retail.Object.E_RowState.Insert;
                });
                taxSalesHCopy.RowState = Retail.Object.E_RowState.Default;
                taxSalesHCopy.RowState = Retail.Object.E_RowState.Insert;
                return taxSalesHCopy;
            }
            catch
            {
                throw;
            }
        }
    }
}
