/*
 * Carries the settings for a charge transaction: an ID and password fixed at construction, host
 * addresses and port, a URL, two dial numbers with a modem init string, serial ports for modem and
 * PIN pad, the transaction method and a backup-dial flag. The other properties are plain
 * read/write with no checks. An implicit conversion copies the dial-up subset into an
 * ObvoTro.DialupSettings.
 */
namespace UChargeLibrary
{
    public class TransactionSetting
    {
        /// <summary>
        /// Assigned only in the constructor and exposed only through getters, so the credentials
        /// cannot change afterwards.
        /// </summary>
        private string ucId;
        private string ucPassword;
        private string hostAddr1;
        private string hostAddr2;
        private string hostPort;
        private string dialNumber1;
        private string dialNumber2;
        private string modemInitString;
        private SerialPortNumber modemPortnum;
        private SerialPortNumber pinPadPortnum;
        /// <summary>
        /// Defaults to IP; the string fields stay null and both serial-port fields hold their
        /// enum's zero value until set.
        /// </summary>
        private TransactionMethodType tranMethodType = TransactionMethodType.IP;
        private string url;
        private bool backupDial;

        public TransactionSetting(string UCID, string UCPASSWORD)
        {
            this.ucId = UCID;
            this.ucPassword = UCPASSWORD;
        }

        public string UCId
        {
            get { return this.ucId; }
        }

        public string UCPassword
        {
            get { return this.ucPassword; }
        }

        public string HostAddr1
        {
            get { return this.hostAddr1; }
            set { this.hostAddr1 = value; }
        }

        public string HostAddr2
        {
            get { return this.hostAddr2; }
            set { this.hostAddr2 = value; }
        }

        public string HostPort
        {
            get { return this.hostPort; }
            set { this.hostPort = value; }
        }

        public string DialNumber1
        {
            get { return this.dialNumber1; }
            set { this.dialNumber1 = value; }
        }

        public string DialNumber2
        {
            get { return this.dialNumber2; }
            set { this.dialNumber2 = value; }
        }

        public string ModemInitString
        {
            get { return this.modemInitString; }
            set { this.modemInitString = value; }
        }

        public SerialPortNumber ModemPortnum
        {
            get { return this.modemPortnum; }
            set { this.modemPortnum = value; }
        }
        
        public SerialPortNumber PinPadPortnum
        {
            get { return this.pinPadPortnum; }
            set { this.pinPadPortnum = value; }
        }

        public TransactionMethodType TranMethodType
        {
            get { return this.tranMethodType; }
            set { this.tranMethodType = value; }
        }

        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }

        public bool BackupDial
        {
            get { return this.backupDial; }
            set { this.backupDial = value; }
        }

        /// <summary>
        /// The modem settings as ObvoTro's DialUpOperation reads them.
        /// </summary>
        public static implicit operator ObvoTro.DialupSettings(TransactionSetting setting)
        {
            // Host addresses, port, URL and the backup flag are not carried over. ModemPortName
            // gets the enum member's name from ToString, or the number as text if no member
            // matches. A null setting throws NullReferenceException here.
            return new ObvoTro.DialupSettings
            {
                PrimaryDialNumber = setting.DialNumber1,
                SecondaryDialNumber = setting.DialNumber2,
                ModemInitString = setting.ModemInitString,
                ModemPortName = setting.ModemPortnum.ToString()
            };
        }
    }
}
