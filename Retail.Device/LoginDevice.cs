using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>The devices of this till and what they print.</summary>
    public partial class LoginDevice
    {
        private static LoginDevice m_Instance;
        public static LoginDevice Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginDevice();
                }
                return m_Instance;
            }
        }

        private LoginDevice()
        {
        }

        public List<ReceiptPrintSetting> ReceiptPrintSettingList { get; set; } = new List<ReceiptPrintSetting>();

        /// <summary>The card terminal of this till; null when none is set up.</summary>
        public VANBase VANBase { get; set; }
    }
}
