using System.Linq;
using Retail.DataLayer.BASBioStarServer;
using Retail.Object;
using VelveTro.BioStar.API;

namespace Retail.DataLayer
{
    /// <summary>
    /// The BioStar server session of the BackOffice database: its client and its sync options, read from the base
    /// codes (BioStarServerBAS) each time they are asked for, so a change made in the BackOffice reaches a running
    /// service (the client logs in again when the server settings changed).
    /// </summary>
    public partial class LoginBioStarServer
    {
        private static LoginBioStarServer m_Instance;

        public static LoginBioStarServer Instance
        {
            get
            {
                BioStarServerSettings server = BioStarServerBAS.ReadServer(GetBASD(BioStarServerBAS.ServerCode));
                if (m_Instance == null)
                {
                    m_Instance = new LoginBioStarServer { API = new BioStarService(server.LoginID, server.Password, server.BaseAddress) };
                }
                m_Instance.API.Config(server.LoginID, server.Password, server.BaseAddress);
                return m_Instance;
            }
        }

        public BioStarService API { get; private set; }

        public static SalesSyncOptions SalesSyncOptions
        {
            get { return new SalesSyncOptions(GetBASD(BioStarServerBAS.SalesSyncCode)); }
        }

        public static CustomersSyncOptions CustomersSyncOptions
        {
            get { return new CustomersSyncOptions(GetBASD(BioStarServerBAS.CustomersSyncCode)); }
        }

        private static BASD GetBASD(string basCode)
        {
            DLBASD dLBASD = new DLBASD();
            dLBASD.AccessLayer = VarDataLayer.AccessBackoffice;
            return dLBASD.GetData("%", basCode).FirstOrDefault();
        }
    }
}
