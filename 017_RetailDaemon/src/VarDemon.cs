using System;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.Daemon
{
    /// <summary>
    /// The daemon's state: the till's and the BackOffice's databases, this till's codes and the
    /// dates each kind of data was last synchronised to.
    /// </summary>
    public class VarDemon
    {
        private static readonly VarDemon m_Instance = new VarDemon();
        public static VarDemon Instance { get { return m_Instance; } }

        private VarDemon()
        {
        }

        /// <summary>
        /// The daemon is in use where the till has its own database beside the BackOffice's; a
        /// till working on the BackOffice's database has nothing to synchronise.
        /// </summary>
        public static bool DemonUse()
        {
            return VarDataLayer.POSDatabaseInfo != null && VarDataLayer.BackofficeDatabaseInfo != null && !VarDataLayer.POSSameBackoffice;
        }

        public IAccessLayer POSConnection { get { return VarDataLayer.AccessPOS; } }
        public IAccessLayer BOConnection { get { return VarDataLayer.AccessBackoffice; } }

        public string StoreCode { get { return LoginPOS.Instance.StoreCode; } }
        public string POSCode { get { return LoginPOS.Instance.POSCode; } }
        public string EmployeeCode { get { return LoginEmployee.Instance.Employee_CODE; } }

        /// <summary>Master data was downloaded up to this time.</summary>
        public DateTime SyncMaster { get; set; }
        /// <summary>The till's data was uploaded up to this time.</summary>
        public DateTime SyncUpload { get; set; }
        public DateTime SyncPOSData { get; set; }
        /// <summary>Start of the held-back upload being sent again.</summary>
        public DateTime SyncPendingUpload { get; set; }
    }
}
