using Retail.DataAccess;

namespace Retail.Object
{
    /// <summary>The mode the till's sale screen runs in, the price level it sells at, and its databases by role.</summary>
    public partial class LoginPOS
    {
        public E_POSMode POSMode { get; private set; }

        public string priceLevel { get; set; }

        public void ChangePOSMode(E_POSMode posMode)
        {
            POSMode = posMode;
        }

        /// <summary>The database of a role: the till's own (Local, POS) where there is one, else the BackOffice's.</summary>
        public IAccessLayer GetAccessLayer(E_AccessLayerState state)
        {
            switch (state)
            {
                case E_AccessLayerState.Local:
                case E_AccessLayerState.POS:
                    return GetAccessLayer();
                default:
                    return BackofficeAccessLayer;
            }
        }
    }
}
