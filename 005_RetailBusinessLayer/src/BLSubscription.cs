/*
 * Subscription logic over DLSubscription that keeps the full loaded set in
 * VarObject.g_SubscriptionInfo.m_SubscriptionList and the login store's share in the public
 * m_SubscriptionList. The loading GetData queries by store, item and isFromPOS, applies an
 * optional category filter, and then fills both lists. The search overload reads only the shared
 * list, so it depends on an earlier load. SaveData rejects subscriptions of another store unless
 * the login store is "1000", saves one subscription, then applies its state to both lists by
 * Item_CODE.
 */
using Retail.DataLayer;
using Retail.Object;
using System;
using System.Collections.Generic;
using System.Linq;
using Retail.DataAccess;

namespace Retail.BusinessLayer
{
    public class BLSubscription : IBizLayer
    {
        private DLSubscription m_DLSubscription;
        public List<Subscription> m_SubscriptionList;

        public BLSubscription()
        {
            try
            {
                m_DLSubscription = new DLSubscription();
                m_SubscriptionList = new List<Subscription>();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public BLSubscription( IAccessLayer iaccesslayer )
        {
            try
            {
                m_DLSubscription = new DLSubscription( iaccesslayer );
                m_SubscriptionList = new List<Subscription> ();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object GetData( )
        {
            // Loads all stores and items from the back office side, with no category filter.
            return this.GetData( "%", null, false, "%" );
        }

        public object GetData(string storecode, string largeCategoryCode = null, bool isFromPOS = false, string itemCode = "%" )
        {
            try
            {
                m_SubscriptionList.Clear();

                // Unlike the reservation query, no hide value is passed; the category is filtered
                // afterwards in memory.
                List<Subscription> subscriptionList = (List<Subscription>)m_DLSubscription.GetData(storecode, itemCode, isFromPOS);

                // A null, blank or "%" category skips filtering; e.g. "B" keeps only subscriptions
                // whose LargeCategoryCode equals "B".
                if( !string.IsNullOrWhiteSpace( largeCategoryCode ) && largeCategoryCode != "%"  )
                {
                    subscriptionList =  subscriptionList.Where( m => m.LargeCategoryCode == largeCategoryCode).ToList();
                }

                // The shared list is replaced with the category-filtered result before the store
                // filter is applied. It therefore also holds other stores' rows, and later
                // searches with isallsearch can return them.
                VarObject.g_SubscriptionInfo.m_SubscriptionList = subscriptionList;

                foreach (Subscription subscription in VarObject.g_SubscriptionInfo.m_SubscriptionList)
                {
                    if (subscription.AdminStore.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE)
                    ||  VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000"))
                    {
                        m_SubscriptionList.Add( subscription );
                    }
                }

                return m_SubscriptionList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public object GetData(string searchtext, bool isallsearch, string x = null)
        {
            try
            {
                m_SubscriptionList.Clear();

                foreach (Subscription subscription in VarObject.g_SubscriptionInfo.m_SubscriptionList)
                {
                    // With isallsearch false, only rows whose AdminStore is the login store pass;
                    // login store "1000" has no wider view in this overload.
                    if (isallsearch || subscription.AdminStore.Equals(VarObject.g_StoreInfo.m_LoginStore.Store_CODE))
                    {
                        // A null, empty or "%" search text adds every row that passed the store
                        // check.
                        if (string.IsNullOrEmpty(searchtext) || searchtext.Equals("%"))
                        {
                            m_SubscriptionList.Add( subscription );
                        }
                        else
                        {
                            // The code is tried first and the name second; a match in either keeps
                            // the row. The match is case-sensitive, so "kit" does not match the
                            // name "Kit A".
                            if ((subscription.Item_CODE.IndexOf(searchtext).Equals(-1)))
                            {
                                if ((subscription.ItemName.IndexOf(searchtext).Equals(-1)))
                                {
                                    continue;
                                }
                            }
                            m_SubscriptionList.Add( subscription );
                        }
                    }
                }

                return m_SubscriptionList;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SaveData(object obj)
        {
            try
            {
                Subscription subscription = obj as Subscription;

                // The store check runs before the save, so a rejected subscription leaves the
                // database and both lists unchanged; the message comes from key "3003".
                if (!VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals("1000")
                    && !VarObject.g_StoreInfo.m_LoginStore.Store_CODE.Equals(subscription.AdminStore))
                {
                    throw new JalvaNiaException(LoginLanguage.Instance.GetValue("3003"));
                }

                // The row state is kept before the save, and the switch below uses this copy.
                E_RowState state = subscription.RowState;

                m_DLSubscription.SaveData(subscription);

                int idx;

                switch (state)
                {
                    case E_RowState.Insert:
                        // A new subscription is appended to both lists with no check for an
                        // existing Item_CODE.
                        VarObject.g_SubscriptionInfo.m_SubscriptionList.Add( subscription );
                        m_SubscriptionList.Add( subscription );
                        break;

                    case E_RowState.Update:
                        // As for reservations, an item missing from the shared list leaves both
                        // lists as they are, and one missing from the store list leaves that list.
                        idx = VarObject.g_SubscriptionInfo.m_SubscriptionList.FindIndex(p => p.Item_CODE == subscription.Item_CODE);
                        if (idx < 0) break;
                        VarObject.g_SubscriptionInfo.m_SubscriptionList.RemoveAt(idx);
                        VarObject.g_SubscriptionInfo.m_SubscriptionList.Insert(idx, subscription);

                        idx = m_SubscriptionList.FindIndex(p => p.Item_CODE == subscription.Item_CODE);
                        if (idx < 0) break;
                        m_SubscriptionList.RemoveAt(idx);
                        m_SubscriptionList.Insert(idx, subscription);
                        break;

                    case E_RowState.Delete:
                        // Removal from the store list happens only when the shared list held the
                        // code.
                        idx = VarObject.g_SubscriptionInfo.m_SubscriptionList.FindIndex(p => p.Item_CODE == subscription.Item_CODE);
                        if (idx < 0) break;
                        VarObject.g_SubscriptionInfo.m_SubscriptionList.RemoveAt(idx);

                        idx = m_SubscriptionList.FindIndex(p => p.Item_CODE == subscription.Item_CODE);
                        if (idx < 0) break;
                        m_SubscriptionList.RemoveAt(idx);
                        break;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                Subscription subscription = new Subscription();
                subscription.RowState = E_RowState.Insert;
                return subscription;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
