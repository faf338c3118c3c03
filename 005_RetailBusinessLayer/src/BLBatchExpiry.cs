/*
 * Reads batch-expiry records through DLBatchExpiry and returns them as a List<BatchExpiry> boxed
 * as object; writing and creating items are not supported. Each GetData overload builds a
 * CommandParameter for sp_BatchNo_Get, runs it with GetProc, and converts only the first returned
 * table with FillData. The overloads differ only in the filter: none, an item code with the
 * logged-in store, or an item code with an explicit store.
 */
using System;
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLBatchExpiry: IBizLayer
    {
        /// <summary>
        /// Data-layer helper created once in the constructor and reused by every GetData call.
        /// </summary>
        DLBatchExpiry dL_BatchExpiry;
        public BLBatchExpiry()
        {
            this.dL_BatchExpiry = new DLBatchExpiry();
        }


        #region IBizLayer 멤버

        public object GetData()
        {
            try
            {
                List<BatchExpiry> itemcategoryist = new List<BatchExpiry>();

                CommandParameter _parameter = this.dL_BatchExpiry.sp_BatchNo_Get();
                // GetProc takes the parameter by ref, so the data layer may replace the parameter
                // object.
                var dataset = this.dL_BatchExpiry.GetProc(ref _parameter);

                // A result with no tables gives an empty list rather than null, so callers can
                // enumerate the result without a null check.
                if(dataset.Tables.Count <= 0)
                {
                    return itemcategoryist; 
                }
                itemcategoryist.AddRange(this.dL_BatchExpiry.FillData(dataset.Tables[0]));
              
                return itemcategoryist;

            }
            catch
            {
                throw;
            }
        }

        public object GetData(string itemCode)
        {
            try
            {
                List<BatchExpiry> itemcategoryist = new List<BatchExpiry>();

                // The store code comes from the LoginStore singleton, so the result depends on
                // which store is logged in; use the two-argument overload to query another store.
                CommandParameter _parameter = this.dL_BatchExpiry.sp_BatchNo_Get(itemCode, LoginStore.Instance.Store_CODE);
                var dataset = this.dL_BatchExpiry.GetProc(ref _parameter);

                if (dataset.Tables.Count <= 0)
                {
                    return itemcategoryist;
                }
                itemcategoryist.AddRange(this.dL_BatchExpiry.FillData(dataset.Tables[0]));

                return itemcategoryist;

            }
            catch
            {
                throw;
            }
        }
        public object GetData(string itemCode, string Store_CODE)
        {
            try
            {
                List<BatchExpiry> itemcategoryist = new List<BatchExpiry>();

                CommandParameter _parameter = this.dL_BatchExpiry.sp_BatchNo_Get(itemCode, Store_CODE);
                var dataset = this.dL_BatchExpiry.GetProc(ref _parameter);

                if (dataset.Tables.Count <= 0)
                {
                    return itemcategoryist;
                }
                itemcategoryist.AddRange(this.dL_BatchExpiry.FillData(dataset.Tables[0]));

                return itemcategoryist;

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

        public void SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
