// Stand-in for RegistrationHelpers.Models.UpdateLog of the maker's registration library: the record of an
// update that the updater (004) sends to the update server. Plain properties.
using System;

namespace RegistrationHelpers.Models
{
    public class UpdateLog
    {
        public string ProductKey { get; set; }
        public string PreviousVersion { get; set; }
        public string CurrentVersion { get; set; }
        public string UpdaterVersion { get; set; }
        public DateTime UpdateStart { get; set; }
        public DateTime UpdateEnd { get; set; }
        public DateTime UpgradeEnd { get; set; }
    }
}
