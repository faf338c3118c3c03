/*
 * Holds the modem and phone settings that a DialupTransactionAPI is built from, as plain get/set
 * properties with no checks of their own.
 */
namespace ObvoTro
{
    public class DialupSettings
    {
        private string primaryDialNumber;
        /// <summary>
        /// This and ModemPortName must be non-empty, or the DialupTransactionAPI constructor
        /// throws. The secondary number and the init string may be left null.
        /// </summary>
        public string PrimaryDialNumber
        {
            get { return primaryDialNumber; }
            set { primaryDialNumber = value; }
        }

        private string secondaryDialNumber;
        public string SecondaryDialNumber
        {
            get { return secondaryDialNumber; }
            set { secondaryDialNumber = value; }
        }

        private string modemInitString;
        public string ModemInitString
        {
            get { return modemInitString; }
            set { modemInitString = value; }
        }

        private string modemPortName;
        public string ModemPortName
        {
            get { return modemPortName; }
            set { modemPortName = value; }
        }
    }
}
