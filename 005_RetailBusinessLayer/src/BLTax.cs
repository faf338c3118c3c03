/*
 * Business layer for tax codes, keeping a per-instance list m_ListTax next to DLTax. GetDataAll
 * refills that list, and Insert_Data and Update_Data save through DLTax and then mirror the change
 * in the list. NewItem builds an unsaved tax with a starter set of tax sheets.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLTax
    {
        private DLTax m_DalTax;
        private List<Tax> m_ListTax;

        public BLTax()
        {
            try
            {
                m_DalTax = new DLTax();
                m_ListTax = new List<Tax>();
            }
            catch
            {
                throw;
            }
        }

        public List<Tax> GetDataAll()
        {
            try
            {
                m_ListTax.Clear();
                // The list is cleared and then replaced by the fetched list, so the cache reflects
                // only the latest fetch.
                m_ListTax = (List<Tax>)m_DalTax.GetData("%");
                return m_ListTax;
            }
            catch
            {
                throw;
            }
        }

        public Tax NewItem()
        {
            try
            {
                Tax taxNew = new Tax();
                taxNew.Tax_Code = "**";
                taxNew.RowState = E_RowState.Inserted;

                // Builds 11 sheets with SalesTax from 0 to 0.1 in steps of 0.01; for example i = 5
                // gives "0.05".
                for (float i = 0; i < 11; i ++)
                {
                    TaxSheet taxSheet = new TaxSheet();
                    taxSheet.SalesTax = (i / 100).ToString();
                    taxSheet.UpperBracket = "0.000";
                    taxNew.TaxSheetList.Add(taxSheet);
                }
                return taxNew;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// TAX 추가 
        /// </summary>
        /// <param name="taxvalue"></param>
        public void Insert_Data(Tax taxvalue)
        {
            try
            {
                m_DalTax.SaveData(taxvalue);
                m_ListTax.Add(taxvalue);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// TAX 갱신/삭제 
        /// </summary>
        /// <param name="taxValue"></param>
        public void Update_Data(Tax taxValue)
        {
            try
            {
                // The row state is captured before the save, and decides below whether the entry
                // is put back.
                E_RowState rowState = taxValue.RowState;
                m_DalTax.SaveData(taxValue);
                foreach (Tax item in m_ListTax)
                {
                    // The first entry with the same code is removed and, unless the tax was
                    // deleted, the new object goes in at the same index. The break right after
                    // changing the list ends the foreach before its enumerator could see the
                    // change.
                    if (item.Tax_Code.Equals(taxValue.Tax_Code))
                    {
                        int index = m_ListTax.IndexOf(item);
                        m_ListTax.Remove(item);
                        if (rowState != E_RowState.Deleted)
                            m_ListTax.Insert(index, taxValue);
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
