using Retail.DataAccess;
using Retail.Object.ValueObject;

namespace Retail.Object
{
    /// <summary>
    /// The session of this till or program: its registration and its database access layers.
    /// </summary>
    public partial class LoginPOS
    {
        public enum E_POSMode
        {
            Sale,
            Return,
            Layaway,
            LayAway = Layaway,
            Quote,
            Quotation = Quote,
            Rental,
            WorkOrder,
            Order = WorkOrder,
            Order_Item,
            Hold,
            PickUp,
            Processing,
            Purchase,
            WeBay,
            BackOffice,
        }

        public enum E_AccessLayerState
        {
            Main,
            Local,
            POS,
            Backoffice,
            FO,
            Gift,
        }

        private static LoginPOS m_Instance;
        public static LoginPOS Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginPOS();
                }
                return m_Instance;
            }
        }

        private LoginPOS()
        {
        }

        public RegInfo RegInfo { get; set; }
        /// <summary>Store and till of this POS (POS.ini, section LOGIN).</summary>
        public string StoreCode { get; set; }
        public string POSCode { get; set; }
        /// <summary>The till runs in training mode: nothing it does is taken as real.</summary>
        public bool IsTraningMode { get; set; }
        public IAccessLayer BackofficeAccessLayer { get; set; }
        public IAccessLayer POSAccessLayer { get; set; }

        /// <summary>The till's own database where there is one, else the BackOffice's.</summary>
        public IAccessLayer GetAccessLayer()
        {
            return POSAccessLayer ?? BackofficeAccessLayer;
        }
    }
}
