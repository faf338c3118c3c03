using Retail.Device;

namespace Retail.Object
{
    public partial class LoginDevice
    {
        /// <summary>The till's receipt printer; null while none is open.</summary>
        public IThermalPrinter DeviceThermalPrinter { get; set; }

        /// <summary>
        /// The printer command that prints a logo kept in the printer's memory, as comma-separated
        /// character codes with "i" where the logo's number goes (FS p i 0).
        /// </summary>
        public string LogoCommandString()
        {
            return "28,112,i,0";
        }
    }
}
