/*
 * Loads, caches and saves vendors through DLVendor, keeping the last loaded list in m_VendorList.
 * That list is reachable both as a public field and through the VendorList property. Both GetData
 * overloads clear the list and then replace it. SaveData writes a vendor first and then adds,
 * replaces or removes it in the cache according to its pre-save row state. New vendors take the
 * login store as AdminStore, and Add only places a vendor in the cache, marked Insert.
 */
using System;
using System.Collections.Generic;
using Retail.Object;
using Retail.DataLayer;
using Retail.DataAccess;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLVendor
    {
        private DLVendor m_DLVendor;

        public List<Vendor> m_VendorList;

        public List<Vendor> VendorList
        {
            get
            {
                return m_VendorList;
            }
        }
        
        public BLVendor()
        {
            try
            {
                m_DLVendor = new DLVendor();

                m_VendorList = new List<Vendor>();
            }
            catch { throw; }
        }

        public object GetData()
        {
            try
            {
                // Clear empties the previously returned list instance before the field is
                // replaced, so a reference handed out earlier becomes empty.
                m_VendorList.Clear();
                m_VendorList = (List<Vendor>)m_DLVendor.GetData();

                return m_VendorList;
            }
            catch { throw; }
        }

        public object GetData(string vendorcode)
        {
            try
            {
                m_VendorList.Clear();
                m_VendorList = (List<Vendor>)m_DLVendor.GetSearchData(vendorcode);

                return m_VendorList;
            }
            catch { throw; }
        }


        /// <summary>
        /// This reloads from the data layer on every call rather than returning the cached list.
        /// </summary>
        public List<Vendor> GetVendorList()
        {
            return (List<Vendor>)this.GetData();
        }

        public void SaveData(object obj)
        {
            try
            {
                Vendor vendor = obj as Vendor;
                // The state is taken before the save so that the cache update below follows the
                // state the vendor was sent with.
                E_RowState irowstate = vendor.RowState;

                m_DLVendor.SaveData(vendor);

                int index = 0;
                switch (irowstate)
                {
                    case E_RowState.Insert:
                        m_VendorList.Add(vendor);
                        break;
                    case E_RowState.Modified:
                        // A Modified or Delete vendor that is not in the cache leaves the cache as
                        // it is; the save has already happened.
                        index = m_VendorList.FindIndex(p => p.Vendor_CODE == vendor.Vendor_CODE);
                        if (index < 0) break;

                        m_VendorList.RemoveAt(index);
                        m_VendorList.Insert(index, vendor);
                        break;
                    case E_RowState.Delete:
                        // Delete matches by Vendor_CODE, so any cached object with that code is
                        // removed, not only this exact instance.
                        index = m_VendorList.FindIndex(p => p.Vendor_CODE == vendor.Vendor_CODE);
                        if (index < 0) break;

                        m_VendorList.RemoveAt(index);
                        break;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Every cached vendor is sent through SaveData.
        /// </summary>
        public void UpdateAll()
        {
            // ToArray takes a snapshot because SaveData adds to or removes from m_VendorList
            // during the loop, which would break enumeration of the list itself.
            foreach (Vendor vendor in m_VendorList.ToArray())
            {
                this.SaveData(vendor);
            }
        }

        public object NewItem()
        {
            try
            {
                // NewVendor yields a Default vendor, and NewItem marks it Insert so that a
                // SaveData call inserts it.
                Vendor vendor = this.NewVendor();
                vendor.RowState = E_RowState.Insert;

                return vendor;
            }
            catch
            {
                throw;
            }
        }

        public Retail.Object.Vendor NewVendor()
        {
            Retail.Object.Vendor vendor
                = new Retail.Object.Vendor() { Type = "C", AdminStore = VarObject.g_StoreInfo.m_LoginStore.Store_CODE };
            vendor.RowState = E_RowState.Default;
            return vendor;
        }

        public void Add(Vendor vendor)
        {
            // Contains uses the list's equality check, so a vendor already cached keeps its
            // current row state; nothing is written to the database here.
            if (this.m_VendorList.Contains(vendor) == true) return;
            vendor.RowState = E_RowState.Insert;
            this.m_VendorList.Add(vendor);
        }

        public Retail.Object.Vendor CopyVendor(object obj)
        {
            try
            {
                Retail.Object.Vendor copiedData = (Retail.Object.Vendor)ObjectUtil.Instance.CopyObject(obj);

                // The copy keeps the source's other fields, gets the fixed mask string as both
                // codes and an empty name, and ends in the Insert state.
                copiedData.Customer_CODE = "********";
                copiedData.Vendor_CODE = "********";
                copiedData.Name = "";

                copiedData.RowState = E_RowState.Default;
                copiedData.RowState = E_RowState.Insert;
                return copiedData;
            }
            catch
            {
                throw;
            }
        }
    }
}
