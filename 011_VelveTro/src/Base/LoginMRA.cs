namespace VelveTro.Base
{
    /// <summary>
    /// The logged-in till's MRA e-invoicing session: the service provider of its store and POS, set at login
    /// like the other Login* sessions.
    /// </summary>
    public class LoginMRA
    {
        private static LoginMRA m_Instance;
        public static LoginMRA Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginMRA();
                }
                return m_Instance;
            }
        }

        private LoginMRA()
        {
        }

        public MRA_ServiceProvider API { get; set; }
    }
}
