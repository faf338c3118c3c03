/*
 * Caches the POS account rows and customers read through DLPOSAccount and keeps that cache in step
 * with saves. The five-argument GetData fills m_POSAcountAllList, m_POSAcountList and
 * m_CustomerList from one data-layer dictionary. GetData(), GetPOSAcountList and the two currency
 * methods work on m_POSAcountList, so they see an empty list until that load has run. SaveData
 * sends rows to the data layer first and only then mirrors them into the cached list by RowState.
 * NewItem, NewPosAcount and CopyVendor build rows without adding them to the cache; Add does.
 */
namespace Retail.BusinessLayer
{
    using Retail.DataLayer;
    using Retail.Object;
    using Retail.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public partial class BLPOSAcount : IBizLayer
    {
        private DLPOSAccount m_DLPOSAcount;
        private DLCustomer m_DLCustomer;
        /// <summary>
        /// These lists are public and are replaced, not refilled, by the GetData overloads, so a
        /// reference taken before a load points at an old list.
        /// </summary>
        public List<POSAcount> m_POSAcountList;
        public List<POSAcount> m_POSAcountAllList;
        public List<Customer> m_CustomerList;

        public BLPOSAcount()
        {
            try
            {
                m_DLPOSAcount = new DLPOSAccount();
                m_DLCustomer = new DLCustomer();

                m_POSAcountList = new List<POSAcount>();
                m_POSAcountAllList = new List<POSAcount>();
                m_CustomerList = new List<Customer>();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Customers come from DLPOSAccount, not m_DLCustomer; the result replaces m_CustomerList
        /// and leaves the account lists as they were.
        /// </summary>
        public object GetData(string customercode, string customerpaymentgubun, string startdate, string storeCode = null)
        {
            try
            {
                m_CustomerList = (List<Customer>)m_DLPOSAcount.GetData(customercode, customerpaymentgubun, startdate, storeCode);
                return m_CustomerList;
            }
            catch
            {
                throw;
            }
        }

        public Dictionary<string, object> GetData(string storecode, string poscode, string startdate, string enddate, string hno)
        {
            try
            {
                // Clearing first empties any list a caller still holds; if the data-layer call
                // then throws, the cache stays empty.
                this.m_POSAcountList.Clear();
                this.m_POSAcountAllList.Clear();
                this.m_CustomerList.Clear();

                Dictionary<string, object> dict = this.m_DLPOSAcount.GetData(storecode, poscode, startdate, enddate, hno);

                // The dictionary must hold POSAcountAll, POSAcount and Customer; a missing key
                // throws KeyNotFoundException after the earlier keys have already been assigned.
                m_POSAcountAllList =(List<POSAcount>)dict["POSAcountAll"];
                m_POSAcountList = (List<POSAcount>)dict["POSAcount"];
                m_CustomerList =   (List<Customer>)dict["Customer"];

                return dict;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the cached list itself, so changes a caller makes to it change the cache.
        /// </summary>
        public object GetData()
        {
            return m_POSAcountList;
        }

        public List<POSAcount> GetPOSAcountList()
        {
            return (List<POSAcount>)GetData();
        }

        public void SaveData(object obj)
        {
            try
            {
                // The data layer is called before any cache change, so if it throws the cached
                // list is untouched. Inserted rows are appended without the Contains check that
                // Add uses, and rows in any other state, such as New, are not mirrored.
                List<POSAcount> POSAcountTempList = (List<POSAcount>)obj;

                m_DLPOSAcount.SaveData(POSAcountTempList);

                int Findex;

                foreach (POSAcount posacount in POSAcountTempList)
                {
                    switch (posacount.RowState)
                    {
                        case E_RowState.Inserted:
                            m_POSAcountList.Add(posacount);
                            break;
                        case E_RowState.Modified:
                            // Modified rows are matched by ACCOUNT_CODE, and the new object takes
                            // the old slot so the list order stays the same. If no row matches,
                            // the list is left as it is.
                            Findex = m_POSAcountList.FindIndex(p => p.ACCOUNT_CODE == posacount.ACCOUNT_CODE);
                            if (Findex < 0) break;
                            m_POSAcountList.RemoveAt(Findex);
                            m_POSAcountList.Insert(Findex, posacount);
                            break;
                        case E_RowState.Deleted:
                            // Only the first row with a matching ACCOUNT_CODE is removed, so
                            // duplicate codes leave the later copies in the list. An unknown code
                            // leaves the list as in the Modified case.
                            Findex = m_POSAcountList.FindIndex(p => p.ACCOUNT_CODE == posacount.ACCOUNT_CODE);
                            if (Findex < 0) break;
                            m_POSAcountList.RemoveAt(Findex);
                            break;
                    }
                }

            }
            catch
            {
                throw;
            }

        }

        public void UpdateAll()
        {
            // A copy of the cached list is passed, since SaveData updates m_POSAcountList while it iterates.
            SaveData(m_POSAcountList.ToList());
        }

        /// <summary>
        /// NewItem marks its row Inserted while NewPosAcount marks its row New; neither adds the
        /// row to m_POSAcountList.
        /// </summary>
        public object NewItem()
        {
            try
            {
                POSAcount posD = new POSAcount();
                posD.RowState = E_RowState.Inserted;

                return posD;
            }
            catch
            {
                throw;
            }
        }

        public POSAcount NewPosAcount()
        {
            POSAcount posA = new POSAcount();
            posA.RowState = E_RowState.New;
            return posA;
        }

        public void Add(POSAcount posaount)
        {
            // Contains uses POSAcount's equality, so an object already in the list is neither
            // added again nor has its RowState changed.
            if (m_POSAcountList.Contains(posaount)) return;

            posaount.RowState = E_RowState.Inserted;
            m_POSAcountList.Add(posaount);
        }

        public POSAcount CopyVendor(object obj)
        {
            try
            {
                POSAcount oriobj = (POSAcount)ObjectUtil.Instance.CopyObject(obj);
                // The New assignment is overwritten at once, so the copy ends up Inserted; it is
                // not added to the cache.
                oriobj.RowState = E_RowState.New;
                oriobj.RowState = E_RowState.Inserted;
                return oriobj;

            }
            catch
            {
                throw;
            }

        }


        //환율적용 함수  
        //환율공식: 원화/환율 = 금액  ex) 2000000/1128 = 1773.050

        public decimal CurrencyAmountChange(decimal exchangeRate)
        {
            // Converts CurrencyAmount into CurrencyAmt for visible rows (HIDE "0") and returns the
            // sum of their CurrencyAmount. Take rate 1128, a 46001 row of 2000000 and another row
            // of 500000. The first becomes -2000000 with CurrencyAmt about -1773.05, the second
            // gets about 443.26, and the total is -1500000.
            try
            {
                decimal TotCurrencyAmount = 0;

                foreach (POSAcount posaccount in m_POSAcountList)
                {
                    if (posaccount.ACCOUNT_CODE == "46001") // 46001 계정 코드가 '외화계정' 일때
                    {


                        // The test is > -1, so 0 stays 0 and a value already at or below -1 keeps
                        // its sign; calling the method again does not flip a 46001 amount back to
                        // positive.
                        if (ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount) > - 1 && posaccount.HIDE == "0")
                        {
                            posaccount.CurrencyAmount = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount) * (-1);
                        }

                        // Only a positive rate is applied; otherwise CurrencyAmt is left as it is.
                        if (exchangeRate > 0 && posaccount.HIDE == "0")
                        {
                            posaccount.CurrencyAmt = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount) / exchangeRate;
                        }

                    }
                    else
                    {
                        if (exchangeRate > 0 && posaccount.HIDE == "0")
                        {
                            posaccount.CurrencyAmt = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount) / exchangeRate;
                        }

                    }

                    // Hidden rows are skipped in the total, and the sum is of CurrencyAmount, not
                    // the converted CurrencyAmt.
                    if (posaccount.HIDE == "0") TotCurrencyAmount = TotCurrencyAmount + ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount);
                }

                return TotCurrencyAmount;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does the reverse, setting CurrencyAmount to CurrencyAmt times the rate, but for every
        /// row whatever HIDE holds, and the total includes hidden rows. A 46001 row with
        /// CurrencyAmt 1773.05 at rate 1128 becomes -1773.05 with CurrencyAmount -2000000.40. A
        /// round trip through both methods therefore need not give back the first amount.
        /// </summary>
        public decimal CurrencyAmtChange(decimal exchangeRate)
        {
            try
            {
                decimal TotCurrencyAmount = 0;

                foreach (POSAcount posaccount in m_POSAcountList)
                {
                    if (posaccount.ACCOUNT_CODE == "46001") // 46001 계정 코드가 '외화계정' 일때
                    {

                        if (ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmt) > -1)
                        {
                            posaccount.CurrencyAmt = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmt) * (-1);
                        }
                        // The test is > -1, so a rate of 0 sets CurrencyAmount to 0 for the row.
                        if (exchangeRate > -1)
                        {
                            posaccount.CurrencyAmount = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmt) * exchangeRate;
                        }

                    }
                    else
                    {
                        if (exchangeRate > -1)
                        {
                            posaccount.CurrencyAmount = ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmt) * exchangeRate;
                        }

                    }

                    TotCurrencyAmount = TotCurrencyAmount + ConvertUtil.Instance.ToDecimal(posaccount.CurrencyAmount);
                }

                return TotCurrencyAmount;
            }
            catch
            {
                throw;
            }
        }
    }
}
