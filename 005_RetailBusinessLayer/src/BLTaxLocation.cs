/*
 * Business layer for tax locations, working on the global list
 * VarObject.g_StoreInfo.m_TaxLocationList through DLTaxLocation. Loads replace that list, and
 * inserts and updates save first, then mirror the change in it. DuplicateAliasCheck tests a
 * proposed name or alias against every other location in the cached list.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLTaxLocation
    {
        private DLTaxLocation m_DalTaxLocation;

        public BLTaxLocation()
        {
            try
            {
                m_DalTaxLocation = new DLTaxLocation();
            }
            catch
            {
                throw;
            }
        }

        public List<TaxLocation> GetDataAll()
        {
            try
            {
                // Clear empties the current list object before it is replaced, so any other holder
                // of that same list also sees it emptied.
                VarObject.g_StoreInfo.m_TaxLocationList.Clear();
                VarObject.g_StoreInfo.m_TaxLocationList = (List<TaxLocation>)m_DalTaxLocation.GetData();
                return VarObject.g_StoreInfo.m_TaxLocationList;
            }
            catch
            {
                throw;
            }
        }
        public TaxLocation NewItem()
        {
            try
            {
                TaxLocation taxLocationNew = new TaxLocation();
                // New locations start with code "****", Type "CITY" and RowState Inserted.
                taxLocationNew.TaxLocation_CODE = "****";
                taxLocationNew.Type = "CITY";
                taxLocationNew.RowState = E_RowState.Inserted;

                return taxLocationNew;
            }
            catch
            {
                throw;
            }
        }

        public bool DuplicateAliasCheck(string taxlocationcode, string alias)
        {
            int iCnt;
            try
            {
                iCnt = 0;
                
                foreach (TaxLocation item in VarObject.g_StoreInfo.m_TaxLocationList)
                {
                    // The location with the passed code is skipped, so a location being edited is
                    // not counted against its own name or aliases.
                    if (!item.TaxLocation_CODE.Equals(taxlocationcode))
                    {                                       // 수정/추가 모드시 선택 항목은 제외하고 검색함.. 
                        // Both sides are trimmed and compared exactly, so case counts. For
                        // example, alias "Main " matches another location named "Main" or carrying
                        // the alias " Main".
                        if (item.Name.Trim().Equals(alias.Trim()))
                        {
                            iCnt++;
                        }

                        item.TaxLocationAliasList.ForEach(delegate(TaxLocationAlias taxLocationAlias)
                        {
                            if (taxLocationAlias.Arias.Trim().Equals(alias.Trim()))
                            {
                                iCnt++;
                            }
                        });
                    }
                }

                // Any match at all, in a name or an alias, counts as a duplicate.
                if (iCnt > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// TAXLOCATION 추가 
        /// </summary>
        /// <param name="taxlocation"></param>
        public void Insert_Data(TaxLocation taxlocation)
        {
            try
            {
                m_DalTaxLocation.SaveData(taxlocation);
                VarObject.g_StoreInfo.m_TaxLocationList.Add(taxlocation);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// TAXLOCATION 갱신/삭제 
        /// </summary>
        /// <param name="taxlocationvalue"></param>
        public void Update_Data(TaxLocation taxlocationvalue)
        {
            try
            {
                m_DalTaxLocation.SaveData(taxlocationvalue);
                foreach (TaxLocation item in VarObject.g_StoreInfo.m_TaxLocationList)
                {
                    // The first cached entry with the same code is swapped for the passed object
                    // at the same index, after the save; the break ends the loop right after the
                    // list changes.
                    if (item.TaxLocation_CODE.Equals(taxlocationvalue.TaxLocation_CODE))
                    {
                        int index = VarObject.g_StoreInfo.m_TaxLocationList.IndexOf(item);
                        VarObject.g_StoreInfo.m_TaxLocationList.Remove(item);
                        VarObject.g_StoreInfo.m_TaxLocationList.Insert(index, taxlocationvalue);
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
