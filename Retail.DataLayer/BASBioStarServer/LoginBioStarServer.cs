using System.Linq;
using Retail.DataLayer.BASBioStarServer;
using Retail.Object;
using VelveTro.BioStar.API;

namespace Retail.DataLayer
{
    /// <summary>
    /// The BioStar server session of the BackOffice database: its client and its sync options, read from the base
    /// codes (BioStarServerBAS) the first time they are asked for.
    /// </summary>
    public partial class LoginBioStarServer
    {
        private static LoginBioStarServer m_Instance;
        private static SalesSyncOptions m_SalesSyncOptions;
        private static CustomersSyncOptions m_CustomersSyncOptions;

        public static LoginBioStarServer Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    BioStarServerSettings server = BioStarServerBAS.ReadServer(GetBASD(BioStarServerBAS.ServerCode));
                    m_Instance = new LoginBioStarServer { API = new BioStarService(server.LoginID, server.Password, server.BaseAddress) };
                }
                return m_Instance;
            }
        }

        public BioStarService API { get; private set; }

        public static SalesSyncOptions SalesSyncOptions
        {
            get { return m_SalesSyncOptions ?? (m_SalesSyncOptions = new SalesSyncOptions(GetBASD(BioStarServerBAS.SalesSyncCode))); }
        }

        public static CustomersSyncOptions CustomersSyncOptions
        {
            get { return m_CustomersSyncOptions ?? (m_CustomersSyncOptions = new CustomersSyncOptions(GetBASD(BioStarServerBAS.CustomersSyncCode))); }
        }

        private static BASD GetBASD(string basCode)
        {
            DLBASD dLBASD = new DLBASD();
            dLBASD.AccessLayer = VarDataLayer.AccessBackoffice;
            return dLBASD.GetData("%", basCode).FirstOrDefault();
        }
    }
}
