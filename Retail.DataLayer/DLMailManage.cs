using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The mails waiting for the mail service (PB_MailManage).</summary>
    public class DLMailManage : DLBase<MailManage>
    {
        /// <summary>The command queuing a mail, or updating it when its store, till and LINK_ID are queued already.</summary>
        public CommandParameter sp_MailManage_InsertUpdate(MailManage mailManage)
        {
            CommandParameter cm = new CommandParameter("sp_PB_MailManage_InsertUpdate");
            cm.AddParameter("@Store_CODE", mailManage.Store_CODE);
            cm.AddParameter("@POS_CODE", mailManage.POS_CODE);
            cm.AddParameter("@LINK_ID", mailManage.LINK_ID);
            cm.AddParameter("@MemberName", mailManage.MemberName);
            cm.AddParameter("@Mail", mailManage.Mail);
            cm.AddParameter("@Title", mailManage.Title);
            cm.AddParameter("@Body", mailManage.Body);
            cm.AddParameter("@AddFile", mailManage.AddFile);
            cm.AddParameter("@ProcessType", mailManage.ProcessType);
            cm.AddParameter("@FailCount", mailManage.FailCount);
            return cm;
        }
    }
}
