/*
 * Adds reservation and subscription list caches to the shared VarObject caches. It also gives
 * CategoryInfo a method that turns the item categories into binding rows.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    public static partial class VarObject
    {
        public static ReservationInfo g_ReservationInfo = new ReservationInfo();
        public static SubscriptionInfo g_SubscriptionInfo = new SubscriptionInfo();
    }

    public class ReservationInfo
    {
        public List<Reservation> m_ReservationList = new List<Reservation>();
    }

    public class SubscriptionInfo
    {
        public List<Subscription> m_SubscriptionList = new List<Subscription>();
    }

    public partial class CategoryInfo
    {
        /// <summary>The item categories (the large categories, over the sub-groups of m_CategoryItemList) as bound to a list.</summary>
        public object GetLargeCategoryGroup()
        {
            // CategoryCode fills both ItemCategoryCode and ItemCode, and ConvertAll makes a new
            // list with one row per category, which is empty when there are none.
            return m_ItemCategoryList.ConvertAll(c => new BindingItem { ItemCategoryCode = c.CategoryCode, ItemCode = c.CategoryCode, ItemName = c.Name, HIDE = c.HIDE });
        }
    }
}
