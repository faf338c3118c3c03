using System;

namespace Retail.Daemon
{
    /// <summary>Asks the till's scheduler to refresh now, where no daemon does it on its own.</summary>
    public class POSRefreshDemon
    {
        private static readonly POSRefreshDemon m_Instance = new POSRefreshDemon();
        public static POSRefreshDemon Instance { get { return m_Instance; } }

        private POSRefreshDemon()
        {
        }

        /// <summary>Raised with the time the refresh was asked for.</summary>
        public event Action<DateTime> OnSchedulerRefreshRequierd;

        public void RaiseOnSchedulerRefreshRequierd(DateTime requested)
        {
            OnSchedulerRefreshRequierd?.Invoke(requested);
        }
    }
}
