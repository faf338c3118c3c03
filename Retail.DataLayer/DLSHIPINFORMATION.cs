using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The deliveries and reservations of bills (PB_SHIPINFOMATION).</summary>
    public class DLSHIPINFORMATION : DLBase<SHIPINFOMATION>
    {
        /// <summary>The command setting the state (FinishCHK) of a bill's delivery.</summary>
        public CommandParameter sp_SHIPINFOMATION_State_Update(SHIPINFOMATION shipInformation)
        {
            CommandParameter cm = new CommandParameter("sp_PB_SHIPINFOMATION_State_Update");
            cm.AddParameter("@HNO", shipInformation.HNO);
            cm.AddParameter("@FinishCHK", shipInformation.FinishCHK);
            cm.AddParameter("@FinishTime", shipInformation.FinishTime);
            return cm;
        }
    }
}
