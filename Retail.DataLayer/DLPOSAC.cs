using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The payments of the bills (PB_POSAC).</summary>
    public class DLPOSAC : DLBase<POSAC>
    {
        /// <summary>
        /// The command reading the payments of a till's bills by bill type, sequence, card
        /// company, payment type, bill date, approval date and link id ("%" matches any). Run it
        /// with GetDataSetProc, then FillData.
        /// </summary>
        public CommandParameter sp_POSAC_Get(string store_CODE, string pos_CODE, string billType, string seqNo, string cardCompany, string paymentType, string hDATE, string appDate, string link_ID)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSAC_Get");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@POS_CODE", pos_CODE);
            cm.AddParameter("@BillType", billType);
            cm.AddParameter("@SEQNO", seqNo);
            cm.AddParameter("@CardCompany", cardCompany);
            cm.AddParameter("@PaymentType", paymentType);
            cm.AddParameter("@HDATE", hDATE);
            cm.AddParameter("@AppDate", appDate);
            cm.AddParameter("@LINK_ID", link_ID);
            return cm;
        }

        /// <summary>The payments a run sp_POSAC_Get read.</summary>
        public List<POSAC> FillData(CommandParameter commandParameter)
        {
            return FillData(commandParameter.DataSet.Tables[0]);
        }
    }
}
