using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The promotions of the stores (PB_Promotion).</summary>
    public partial class DLPromotion : DLBase<Promotion>
    {
        public DLPromotion()
        {
        }

        public DLPromotion(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>
        /// The promotions of a store and promotion code ("%" any) running between the two dates
        /// (yyyy-MM-dd), by use flag and hide flag.
        /// </summary>
        public List<Promotion> SearchPromotion(string store_CODE, string promotionCode, string startDate, string endDate, string useCHK, string hide)
        {
            CommandParameter cm = new CommandParameter("sp_PB_Promotion_Search");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@PromotionCode", promotionCode);
            cm.AddParameter("@StartDate", startDate);
            cm.AddParameter("@EndDate", endDate);
            cm.AddParameter("@USECHK", useCHK);
            cm.AddParameter("@HIDE", hide);
            return GetList(cm);
        }
    }
}
