using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The devices of the tills (PB_POSDevice).</summary>
    public class DLPOSDevice : DLBase<POSDevice>
    {
        /// <summary>The device of a till for a setting type (V00 card terminal, B00 printer, ...); null when none.</summary>
        public object GetData(string store_CODE, string pos_CODE, string settingType)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSDevice_Get");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@POS_CODE", pos_CODE);
            cm.AddParameter("@SettingType", settingType);
            List<POSDevice> list = GetList(cm);
            return list.Count == 0 ? null : list[0];
        }
    }
}
