/*
 * Runs a registration window that collects a product key, business and agent details bound to a
 * `Company` object, and this machine's hardware identity, then sends them to a remote registration
 * service and keeps the outcome for the caller. The constructor makes `company` the `DataContext`
 * and fills the country list, and `window_Loaded` puts the hardware serial into `txt_dv`.
 * `btnCheck_click` can then check the key, prefill `company` from the server and unlock fields
 * through `TextBoxesStatus`. `btnRegister_Click` validates the form, builds a `POPsData`, calls
 * `Register` or `RegisterDemo` and stores a `Result`, which the caller reads with `GetResult` once
 * the window closes. `ToggleProgress` brackets every awaited step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Diagnostics;
using Retail.Object;
using System.Reflection;

namespace NorsaBex
{
    public partial class WPF_REGFORM : Window
    {
        /// <summary>
        /// Holds one registration attempt: the server reply, the key status chosen locally, the
        /// data that was sent and the license type the server reported. Its setters are private, so
        /// only the constructor assigns them.
        /// </summary>
        public class Result
        {
            public POPsAuthService.Models.POPsPostBack POPsPostBack { get; private set; }
            public POPsAuthService.Models.POPsData POPsData { get; private set; }
            public KeyStatus KeyStatus { get; private set; }
            public POPsAuthService.Models.POPsGenerateKeyData.LicenseTypeEnum KeyType { get; private set; }

            public Result(POPsAuthService.Models.POPsPostBack postBack, KeyStatus keyStatus, POPsAuthService.Models.POPsData pData, POPsAuthService.Models.POPsGenerateKeyData.LicenseTypeEnum keyType)
            {
                this.POPsPostBack = postBack;
                this.POPsData = pData;
                this.KeyType = keyType;
                this.KeyStatus = keyStatus;
            }
        }

        /// <summary>
        /// The caller sets this before showing the window. When true, validation skips the six key
        /// boxes and the agent email, and `RegisterDemo` is called so that the server issues the
        /// key.
        /// </summary>
        public bool IsDemo = false;
        /// <summary>
        /// Stays null until a registration call returns, whether it passed or failed; it is exposed
        /// through `GetResult`.
        /// </summary>
        private Result result;
        private POPsAuthService.Models.MachineTypeEnum posType;
        /// <summary>
        /// Shared with the XAML bindings through `DataContext`: `btnCheck_click` writes server data
        /// into it and `btnRegister_Click` reads the user's edits back from it.
        /// </summary>
        Retail.Object.Company company;
        public WPF_REGFORM(Retail.Object.Company company, POPsAuthService.Models.MachineTypeEnum posType)
        {
            InitializeComponent();

            this.company = company;
            DataContext = company;

            this.posType = posType;

            MouseDown += window_MouseDown;

            // The paste handler is attached only to the first key box; `OnPaste` spreads a pasted
            // key across all six.
            DataObject.AddPastingHandler(txtProduct1, OnPaste);


            // The list is kept as a `List<string>` so that `SetCountryText` can cast `ItemsSource`
            // back and append to it.
            cmb_countries.ItemsSource = Strings.countries.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();

        }
        void window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window with the left button from any area that does not
            // handle the click itself.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        /// <summary>
        /// Registration works in this order: validate every field, read the hardware on a worker
        /// thread, build the payload from `company`, call the service, then either close on a pass
        /// or stay open on a failure so the user can retry.
        /// </summary>
        private async void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            ToggleProgress(true);

            try
            {
                // Six empty boxes still produce "-----", so in practice the per-box required
                // checks below are what catch a missing key, not the whitespace test.
                string productKey = GetTextBoxProductKey()?.ToUpper();

                bool UseOnlineRegistration = true;
                // This local hides the `result` field; the field is reached only as `this.result`
                // further down.
                POPsAuthService.Models.POPsPostBack result = new POPsAuthService.Models.POPsPostBack();

                // Every validator runs, not just the first one that fails, so all bad fields are
                // outlined in red and cleared at the same time.
                List<bool> mandotary_fields = new List<bool>();

                if (!IsDemo)
                {
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct1));
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct2));
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct3));
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct4));
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct5));
                    mandotary_fields.Add(VaildateRequiredTextbox(txtProduct6));
                    mandotary_fields.Add(VaildateEmailTextbox(txt_agentEmail));
                }

                mandotary_fields.Add(VaildateRequiredTextbox(txt_dv));
                mandotary_fields.Add(VaildateRequiredTextbox(txt_bp));
                mandotary_fields.Add(VaildateRequiredTextbox(txtBusinessName));
                mandotary_fields.Add(VaildateEmailTextbox(txt_email));
                mandotary_fields.Add(VaildateRequiredTextbox(txt_contactPhone));
                mandotary_fields.Add(VaildateRequiredTextbox(txt_agentReseller));
                mandotary_fields.Add(VaildateRequiredTextbox(txt_agentName));
                mandotary_fields.Add(VaildateRequiredTextbox(txt_agentPhone));
                mandotary_fields.Add(VaildateComboTextbox(cmb_countries));


                // For example, a blank `txt_bp` adds a false to the list, message 998 is shown and
                // the method returns; `finally` still hides the progress state.
                if (mandotary_fields.Contains(false) || string.IsNullOrWhiteSpace(productKey))
                {
                    MessageHandling(998);

                    return;
                }

                // Reading the hardware can be slow, so it runs on the thread pool to keep the UI
                // responsive.
                var deviceInfo = await Task.Run(() => GeneralCertify.Helpers.HardwareSerial.GetDeviceInfo());

                var dInfo = new POPsAuthService.Models.DeviceInfo();
                dInfo.DeviceNumber = deviceInfo.DeviceNumber;
                dInfo.CpuID = deviceInfo.CpuID;
                dInfo.MotherBoardID = deviceInfo.BaseID;
                dInfo.BiosID = deviceInfo.BiosID;
                dInfo.MacAddress = deviceInfo.MacID;
                dInfo.HardiskID = deviceInfo.HardiskID;
                dInfo.Active = true;

                // Identity fields are trimmed and lowercased before sending. A null property on
                // `company` or `Customer` makes `Trim` throw, and the catch then reports code 999.
                var pData = new POPsAuthService.Models.POPsData()
                {
                    ProductKey = productKey,
                    DeviceNumber = deviceInfo.DeviceNumber,
                    BusinessPhone = company.BusinessPhone.Trim().ToLower(),
                    BusinessName = company.BusinessName.Trim().ToLower(),
                    OwnerName = company.Customer.Name.Trim().ToLower(),
                    OwnerFirstName = company.Customer.FirstName.Trim().ToLower(),
                    OwnerMiddleName = company.Customer.MiddleName.Trim().ToLower(),
                    OwnerLastName = company.Customer.LastName.Trim().ToLower(),
                    TaxID = company.Customer.TaxID.Trim().ToLower(),
                    BusinessType = company.Customer.Type.Trim().ToLower(),
                    Street = company.Street.Trim(),
                    City = company.City.Trim(),
                    State = company.State.Trim(),
                    Zip = company.ZipCode.Trim(),
                    Country = company.Country,
                    ContactPhone = company.ContactPhone.Trim(),
                    Email = company.ContactEmail.Trim(),
                    AgentReseller = company.AgentReseller.Trim(),
                    AgentName = company.AgentName.Trim(),
                    AgentPhone = company.AgentPhone.Trim(),
                    AgentEmail = company.AgentEmail.Trim(),
                    CertifyCode = txt_certifycode.Text.Trim(),
                    CurrentVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion,
                    popsKeyType = NorsaBex.Helper.ActiviationHelper.ConvertPOSTypeToLicenseFor(NorsaBex.Helper.ActiviationHelper.GetPOSType()),
                    deviceInfo = dInfo,
                    machineType = posType

                };
                // In the demo branch the server creates the key, and it is copied back into
                // `pData`. Both branches replace `CertifyCode` with the certify key returned by
                // the server.
                if (UseOnlineRegistration)
                {
                    if (IsDemo)
                    {
                        result = await Task.Run(() => NorsaBex.Helper.REST_Helper.RegisterDemo(pData));
                        pData.ProductKey = result.Product_Key;
                    }
                    else
                    {
                        result = await Task.Run(() => NorsaBex.Helper.REST_Helper.Register(pData));
                    }
                    pData.CertifyCode = result.Cerify_Key;
                }


                // Restores the original casing of business phone and name after the call so the
                // stored `Result` holds display values; the other lowercased fields stay
                // lowercase.
                pData.BusinessPhone = company.BusinessPhone.Trim();
                pData.BusinessName = company.BusinessName.Trim();

                // A pass shows the server's notes when there are any, or a default text otherwise.
                // The status is `IncompleteRegistration` for a demo and `Active` otherwise, and
                // then the window closes.
                if (result.Pass)
                {
                    UMessageBox.Shows(!string.IsNullOrEmpty(result.Notes) ? result.Notes : "The registration has been successfully done", "Registration Succedded", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    this.result = new Result(result, IsDemo ? KeyStatus.IncompleteRegistration : KeyStatus.Active, pData, result.LicenseType);
                    this.Close();
                }
                else
                {
                    // If `FailedCode` is null, `.Value` throws before any message appears and the
                    // catch shows code 999 instead. On failure the result is still recorded, but
                    // the window stays open.
                    MessageHandling(result.FailedCode.Value, result.Notes);

                    this.result = new Result(result, IsDemo ? KeyStatus.IncompleteRegistration : KeyStatus.Active, pData, result.LicenseType);
                }
            }
            catch
            {
                // Any exception, from the network, the hardware read or a null value, is reported
                // as a connection failure.
                MessageHandling(999);
            }
            finally
            {
                ToggleProgress(false);
            }

        }
        /// <summary>
        /// Reads the `cmb_countries` field directly, so both a typed entry and a selected entry
        /// pass; unlike the other validators, it does not colour a border.
        /// </summary>
        bool VaildateComboTextbox(object mb_countries)
        {
            return !string.IsNullOrEmpty(cmb_countries.Text.Trim());
        }
        bool VaildateEmailTextbox(TextBox txtEmail)
        {
            Regex r = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");

            Match m = r.Match(txtEmail.Text);
            if (!m.Success)
            {
                txtEmail.BorderBrush = new SolidColorBrush(Colors.Red);
                // A rejected email is cleared so the user has to type it again.
                txtEmail.Text = "";
                return false;
            }
            else
            {
                txtEmail.BorderBrush = Resources["ButtonNormalBorder"] as SolidColorBrush;
                return true;
            }
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the certify-code area and opens the registration page in the default browser. The
        /// code typed into `txt_certifycode` goes into the request, but the online call then
        /// replaces `pData.CertifyCode` with the server's value.
        /// </summary>
        private void btnOffline_Click(object sender, RoutedEventArgs e)
        {
            brdr_certify.Visibility = System.Windows.Visibility.Visible;
            Process.Start("http://registration.example/Forms/Register.aspx");
        }
        /// <summary>
        /// Rejects text that is empty, whitespace only or contains '[' (for example "[Name]"). A
        /// rejected box gets a red border and is cleared, and a valid one gets the
        /// `ButtonNormalBorder` resource brush back.
        /// </summary>
        private bool VaildateRequiredTextbox(TextBox txtbox)
        {
            if (txtbox.Text.Trim() == "" || txtbox.Text.Contains("["))
            {
                txtbox.BorderBrush = new SolidColorBrush(Colors.Red);
                txtbox.Text = string.Empty;

                return false;
            }
            else
            {
                txtbox.BorderBrush = Resources["ButtonNormalBorder"] as SolidColorBrush;

            }
            return true;
        }
        private void txt_TextInput(object sender, TextCompositionEventArgs e)
        {
        }

        static bool IsValid(string str)
        {
            return true;
        }

        private void TextBox_Changed(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Static, so other windows can call it as well. Notes, when given, replace the code's
        /// text; a code with no case and no notes shows an empty error box.
        /// </summary>
        public static void MessageHandling(int code, string Notes = null)
        {
            string message = "";

            if (Notes != null)
            {
                message = Notes;
            }
            else
            {
                switch (code)
                {
                    case 997:
                        message = "Error: Can't Register Values that contains '[' ";
                        break;
                    case 996:
                        message = "Error: Registration Failed, Check your information's ";
                        break;
                    case 998:
                        message = "Please fill all required data ";
                        break;
                    case 999:
                        message = "Error: Registration Failed, Check your internet connection ";
                        break;

                    case 1002:
                        message = "Error: Product key does not exist!";
                        break;

                    case 1001:
                        message = "Error: Product key is already in use!";
                        break;
                    case 1003:
                        message = "Error: Device number is already in use! \n\nPlease Update your key from online portal";
                        break;
                    case 1004:
                        message = "Error: Incorrect business name or business phone";
                        break;
                    case 1005:
                        message = "Error: Product Key type is mismatch with POS type";
                        break;
                    case 1006:
                        message = "Error: The Current version is newer than the last used version, Install the compatible version with your backup then update";
                        break;
                    case 1008:
                        message = "Error: Can't release any more, max release count reached";
                        break;
                }
            }
            UMessageBox.Shows(message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);


        }
        /// <summary>
        /// Splits on '-' and fills the boxes in order. A key with fewer than six parts, for example
        /// "AAAAA-BBBBB", fills the first two boxes and then throws `IndexOutOfRangeException`,
        /// which is swallowed. A null key is swallowed the same way.
        /// </summary>
        public void SetTextBoxProductKey(string productKey)
        {
            try
            {

                string[] splitted_text = productKey.Split('-');
                txtProduct1.Text = splitted_text[0];
                txtProduct2.Text = splitted_text[1];
                txtProduct3.Text = splitted_text[2];
                txtProduct4.Text = splitted_text[3];
                txtProduct5.Text = splitted_text[4];
                txtProduct6.Text = splitted_text[5];

            }
            catch { }
        }
        /// <summary>
        /// Joins the six boxes with dashes, which is the same format `SetTextBoxProductKey` splits.
        /// </summary>
        public string GetTextBoxProductKey()
        {
            try
            {
                return txtProduct1.Text + "-" + txtProduct2.Text + "-" + txtProduct3.Text + "-" + txtProduct4.Text + "-" + txtProduct5.Text + "-" + txtProduct6.Text;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Used when the key is already decided, so that only the other fields can be edited.
        /// </summary>
        public void LockPrimaryKeyTextboxes()
        {
            
           txtProduct1.IsEnabled=  txtProduct2.IsEnabled = txtProduct3.IsEnabled = txtProduct4.IsEnabled = txtProduct5.IsEnabled = txtProduct6.IsEnabled = false;
        }
        /// <summary>
        /// Clears all six boxes, strips dashes from the pasted text and appends it one character at
        /// a time, moving on whenever a box reaches the current box's `MaxLength`. With a
        /// `MaxLength` of 5, "AAAAA-BBBBB-…" puts five characters in each box and stops once the
        /// sixth box is full, so extra characters are dropped.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            txtProduct1.Text = txtProduct2.Text = txtProduct3.Text = txtProduct4.Text = txtProduct5.Text = txtProduct6.Text = "";


            // If the clipboard holds no text, the boxes stay cleared.
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
                return;

            string text = e.SourceDataObject.GetData(DataFormats.UnicodeText) as string;

            text = text.Replace("-", "");
            TextBox current = txtProduct1;


            for (int i = 0; i < text.Length; i++)
            {
                current.Text += text[i];

                if (txtProduct1.Text.Length == current.MaxLength)
                {
                    current = txtProduct2;
                }
                if (txtProduct2.Text.Length == current.MaxLength)
                {
                    current = txtProduct3;
                }
                if (txtProduct3.Text.Length == current.MaxLength)
                {
                    current = txtProduct4;
                }
                if (txtProduct4.Text.Length == current.MaxLength)
                {
                    current = txtProduct5;
                }
                if (txtProduct5.Text.Length == current.MaxLength)
                {
                    current = txtProduct6;
                }
                if (txtProduct6.Text.Length == current.MaxLength)
                {
                    break;
                }

            }


        }

        /// <summary>
        /// Returns null if no registration call has returned yet.
        /// </summary>
        public Result GetResult()
        {
            return result;
        }

        /// <summary>
        /// Asks the server whether the key can be registered. A `Result` of 0 allows it: the stored
        /// customer data, if any, is copied into `company`, and `openFields` decides which fields
        /// can be edited. Codes 1002 and 1001 show their messages, any other failure unlocks every
        /// field, and exceptions are ignored silently.
        /// </summary>
        private async void btnCheck_click(object sender, RoutedEventArgs e)
        {
            ToggleProgress(true);

            try
            {
                string productKey = GetTextBoxProductKey();
                var released = await Task.Run(() => NorsaBex.Helper.REST_Helper.CheckBeforeRegister(productKey));

                if (released.Result == 0)
                {
                    var cData = await Task.Run(() => NorsaBex.Helper.REST_Helper.GetInfoByKey(productKey));

                    if (!string.IsNullOrEmpty(cData.ProductKey))
                    {
                        company.BusinessPhone = cData.BusinessPhone;
                        company.BusinessName = cData.BusinessName;
                        company.Customer.Name = cData.OwnerName;
                        company.Customer.FirstName = cData.OwnerFirstName;
                        company.Customer.MiddleName = cData.OwnerMiddleName;
                        company.Customer.LastName = cData.OwnerLastName;
                        company.Customer.TaxID = cData.TaxID;
                        company.Customer.Type = cData.BusinessType;
                        company.Street = cData.Street;
                        company.City = cData.City;
                        company.State = cData.State;
                        company.ZipCode = cData.Zip;
                        company.Country = cData.Country;
                        company.ContactPhone = cData.ContactPhone;
                        company.ContactEmail = cData.Email;
                        company.AgentReseller = cData.AgentReseller;
                        company.AgentName = cData.AgentName;
                        company.AgentPhone = cData.AgentPhone;
                        company.AgentEmail = cData.AgentEmail;

                        TextBoxesStatus(released.openFields);
                    }
                    else
                    {
                        TextBoxesStatus(released.openFields);
                    }
                }
                else
                {
                    if (released.FailedCode == 1002)
                    {
                        ToggleProgress(false);
                        MessageHandling(1002);
                    }
                    else if (released.FailedCode == 1001)
                    {

                        ToggleProgress(false);
                        MessageHandling(1001);
                    }
                    else
                    {
                        TextBoxesStatus(new POPsAuthService.Models.OpenFields(true));
                    }
                }
            }
            catch
            {

            }
            finally
            {
                ToggleProgress(false);
            }
        }

        /// <summary>
        /// Each control under `grid1` that has a `Tag` names a public field of `OpenFields`. On the
        /// server that field's bool enables or disables the control, and elsewhere the control is
        /// disabled; controls whose `Tag` matches no field are left as they are. Business name and
        /// phone stay locked unless this is the server and a Master machine.
        /// </summary>
        public void TextBoxesStatus(POPsAuthService.Models.OpenFields openFields)
        {
            foreach (Control txt in NorsaBex.Helper.GenericMethods.FindVisualChildren<Control>(grid1).Where(m => m.Tag != null))
            {
                if (openFields.GetType().GetField(txt.Tag.ToString()) != null)
                {

                    if (Retail.DataLayer.VarDataLayer.IsServer)
                    {
                        txt.IsEnabled = (bool)openFields.GetType().GetField(txt.Tag.ToString()).GetValue(openFields);
                    }
                    else
                    {
                        txt.IsEnabled = false;
                    }
                }

            }

            if (!Retail.DataLayer.VarDataLayer.IsServer || posType != POPsAuthService.Models.MachineTypeEnum.Master)
            {               
                txtBusinessName.IsEnabled = this.txt_bp.IsEnabled = false;
            }

        }

        /// <summary>
        /// An unknown country is appended to the list before it is selected, so `IndexOf` always
        /// finds it.
        /// </summary>
        public void SetCountryText(string txt)
        {
            List<string> list = cmb_countries.ItemsSource as List<string>;

            if (!list.Contains(txt))
            {
                list.Add(txt);
            }

            cmb_countries.SelectedIndex = list.IndexOf(txt);
        }

        /// <summary>
        /// Applies the same business name and phone lock as `TextBoxesStatus`, then fills `txt_dv`
        /// with the hardware serial, which registration checks as a required field.
        /// </summary>
        private async void window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!Retail.DataLayer.VarDataLayer.IsServer || posType != POPsAuthService.Models.MachineTypeEnum.Master)
            {               
                txtBusinessName.IsEnabled = txt_bp.IsEnabled = false;
            }

            ToggleProgress(true);

            string deviceSerial = await Task.Run(() => GeneralCertify.Helpers.HardwareSerial.GenerateHardwareSerial());

            txt_dv.Text = deviceSerial;

            ToggleProgress(false);
        }

        /// <summary>
        /// Moves focus to the next box once a box holds five characters; the sixth box has no next
        /// box.
        /// </summary>
        private void txtProduct1_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtbox = sender as TextBox;


            if (txtbox == txtProduct1 && txtbox.Text.Length == 5)
                txtProduct2.Focus();
            if (txtbox == txtProduct2 && txtbox.Text.Length == 5)
                txtProduct3.Focus();
            if (txtbox == txtProduct3 && txtbox.Text.Length == 5)
                txtProduct4.Focus();
            if (txtbox == txtProduct4 && txtbox.Text.Length == 5)
                txtProduct5.Focus();
            if (txtbox == txtProduct5 && txtbox.Text.Length == 5)
                txtProduct6.Focus();
        }

        /// <summary>
        /// Moves `grid2` through two visual states in a row: "FadeIn" then "Loading" to show
        /// progress, and "Normal" then "FadeOut" to hide it.
        /// </summary>
        private void ToggleProgress(bool show)
        {
            string FadeInOrNormal = show ? "FadeIn" : "Normal";
            string LoadingOrFadeOut = show ? "Loading" : "FadeOut";

            VisualStateManager.GoToElementState(grid2, FadeInOrNormal, true);
            VisualStateManager.GoToElementState(grid2, LoadingOrFadeOut, true);
        }
    }
}
