/*
 * Loads the back-office executable from the application's startup folder into memory once and
 * hands the same Assembly to every caller through the lazily created Instance. Report forms are
 * later created from it by type name.
 */
using System.Reflection;
using System.Windows.Forms;
using Retail.Util;

namespace AutoMailSenderApp
{
    public class BOAssembly
    {
        private static BOAssembly m_BOAssembly;

        public Assembly Assembly { get; }

        private BOAssembly()
        {
            try
            {
                // A read or load failure propagates out of the Instance getter; m_BOAssembly then
                // stays null, so the next access tries the load again.
                Assembly = Assembly.Load(System.IO.File.ReadAllBytes(Application.StartupPath + "\\" + "Retail.Main.BackOffice.exe"));
            }
            catch
            {
                throw;
            }
        }

        public static BOAssembly Instance
        {
            get
            {
                if (m_BOAssembly == null)
                {
                    m_BOAssembly = new BOAssembly();
                }
                return m_BOAssembly;
            }
        }
    }
}
