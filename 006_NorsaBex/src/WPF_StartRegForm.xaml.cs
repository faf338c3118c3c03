/*
 * Shows how many license days are left, both as a number and as a ring. Depending on the OpenType
 * passed in, it rewrites its text and shows or hides the try, activate and extend buttons. The
 * activate and try handlers both open a WPF_REGFORM dialog and keep its result, and the window
 * closes itself once that result reports a passing post back, so callers read the outcome through
 * GetResult after it closes. The try path first looks up the device on a worker task and prefills
 * the form from any earlier record. Meanwhile a background thread animates the progress bar,
 * started by Loading and stopped by StopLoading through the shared isLoading flag. The extend path
 * turns the returned start and expiry dates into a day count for ActiviationHelper.Extend.
 */
using POPsAuthService.Models;
using NorsaBex.Helper;
using Retail.Object;
using RegistrationHelpers;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using GeneralCertify.Helpers;
using Newtonsoft.Json;

namespace NorsaBex
{
    /// <summary>
    /// Interaction logic for WPF_StartRegForm.xaml
    /// </summary>
    public partial class WPF_STARTREGFORM : Window
    {
        /// <summary>
        /// Replaced by the constructor's argument, so the New default only holds before
        /// construction finishes.
        /// </summary>
        public OpenType openType = OpenType.New;
        /// <summary>
        /// Stays null until a registration dialog has returned, so GetResult gives null when the
        /// user only closes the window or extends.
        /// </summary>
        WPF_REGFORM.Result result;
        public enum OpenType
        {
            New,
            Demo,
            Released,
            NotifyForExtend,
            ExpiredDemo,
            ExpiredFull
        };

        /// <summary>
        /// Passed unchanged to every WPF_REGFORM this window creates.
        /// </summary>
        MachineTypeEnum posType;
        /// <summary>
        /// The day counter is drawn and the close button relabelled Continue for any positive count
        /// before the switch runs, so for New the label is set back to Close whatever the count.
        /// For New and Demo the "{}" placeholder in the XAML body text is replaced by the count, so
        /// 12 turns "{} days" into "12 days". The other cases replace the whole body.
        /// </summary>
        public WPF_STARTREGFORM( OpenType type , int remanningDays , bool IsPOPsRunning, MachineTypeEnum posType)
        {
            InitializeComponent();
            this.posType = posType;

            openType = type;
            DrawRemDays(remanningDays);

            if (remanningDays > 0)
            {
                this.btnClose.Content = "Continue";
            }

            switch (type)
            {
                case OpenType.New:
                    this.lblBody.Text = this.lblBody.Text.Replace("{}", remanningDays.ToString());                 
                    this.btnClose.Content = "Close";               
                    break;

                case OpenType.Demo:
                    this.lblBody.Text = this.lblBody.Text.Replace("{}", remanningDays.ToString());
                    this.btnTry.Visibility = Visibility.Hidden;

                    // In demo mode the activate button stays visible only when the caller reports
                    // the service as running.
                    if (!IsPOPsRunning)
                    {
                        this.btnActivate.Visibility = Visibility.Hidden;
                    }
                    break;

                case OpenType.NotifyForExtend:
                    this.lblMain.Content         = "Days Remaining On Purchased License";
                    this.lblHeader.Text          = "Your license will expire soon";
                    this.lblBody.Text            = "You have " + remanningDays.ToString() + " more days to use POPs Retail. To use after this period, you must extend your POPs Retail license. What would you like to do?";
                    this.btnExtend.Visibility    = Visibility.Visible;
                    this.btnTry.Visibility       = Visibility.Hidden;
                    // In this state extend becomes available and the activate button is restyled
                    // with a fixed background colour and black text.
                    this.btnActivate.Background  = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDCDCDC"));
                    this.btnActivate.Foreground  = new SolidColorBrush(Colors.Black);
                    break;

                case OpenType.ExpiredFull:
                    this.lblMain.Content = "No Days Remaining";
                    this.lblHeader.Text = "Your license has been expired";
                    this.lblBody.Text = "This program has expired, please click on Contact button bellow to get instruction about extending your license. What would you like to do?";
                    this.btnExtend.Visibility = Visibility.Visible;
                    this.btnTry.Visibility = Visibility.Hidden;
                    this.btnActivate.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFDCDCDC"));
                    this.btnActivate.Foreground = new SolidColorBrush(Colors.Black);
                    break;

                case OpenType.ExpiredDemo:
                    this.lblMain.Content = "No Days Remaining";
                    this.lblHeader.Text = "Your license has been expired";
                    this.lblBody.Text = "This program has been expired, please click on contact button bellow to obtain a new license. What would you like to do?";
                    this.btnTry.Visibility = Visibility.Hidden;
                    break;

                case OpenType.Released:                    
                    this.lblMain.Content = "No Activation";
                    this.lblHeader.Text = "Your license has been released";
                    this.lblBody.Text = "This program has been released, please click on contact button bellow to get help. What would you like to do?";
                    this.btnTry.Visibility = Visibility.Hidden;
                    break;
                // Any other value keeps the texts and button states defined in XAML.
                default:
                    break;
            }

        }

        /// <summary>
        /// ShowDialog blocks until the registration form closes, and its result is then kept for
        /// GetResult. Any exception shows a generic error box and leaves this window open.
        /// </summary>
        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Company company = ActiviationHelper.GetCompanyInfo();

                WPF_REGFORM regform = new WPF_REGFORM(company, posType);

                regform.ShowDialog();
                result = regform.GetResult();

                if (result != null && result.POPsPostBack.Pass)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Retail.Object.UMessageBox.Shows("Error Activating POPs Retail", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// The device lookup runs through Task.Run so the UI thread stays free to process the
        /// progress bar updates. Because the handler is async void, an exception rethrown from its
        /// catch block is raised on the UI dispatcher rather than returned to a caller.
        /// </summary>
        private async void btnTry_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Loading();
                Company company = ActiviationHelper.GetCompanyInfo();
                WPF_REGFORM regform = new WPF_REGFORM(company, posType);
                // The product key boxes are locked and the check button hidden, because in this
                // path the key comes only from the lookup.
                regform.LockPrimaryKeyTextboxes();
                regform.btnCheck.Visibility = Visibility.Collapsed;

                // All four agent fields start as "Demo" and are overwritten only when the lookup
                // finds an earlier record.
                company.AgentEmail = company.AgentPhone = company.AgentName = company.AgentReseller = "Demo";
                // The key type comes from the POS type ActiviationHelper reports, not from the
                // posType field.
                POPsPostBack postBack = await Task.Run(() =>
                {
                    return REST_Helper.GetDeviceNumberInfo(new POPsData()
                    {
                        DeviceNumber = HardwareSerial.GenerateHardwareSerial(),
                        popsKeyType = ActiviationHelper.ConvertPOSTypeToLicenseFor(ActiviationHelper.GetPOSType())
                    });
                });

                // There are three outcomes. A pass deserializes Data, copies it into the company
                // and prefills the key, then locks every field with OpenFields(false). FailedCode
                // 1000 opens all fields except the agent ones, which keep "Demo". Anything else
                // throws, and the catch below handles it.
                if (postBack.Pass)
                {
                    POPsData data = JsonConvert.DeserializeObject<POPsData>(postBack.Data);
                    regform.SetTextBoxProductKey(data.ProductKey);
                    company.BusinessName = data.BusinessName;
                    company.BusinessPhone = data.BusinessPhone; 
                    company.Street = data.Street;
                    company.City = data.City;
                    company.State = data.State;
                    company.ZipCode = data.Zip;
                    company.Country = data.Country;
                    company.ContactPhone = data.ContactPhone;
                    company.ContactEmail = data.Email;
                    company.AgentReseller = data.AgentReseller;
                    company.AgentName = data.AgentName;
                    company.AgentEmail = data.AgentEmail;
                    company.AgentPhone = data.AgentPhone;
                    
                    company.Customer.TaxID = data.TaxID;
                    company.Customer.Type = data.BusinessType;
                    company.Customer.Name = data.OwnerName;
                    company.Customer.FirstName = data.OwnerFirstName;
                    company.Customer.MiddleName = data.OwnerMiddleName;
                    company.Customer.LastName = data.OwnerLastName;
                    regform.TextBoxesStatus(new OpenFields(false));
                }
                else if (postBack.FailedCode == 1000) // Device Does not have previous records (can open all to be written)
                {
                    regform.TextBoxesStatus(new OpenFields(true));
                    regform.txt_agentName.IsEnabled = regform.txt_agentPhone.IsEnabled = regform.txt_agentEmail.IsEnabled = regform.txt_agentReseller.IsEnabled = false;
                }
                else
                {
                    throw new Exception("internal error");
                }
                // The animation is stopped before the modal dialog opens, since ShowDialog blocks
                // this handler until the form closes.
                StopLoading();
                // IsDemo is set before ShowDialog so the form sees it while it is open.
                regform.IsDemo = true;
                regform.ShowDialog();
                StopLoading();

                result = regform.GetResult();

                if (result != null && result.POPsPostBack.Pass)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                StopLoading();
                throw new JalvaNiaException(ex.Message);
            }
        }

        /// <summary>
        /// Shared by the UI thread and the animation thread: Loading sets it true and StopLoading
        /// sets it false.
        /// </summary>
        bool isLoading = true;
        /// <summary>
        /// Disables try and activate, then starts a thread that sweeps p1 from 0 to 99 in steps 100
        /// ms apart, roughly ten seconds per sweep, repeating until isLoading turns false. Each
        /// value goes through Dispatcher.Invoke because p1 belongs to the UI thread. IsBackground
        /// keeps the thread from holding the process open.
        /// </summary>
        private void Loading()
        {
            isLoading = true;
            this.btnTry.IsEnabled = this.btnActivate.IsEnabled = false;
            Thread t = new Thread(() =>
            {
                while (isLoading)
                {
                    for (int i = 0; i < 100; i++)
                    {
                        // Checking inside the sweep lets a stop take effect within one step
                        // instead of after a full sweep.
                        if (isLoading == false)
                            break;

                        this.Dispatcher.Invoke(() =>
                        {
                            p1.Value = i;
                        });
                        Thread.Sleep(100);
                    }
                }
            });

            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Re-enables both buttons and resets the bar. The thread ends on its next check of the
        /// flag.
        /// </summary>
        private void StopLoading()
        {
            this.btnTry.IsEnabled = this.btnActivate.IsEnabled = true;
            p1.Value = 0;
            isLoading = false;
        }

        /// <summary>
        /// The extend dialog is prefilled with the stored product key. On a pass, the span between
        /// start and expiry is cast to whole days: an expiry 365.5 days after the start gives 365.
        /// That count goes to Extend and the window closes. Otherwise, non-blank notes from the
        /// post back are shown.
        /// </summary>
        private void btnExtend_Click(object sender, RoutedEventArgs e)
        {
            WPF_EXTEND wpf_extend = new WPF_EXTEND();
            wpf_extend.textBox.Text = ActiviationHelper.GetInfo().Product_Key;
            wpf_extend.ShowDialog();
            var res = wpf_extend.GetResult();

            if (res != null && res.POPsPostBack.Pass)
            {
                try
                {
                    DateTime newStartTime = Util.StringToDateTime(res.POPsPostBack.StartDate);
                    int count = (int)(Util.StringToDateTime(res.POPsPostBack.ExpDate) - newStartTime).TotalDays;

                    ActiviationHelper.Extend(count, res.POPsPostBack.LicenseType, false);
                    this.Close();
                }
                catch (Exception ex)
                {
                    new JalvaNiaException(ex.Message, ex);
                }
            }
            else if(!string.IsNullOrWhiteSpace(res?.POPsPostBack?.Notes))
                System.Windows.MessageBox.Show(res?.POPsPostBack?.Notes);
        }

        #region Circle Draw
        /// <summary>
        /// The ring shows the fraction of a 30-day span: 15 days gives 15 / 30 * 359.9 = 179.95
        /// degrees. Above 30 the end angle equals the start angle, so no arc is drawn. At 10 days
        /// or fewer, both the ring and the number turn red.
        /// </summary>
        private void DrawRemDays(int remDays)
        {
            this.lblDays.Content = remDays.ToString();

            if (remDays > 30)
            {
                arc.EndAngle = arc.StartAngle;
            }
            else
            {
                arc.EndAngle = (double)remDays / 30 * 359.9;

                if (remDays <= 10)
                {
                    arc.Stroke = new SolidColorBrush(Colors.Red);
                    this.lblDays.Foreground = new SolidColorBrush(Colors.Red);
                }
            }
        }

        #endregion

        /// <summary>
        /// Meant to be read after the window has closed, once any registration dialog has stored
        /// its result.
        /// </summary>
        public WPF_REGFORM.Result GetResult() => this.result;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The contacts window is opened with Show rather than ShowDialog, so this window stays
        /// usable alongside it.
        /// </summary>
        private void textBlock1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            WPF_CONTACTS wPF_CONTACTS = new WPF_CONTACTS();
            wPF_CONTACTS.Show();
        }
    }
}
