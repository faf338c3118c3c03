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

        /// <summary>
        /// The commands saving the payments by their RowState (sp_PB_POSAC_Insert, _Update,
        /// _Delete; unchanged rows are left out). The bill's keys come from posh when given, else
        /// from each payment. Run them with ExecProc.
        /// </summary>
        public List<CommandParameter> GetSaveParam(POSH posh, List<POSAC> posacList)
        {
            List<CommandParameter> list = new List<CommandParameter>();
            foreach (POSAC posac in posacList)
            {
                string proc;
                switch (posac.RowState)
                {
                    case E_RowState.Added: proc = "sp_PB_POSAC_Insert"; break;
                    case E_RowState.Modified: proc = "sp_PB_POSAC_Update"; break;
                    case E_RowState.Deleted: proc = "sp_PB_POSAC_Delete"; break;
                    default: continue;
                }
                CommandParameter cm = new CommandParameter(proc);
                cm.AddParameter("@Store_CODE", posh != null ? posh.Store_CODE : posac.Store_CODE);
                cm.AddParameter("@POS_CODE", posh != null ? posh.POS_CODE : posac.POS_CODE);
                cm.AddParameter("@HDATE", posh != null ? posh.HDATE : posac.HDATE);
                cm.AddParameter("@BillType", posh != null ? posh.BillType : posac.BillType);
                cm.AddParameter("@HNO", posh != null ? posh.HNO : posac.HNO);
                cm.AddParameter("@SNO", posac.SNO);
                if (posac.RowState != E_RowState.Deleted)
                {
                    cm.AddParameter("@PaymentType", posac.PaymentType);
                    cm.AddParameter("@PayAmount", posac.PayAmount);
                    cm.AddParameter("@ACCOUNT_CODE", posac.ACCOUNT_CODE);
                    cm.AddParameter("@CurrencyBAS", posac.CurrencyBAS);
                    cm.AddParameter("@CurrencyAmount", posac.CurrencyAmount);
                    cm.AddParameter("@ApplyCurrencyRate", posac.ApplyCurrencyRate);
                    cm.AddParameter("@Appno", posac.Appno);
                    cm.AddParameter("@AppDate", posac.AppDate);
                    cm.AddParameter("@AppType", posac.AppType);
                    cm.AddParameter("@AppAmount", posac.AppAmount);
                    cm.AddParameter("@IDNo", posac.IDNo);
                    cm.AddParameter("@CardCustomerName", posac.CardCustomerName);
                    cm.AddParameter("@CardSwipeMethod", posac.CardSwipeMethod);
                    cm.AddParameter("@CancelCHK", posac.CancelCHK);
                    cm.AddParameter("@IsPaid", posac.IsPaid);
                    cm.AddParameter("@SignImage", posac.SignImage);
                }
                list.Add(cm);
            }
            return list;
        }
    }
}
