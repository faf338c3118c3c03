using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace POPs_UpdateMiddleEast
{
    /// <summary>
    /// The updater's window: checks the update server for a newer version, lists what it brings,
    /// and installs it through Logic. Started with -A, it installs a found update by itself.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A chosen version range and parts to update, in place of the installed version and the
        /// server's last one; none is chosen in this window.
        /// </summary>
        public class CustomVersionUpdate
        {
            public int From { get; set; }
            public int To { get; set; }
            public bool App { get; set; }
            public bool AppFiles { get; set; }
            public bool DBSchema { get; set; }
            public bool DBData { get; set; }
        }

        public static CustomVersionUpdate customVersionUpdateByNewForm;
        public static int? customVersionOld;
        public static bool isRunning;

        readonly Logic logic = new Logic();

        public MainWindow()
        {
            InitializeComponent();

            logic.Error += (error, data) => Dispatcher.Invoke(() => OnError(error, data));
            logic.Success += (success, data) => Dispatcher.Invoke(() => OnSuccess(success, data));
            logic.ProgressChanged += (v1, v2) => Dispatcher.Invoke(() => { p1.Value = v1; p2.Value = v2; });
            logic.StatusChanged += (status) => Dispatcher.Invoke(() => lblStatus.Text = status);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblVersion.Text = "Installed version: " + Logic.GetPOPsCurrnetVersionString();
            CheckForUpdate();
        }

        void CheckForUpdate()
        {
            btnCheck.IsEnabled = btnUpdate.IsEnabled = false;
            Task.Run(() => logic.CheckForUpdate_Process());
        }

        void OnSuccess(Logic.SuccessHandler success, object data)
        {
            switch (success)
            {
                case Logic.SuccessHandler.CheckForUpdateStart:
                    lblStatus.Text = "Checking for updates...";
                    break;
                case Logic.SuccessHandler.UpdateFound:
                    string[] found = (string[])data;
                    lblStatus.Text = "Version " + found[0] + " is available";
                    txtFeatures.Text = found[1];
                    btnCheck.IsEnabled = btnUpdate.IsEnabled = true;
                    if (App.AutoUpdate)
                        StartUpdate();
                    break;
                case Logic.SuccessHandler.UpgradeExpDate:
                    lblExpDate.Text = "Updates available until: " + data;
                    break;
                case Logic.SuccessHandler.UpdateInstalled:
                    lblStatus.Text = "The update has been installed";
                    btnCheck.IsEnabled = true;
                    break;
            }
        }

        void OnError(Logic.ErrorHandler error, object data)
        {
            btnCheck.IsEnabled = true;
            btnUpdate.IsEnabled = false;
            switch (error)
            {
                case Logic.ErrorHandler.UpdateNotFound:
                    lblStatus.Text = "POPs Retail is up to date";
                    break;
                case Logic.ErrorHandler.NotRegistered:
                case Logic.ErrorHandler.LicenseNotFound:
                    lblStatus.Text = "POPs Retail is not registered on this machine";
                    break;
                case Logic.ErrorHandler.LicenseCannotMakeUpdate:
                    lblStatus.Text = "Your license does not include this update";
                    new RenewSubscribe().ShowDialog();
                    break;
                default:
                    lblStatus.Text = "The update failed" + (data is Exception ex ? ": " + ex.Message : "");
                    break;
            }
        }

        void StartUpdate()
        {
            btnCheck.IsEnabled = btnUpdate.IsEnabled = false;
            isRunning = true;
            // Logic aborts its own thread on a download error, so the update gets a thread of its own;
            // a foreground one, so closing the window does not stop an update halfway.
            Thread updateThread = new Thread(logic.Update_Process);
            updateThread.Start();
        }

        private void btnCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckForUpdate();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            StartUpdate();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
