/*
 * Gathers the typed key, this machine's hardware serial, the running program's product version and
 * the licence kind of its POS type, and sends them to the licence service off the UI thread. On an
 * answer it stores a Result and closes, and GetResult then returns that Result.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using Retail.Object;
using NorsaBex.Helper;

namespace NorsaBex
{
    /// <summary>
    /// Asks the licence service to extend the product key in the text box for this device.
    /// </summary>
    public partial class WPF_EXTEND : Window
    {
        private WPF_REGFORM.Result result;

        public WPF_EXTEND()
        {
            InitializeComponent();
        }

        private async void btnExtend_Click(object sender, RoutedEventArgs e)
        {
            // Stays disabled while the request runs so a second click sends nothing more; the
            // finally block turns it back on whatever the outcome.
            btnExtend.IsEnabled = false;
            try
            {
                var pData = new POPsAuthService.Models.POPsData()
                {
                    ProductKey = textBox.Text.Trim(),
                    DeviceNumber = GeneralCertify.Helpers.HardwareSerial.GenerateHardwareSerial(),
                    CurrentVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion,
                    popsKeyType = ActiviationHelper.ConvertPOSTypeToLicenseFor(ActiviationHelper.GetPOSType())
                };

                // ExtendLicense blocks until the service answers, so it runs on a pool thread and
                // the window stays responsive.
                var postBack = await Task.Run(() => REST_Helper.ExtendLicense(pData));

                result = new WPF_REGFORM.Result(postBack, KeyStatus.Active, pData, postBack.LicenseType);
                Close();
            }
            catch
            {
                // Any failure, from building the request to reading the answer, shows message 999
                // and leaves the window open.
                WPF_REGFORM.MessageHandling(999);
            }
            finally
            {
                btnExtend.IsEnabled = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Null unless the service answered.
        /// </summary>
        public WPF_REGFORM.Result GetResult() => result;
    }
}
