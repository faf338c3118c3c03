/*
 * Keeps the app's license state as encrypted values written through RegistryHelper under
 * PosTypeFolder (DATA to DATA8 and DATABETA), reads them back into a RegInfo, and picks the
 * registration dialog to show at start-up. Init or InitEx must run first: they set the machine
 * type and load the cached company record that GetBusiData, UpdateStoreInfo and WriteRegisteryInfo
 * use. TryCert_MiddleEast calls VerfiyLicense, which checks the certify key and the stored device
 * serial and starts a one-time background server check. It then uses IsHaveProductDaysAndDoExpire
 * to count the days left, and Register stores whatever the dialog returns. Release, Extend,
 * ActiveAPI and BetaLogin change the stored state, some of them after a server call.
 */
using System;
using System.Collections.Generic;
using Retail.DataLayer;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Registration.Helper;
using Retail.Object;
using Retail.BusinessLayer;
using Retail.Object.ValueObject;
using System.Threading.Tasks;
using POPsAuthService.Models;
using static POPsAuthService.Models.POPsGenerateKeyData;
using System.Security.Cryptography.X509Certificates;
using GlobaleCertify;
using RegistrationHelpers;
using GeneralCertify;
using GeneralCertify.Helpers;
using RegistrationHelpers.Models;
using Newtonsoft.Json;

namespace NorsaBex.Helper
{
    public class ActiviationHelper
    {
        /// <summary>
        /// Created but not started. VerfiyLicense starts it only while its status is still Created,
        /// so CheckLicenseIfDisable runs at most once per process, on the thread pool.
        /// </summary>
        private static Task checkLicenseDisableTask = new Task(() => CheckLicenseIfDisable());

        static readonly string certify_path = System.IO.Path.Combine(Application.StartupPath, "Pos_Certify.ini");

        public const string IP = "license-server.example";
        /// <summary>
        /// Null until something assigns it. The getter then falls back to REGFOLDER_Default, so
        /// every registry read and write uses that folder by default.
        /// </summary>
        private static string posTypeFolder = null;
        public static string PosTypeFolder
        {
            get
            {
                return posTypeFolder ?? REGFOLDER_Default;
            }
            set
            {
                posTypeFolder = value;
            }
        }
        public const string REGFOLDER_Default = "CEPOPRet20";
        /// <summary>
        /// Number of days passed to the dialog when no key exists yet.
        /// </summary>
        public const int DEMO_PERIOD = 30;//in days
        /// <summary>
        /// An active Free key whose remaining days are at or below this value (for example 20 &lt;=
        /// 30) gets the NotifyForExtend dialog.
        /// </summary>
        public const int NONTIFY_PERIOD = 30;//in days

        /// <summary>
        /// Set by SetPOSType or SetPOSTypeInt. It decides the back-office database check in
        /// ShowRegDialog and whether UpdateStoreInfo saves anything.
        /// </summary>
        private static MachineTypeEnum? currentPosType = null;
        public static MachineTypeEnum? CurrentPosType
        {
            get
            {
                return currentPosType;
            }
            set
            {
                currentPosType = value;
            }
        }

        /// <summary>
        /// Loaded by InitEx. GetBusiData, UpdateStoreInfo and WriteRegisteryInfo dereference
        /// company, so calling them before InitEx throws, and most callers catch that and return
        /// null or false.
        /// </summary>
        static BLCompany blCompany = null;
        static Company company = null;

        /// <summary>
        /// Resets the folder to the default, stores the machine type, then loads the company
        /// record. The record stays cached for the rest of the process.
        /// </summary>
        public static void InitEx(int posType)
        {
            SetPOSTypeInt(posType);
            blCompany = new BLCompany();
            company = (Company)blCompany.GetData();
        }

        /// <summary>
        /// this method should be called first before any other method on the start of the app 
        /// </summary>
        public static void Init(MachineTypeEnum posType)
        {
            InitEx((int)posType);
        }
        /// <summary>
        /// this method should be called first before any other method on the start of the app 
        /// </summary>
        public static void Init()
        {
            // This overload only works if the machine type was already set, for example by
            // SetPOSType. InitEx then sets it again from the same value.
            if (!GetPOSType().HasValue)
            {
                throw new Exception("PosType not set");
            }
            InitEx((int)GetPOSType().Value);
        }

        public static void TryCert_MiddleEast(bool IsPOPsRunning = false)
        {
            // VerfiyLicense returns null when nothing is registered, the key fails validation, or
            // an exception occurs. All of these lead to the New dialog below.
            var status = VerfiyLicense();
            var licenseType = GetInfo()?.LicenseType;

            if (status == KeyStatus.NotRegister || status == null)//no key yet
            {
                ShowRegDialog(WPF_STARTREGFORM.OpenType.New, ActiviationHelper.DEMO_PERIOD, IsPOPsRunning);
            }
            else if (status == KeyStatus.Demo)//active in demo period
            {
                // IsHaveProductDaysAndDoExpire writes ExpiredDemo to DATA3 when the period has run
                // out, so the next start reaches the ExpiredDemo branch directly.
                int remainingDays = 0;
                if (IsHaveProductDaysAndDoExpire(out remainingDays))
                {
                    ShowRegDialog(WPF_STARTREGFORM.OpenType.Demo, remainingDays, IsPOPsRunning);
                }
                else
                {
                    ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredDemo, 0, IsPOPsRunning);
                }
            }
            else if (status == KeyStatus.Released)//user registered but want to disable his key
            {
                ShowRegDialog(WPF_STARTREGFORM.OpenType.Released, 0, IsPOPsRunning);
            }
            else if (status == KeyStatus.ExpiredDemo)//user not register and demo expired
            {
                ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredDemo, 0, IsPOPsRunning);
            }
            else if (status == KeyStatus.ExpiredFull)//user expired full
            {
                ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredFull, 0, IsPOPsRunning);

            }
            else if (status == KeyStatus.Active)//user have key
            {
                int remainingDays = 0;
                // An Active key with no license type, or with a type not listed in the switch,
                // shows no dialog, and the app carries on.
                if (licenseType != null)
                {
                    switch (licenseType)
                    {
                        case LicenseTypeEnum.Free:
                            // Free keys show a dialog while still valid only near the end. With a
                            // period of 365 and 340 days used, 25 days remain, which is at or
                            // below 30, so NotifyForExtend is shown with 25.
                            if (IsHaveProductDaysAndDoExpire(out remainingDays))//key and in perid
                            {
                                if (remainingDays <= ActiviationHelper.NONTIFY_PERIOD)//notify if period remains less than NONTIFY_PERIOD
                                {
                                    ShowRegDialog(WPF_STARTREGFORM.OpenType.NotifyForExtend, remainingDays, IsPOPsRunning);
                                }
                            }
                            else//else expired 
                            {
                                ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredFull, 0, IsPOPsRunning);
                            }
                            break;
                        case LicenseTypeEnum.Purchase:
                            // A Purchase key shows nothing while days remain and shows only the
                            // ExpiredFull dialog once they run out.
                            if (!IsHaveProductDaysAndDoExpire(out remainingDays))//expired 
                            {
                                ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredFull, 0, IsPOPsRunning);
                            }
                            break;
                        case LicenseTypeEnum.Beta:
                            // Beta keys are stored with Active status but are shown the Demo
                            // dialog with their remaining days.
                            if (IsHaveProductDaysAndDoExpire(out remainingDays))
                            {
                                ShowRegDialog(WPF_STARTREGFORM.OpenType.Demo, remainingDays, IsPOPsRunning);
                            }
                            else
                            {
                                ShowRegDialog(WPF_STARTREGFORM.OpenType.ExpiredFull, 0, IsPOPsRunning);
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Shows the modal registration dialog and, if it returns a result, hands it to Register.
        /// The dialog blocks until closed.
        /// </summary>
        private static void ShowRegDialog(WPF_STARTREGFORM.OpenType openType, int days, bool IsPOPsRunning)
        {
            // Every dialog except Demo needs the back-office database on a BackOffice machine. If
            // BOState is false, this throws before the dialog appears.
            if (openType != WPF_STARTREGFORM.OpenType.Demo)
            {
                if (CurrentPosType == MachineTypeEnum.BackOffice)
                {
                    if (!Retail.DataLayer.VarDataLayer.BOState)
                    {
                        throw new JalvaNiaException("Connection to Back office Database Failed, Incorrect Server Address or SQL Server Service is not running");
                    }

                }
            }
            WPF_STARTREGFORM f = new WPF_STARTREGFORM(openType, days, IsPOPsRunning, CurrentPosType.GetValueOrDefault());
            f.ShowDialog();
            WPF_REGFORM.Result result = f.GetResult();

            // A null result means the dialog produced no registration, and the stored state is
            // left unchanged.
            if (result != null)
            {
                ActiviationHelper.Register(result.POPsPostBack, result.KeyStatus, result.POPsData, result.KeyType);
            }
        }

        /// <summary>
        /// Stores a server-approved registration. Nothing is written when result.Pass is false.
        /// </summary>
        static void Register(POPsPostBack result, KeyStatus status, POPsData pdata, LicenseTypeEnum licenseType)
        {
            try
            {
                if (result.Pass)
                {
                    // Store info is saved first. It only reaches the database on POS machines, as
                    // UpdateStoreInfo decides.
                    UpdateStoreInfo(pdata);
                    // When the server sends a start date, the period counts from that date.
                    // Otherwise the 3-argument overload counts from now, using the period carried
                    // by the product key.
                    if (!string.IsNullOrEmpty(result.StartDate))
                    {
                        DateTime openDate = RegistrationHelpers.Util.StringToDateTime(result.StartDate);

                        DateTime endDate = RegistrationHelpers.Util.StringToDateTime(result.ExpDate);

                        int days = 0;
                        // With an expiry date 365 days after the start date, days is 365. Without
                        // an expiry date, the period comes from the product key instead.
                        if (!string.IsNullOrEmpty(result.ExpDate))
                        {
                            days = (endDate - openDate).Days;
                        }
                        else
                        {
                            days = KeysGenerator.GetExpPeriod(pdata.ProductKey);
                        }

                        WriteRegisteryInfo(pdata, status, openDate, days, licenseType);
                    }
                    else
                    {
                        WriteRegisteryInfo(pdata, status, licenseType);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Renews the license for a new period counted from today. The stored key, phone, name and
        /// certify key are read back from GetInfo and rewritten with the new period.
        /// </summary>
        public static void Extend(int period, POPsAuthService.Models.POPsGenerateKeyData.LicenseTypeEnum ltype, bool fromUpdater = false)
        {
            try
            {

                // GetInfo is called four times here. If it returns null, the
                // NullReferenceException propagates to the caller.
                WriteCirticalData(ActiviationHelper.GetInfo().Product_Key,
                ActiviationHelper.GetInfo().BusinessPhone,
               ActiviationHelper.GetInfo().BusinessName,
               ActiviationHelper.GetInfo().Certify_Key,
                              period.ToString());
                // Both the open date (DATA1) and the last-use date (DATA2) are reset to now. A
                // period of 30 therefore gives 30 days from this call.
                GeneralCertify.Helpers.RegistryHelper.Write
                    (PosTypeFolder, "DATA1",
                    RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.Util.DateTimeToString(DateTime.Now)));
                GeneralCertify.Helpers.RegistryHelper.Write
                   (PosTypeFolder, "DATA2",
                   RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.Util.DateTimeToString(DateTime.Now)));


                // Beta extensions go back to Demo status, and every other license type to Active.
                if (ltype == LicenseTypeEnum.Beta)
                {
                    WriteType(KeyStatus.Demo);
                }
                else
                {
                    WriteType(KeyStatus.Active);
                }
            }
            catch (Exception)
            {

                throw;
            }


        }


        /// <summary>
        /// this release machine from server so another user can use this key 
        /// </summary>
        /// <param name="releaseServer"></param> 
        /// 
        public static Tuple<bool, int?> Release(bool releaseServer, string releaseReason)
        {
            // Local part of a release: marks DATA3 as Released and removes any generic API
            // activation in DATA8. After this, VerfiyLicense returns Released until the key is
            // written again.
            void ReleaseMachine()
            {
                //change status
                WriteType(KeyStatus.Released);
                DeActiveAPI();
            }

            var regInfo = ActiviationHelper.GetInfo();
            // With releaseServer, the local state changes only after the server confirms the
            // detach. The tuple carries the server's pass flag and failure code. Without it, the
            // release is local only and always reports success with no code.
            if (releaseServer)
            {
                string prodKey = regInfo.Product_Key;
                // The device serial sent to the server is generated fresh from the hardware, not
                // read from DATA7.
                string hardwareNo = HardwareSerial.GenerateHardwareSerial();

                var postdata = new POPsAuthService.Models.POPsData { ProductKey = prodKey, DeviceNumber = hardwareNo, ReleaseReason = releaseReason };

                var result = new POPsAuthService.Models.POPsPostBack();

                result = REST_Helper.DetachLicense(postdata);

                if (result.Pass)
                {
                    ReleaseMachine();
                }

                return new Tuple<bool, int?>(result.Pass, result.FailedCode);

            }
            else
            {
                ReleaseMachine();
                return new Tuple<bool, int?>(true, null);
            }
        }

        public static bool CheckDeviceNumberEquality(string deviceNumber)
        {
            // Compares with ordinal rules and ignores case, so serials that differ only in letter
            // case count as equal.
            return HardwareSerial.GenerateHardwareSerial().Equals(deviceNumber, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Activates the generic API for this device. The certify code is built with empty name and
        /// phone and the GenericAPI license kind, which is the same input ValidateGenericAPI later
        /// checks against.
        /// </summary>
        public static void ActiveAPI(string productKey, string expDate)
        {
            var hardwareNo = HardwareSerial.GenerateHardwareSerial();
            var certifyCode = CertifyKeyHelper.ToCertifyKey("", "", hardwareNo, productKey, LicenseForEnum.GenericAPI, false);

            WriteGenericAPICertify(productKey, certifyCode, expDate);
        }

        public static void DeActiveAPI()
        {
            // The delete is skipped when DATA8 is absent.
            if (RegistryHelper.Read(PosTypeFolder, "data8") != null)
            {
                GeneralCertify.Helpers.RegistryHelper.Delete(PosTypeFolder, "DATA8");
            }
        }

        /// <summary>
        /// The server call runs on the thread pool so the UI thread is not blocked. A status code
        /// of 0 is the only success.
        /// </summary>
        public static async Task<bool> BetaLogin(int currentVersion, string username, string passowrd, string testerName, string phone, string email)
        {
            try
            {
                var result = await Task.Run(() => REST_Helper.BetaLogin(new BetaLoginRequest()
                {
                    CurrentVersion = currentVersion,
                    AppType = ConvertPOSTypeToLicenseFor(CurrentPosType),
                    Username = username,
                    Password = passowrd,
                    TesterName = testerName,
                    PhoneNumber = phone,
                    Email = email
                }));

                // On success, the beta credentials and the server's remaining days and log record
                // ID go to DATABETA. The username is reused as the business name in the store
                // info.
                if (result.StatusCode == 0)
                {
                    WriteBetaInfo(username, passowrd, testerName, phone, email, result.RemainningDays, result.IsUseTheLastVersion, result.LogRecordID);

                    UpdateStoreInfo(new POPsData() { BusinessName = username, BusinessPhone = phone, Email = email });
                    return true;
                }
                else
                {
                    // Every non-zero code shows a message box and returns false. 9999 shows the
                    // code itself, and codes not listed show the server's StatusMessage.
                    switch (result.StatusCode)
                    {
                        case 1000:
                            MessageBox.Show("", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 1001:
                            MessageBox.Show("", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 1002:
                            MessageBox.Show("", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        case 1003:
                            MessageBox.Show("", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 1004:
                            MessageBox.Show("Your phone number has been blocked, Please write a real phone", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 1005:
                            MessageBox.Show("The same tester name already logged in right now", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 1006:
                            MessageBox.Show("Your email address has been blocked, Please write a real email", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        case 9999:
                            MessageBox.Show("Error Status code: " + result.StatusCode, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        default:
                            MessageBox.Show(result.StatusMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Registration without a server start date: the period counts from now, with its length
        /// taken from the product key.
        /// </summary>
        static void WriteRegisteryInfo(POPsData pdata, KeyStatus status, LicenseTypeEnum KeyType)
        {
            WriteRegisteryInfo(pdata, status, DateTime.Now, KeysGenerator.GetExpPeriod(pdata.ProductKey), KeyType);
        }
        /// <summary>
        /// Writes the full registration record. Phone and name are stored in lower case, and
        /// ToLower throws if either is null. The value slots must match what GetInfo reads back.
        /// </summary>
        private static void WriteRegisteryInfo(POPsData pdata, KeyStatus status, DateTime startDate, int period, LicenseTypeEnum KeyType)
        {

            string prodkey = pdata.ProductKey;
            string ownerphone = pdata.BusinessPhone.ToLower();
            string ownerName = pdata.BusinessName.ToLower();
            string certify_Key = pdata.CertifyCode;

            //write company info to the company table
            company.Customer.TaxID = pdata.TaxID;
            company.Customer.Type = pdata.BusinessType;
            company.Customer.Name = pdata.OwnerName;
            company.Customer.FirstName = pdata.OwnerFirstName;
            company.Customer.MiddleName = pdata.OwnerMiddleName;
            company.Customer.LastName = pdata.OwnerLastName;

            WriteCirticalData(prodkey,
                              ownerphone,
                              ownerName,
                              certify_Key,
                              period.ToString());
            // DATA1 holds the open date that the expiry count starts from. DATA2 holds the
            // last-use date that IsHaveProductDaysAndDoExpire checks against the clock.
            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA1",
                RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.Util.DateTimeToString(startDate)));
            GeneralCertify.Helpers.RegistryHelper.Write
               (PosTypeFolder, "DATA2",
               RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.Util.DateTimeToString(DateTime.Now)));
            GeneralCertify.Helpers.RegistryHelper.Write
               (PosTypeFolder, "DATA3",
               RegistrationHelpers.EncryptDecrypt.Encrypt(((int)status).ToString()));

            // Address and agent fields are joined with '[' markers. GetInfo splits on '[', trims
            // each part, and maps only the first eleven parts, Street through AgentEmail.
            GeneralCertify.Helpers.RegistryHelper.Write
             (PosTypeFolder, "DATA4",
             RegistrationHelpers.EncryptDecrypt.Encrypt(pdata.Street + " [ "
             + pdata.City + " [ "
             + pdata.State + " [ "
             + pdata.Zip + " [ "
             + pdata.Country + " [ "
             + pdata.ContactPhone + " [ "
             + pdata.Email + " [ "
             + pdata.AgentReseller + " [ "
             + pdata.AgentName + " [ "
             + pdata.AgentPhone + " [ "
             + pdata.AgentEmail + " [ "
             + pdata.TaxID + "[ "
             + pdata.BusinessType + "[ "
             + pdata.OwnerName + "[ "
             + pdata.OwnerFirstName + "[ "
             + pdata.OwnerMiddleName + "[ "
             + pdata.OwnerLastName
             ));
            // popsKeyType must have a value, or .Value throws. GetInfo reads this slot back as the
            // LicenseFor value.
            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA5",//TYPE
                RegistrationHelpers.EncryptDecrypt.Encrypt(((int)pdata.popsKeyType.Value).ToString()));

            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA6",//License Type
                RegistrationHelpers.EncryptDecrypt.Encrypt(((int)KeyType).ToString()));

            // Binds the record to this machine. VerfiyLicense rejects the license when the
            // decrypted value differs from the current hardware serial.
            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA7",//DeviceNo
                RegistrationHelpers.EncryptDecrypt.Encrypt(HardwareSerial.GenerateHardwareSerial()));
        }

        private static void WriteCirticalData(string pKey, string phone, string name, string cKey, string period)
        {
            // Field order must match the indices in GetInfo: 0 key, 1 phone, 2 name, 3 certify
            // key, 4 period. A '[' inside any field would shift every later index.
            string keysString = pKey + "[" + phone + "[" + name + "[" + cKey + "[" + period.ToString();

            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA",
                RegistrationHelpers.EncryptDecrypt.Encrypt(keysString));
        }

        /// <summary>
        /// Changes only the status slot, leaving the rest of the record as it is.
        /// </summary>
        private static void WriteType(KeyStatus type)
        {

            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA3",
                RegistrationHelpers.EncryptDecrypt.Encrypt(((int)type).ToString()));

        }
        private static void WriteGenericAPICertify(string apiProductKey, string certifyCode, string expDate)
        {
            // The '|' separator and field order must match the split in ValidateGenericAPI: key,
            // certify code, expiry date.
            GeneralCertify.Helpers.RegistryHelper.Write(PosTypeFolder, "DATA8",
            RegistrationHelpers.EncryptDecrypt.Encrypt(apiProductKey + "|" + certifyCode + "|" + expDate));
        }
        public static void WriteLicenseType(LicenseTypeEnum type)
        {

            GeneralCertify.Helpers.RegistryHelper.Write
                (PosTypeFolder, "DATA6",
                RegistrationHelpers.EncryptDecrypt.Encrypt(((int)type).ToString()));

        }
        public static void WriteBetaInfo(string username, string password, string testerName,
            string testerPhone, string testerEmail, int remainningDays, bool isUseTheLastVersion, int logonID)
        {
            // The beta details are serialized as JSON from an anonymous object, using the variable
            // names as property names, then encrypted.
            GeneralCertify.Helpers.RegistryHelper.Write
                  (PosTypeFolder, "DATABETA",
            RegistrationHelpers.EncryptDecrypt.Encrypt(JsonConvert.SerializeObject(new
            {
                username,
                password,
                testerName,
                testerPhone,
                testerEmail,
                remainningDays,
                isUseTheLastVersion,
                logonID
            })));

        }

        /// <summary>
        /// Returns the stored status when the license checks out, Released for a released key, and
        /// null otherwise. Any exception, including a null GetInfo result, also gives null.
        /// </summary>
        public static KeyStatus? VerfiyLicense()
        {
            try
            {
                // A released key is reported before any key or hardware check, so it skips the
                // mismatch message below.
                if (GetInfo().Type == KeyStatus.Released)
                    return KeyStatus.Released;
                //check license for of pos 
                if (GetInfo().LicenseFor != ConvertPOSTypeToLicenseFor(GetPOSType()))
                    return null;

                bool ret = ActiviationHelper.IsRegistered();


                //check hardware number
                string hardImprint = RegistryHelper.Read(PosTypeFolder, "DATA7");
                // A missing DATA7 counts as a mismatch, just like a serial that differs from the
                // current hardware.
                if (!string.IsNullOrEmpty(hardImprint))
                {
                    if (string.Compare(RegistrationHelpers.EncryptDecrypt.Decrypt(hardImprint), HardwareSerial.GenerateHardwareSerial()) != 0)
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }

                if (!ret)
                {
                    MessageBox.Show(@"The Registration information changed\n
                            1-Maybe the service returned an incorrect information\n
                            2-Maybe the device number or business name\phone changed",
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return null;
                }


                // The background disable check starts only here, and only after the local checks
                // pass.
                if (checkLicenseDisableTask.Status == TaskStatus.Created)
                    checkLicenseDisableTask.Start();
                // GetBusiData may fill the company record from the registry as a side effect.
                return GetBusiData().Type;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the server whether this key is disabled. Exceptions are swallowed, and nothing
        /// happens when there is no registration or the ping fails.
        /// </summary>
        public static void CheckLicenseIfDisable()
        {
            try
            {
                var infoInWin = GetInfo();
                if (infoInWin != null)
                    if (IsInternetConnected())
                    {
                        POPsPostBack result = REST_Helper.IsKeyDisabled(new POPsData()
                        {
                            ProductKey = infoInWin.Product_Key,
                            BusinessName = infoInWin.BusinessName,
                            BusinessPhone = infoInWin.BusinessPhone,
                            CurrentVersion = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion,
                            DeviceNumber = HardwareSerial.GenerateHardwareSerial()
                        });

                        // A passing result means the key is disabled. It is released locally only,
                        // without contacting the server.
                        if (result.Pass)
                        {
                            //release this key to allow others to use it
                            Release(false, "");
                        }
                        // The server's license type and device number are stored whether or not
                        // the key is disabled.
                        ActiviationHelper.WriteLicenseType(result.LicenseType);
                        if (!string.IsNullOrEmpty(result.DeviceNumber))
                        //save device number from the server to bypass the auto re generation by software
                        {
                            // The device number from the server replaces DATA7, so later
                            // VerfiyLicense calls compare against it rather than the locally
                            // written serial.
                            GeneralCertify.Helpers.RegistryHelper.Write(PosTypeFolder, "DATA7",
                                RegistrationHelpers.EncryptDecrypt.Encrypt(result.DeviceNumber));

                        }

                        if (result.Pass)
                        {
                            Retail.Object.UMessageBox.Shows("Copyright violation detected, please contact your software provider for more details",
                                "Copyright Violation", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // Ends the whole process with the current exit code, right after the
                            // violation message is closed.
                            Environment.Exit(System.Environment.ExitCode);
                        }
                    }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the registry record and, when the cached company has neither a phone nor a name,
        /// first copies the registry's business and address details into it.
        /// </summary>
        private static RegInfo GetBusiData()
        {

            var infoInWin = GetInfo();

            if (infoInWin == null)
                return null;

            string phone = company.BusinessPhone;

            string name = company.BusinessName;

            if (string.IsNullOrEmpty(phone) && string.IsNullOrEmpty(name))
            {
                name = infoInWin.BusinessName;
                phone = infoInWin.BusinessPhone;
                UpdateStoreInfo(new POPsData
                {
                    BusinessName = infoInWin.BusinessName,
                    BusinessPhone = infoInWin.BusinessPhone,

                    Street = infoInWin.Street,
                    City = infoInWin.City,
                    AgentEmail = infoInWin.AgentEmail,
                    AgentPhone = infoInWin.AgentPhone,
                    AgentName = infoInWin.AgentName,
                    AgentReseller = infoInWin.Agent,
                    ContactPhone = infoInWin.ContactPhone,
                    Country = infoInWin.Country,
                    Email = infoInWin.Email,
                    State = infoInWin.State,
                    Zip = infoInWin.Zipcode,
                    LicenseType = infoInWin.LicenseType
                });
            }

            return infoInWin;
        }
        /// <summary>
        /// Returns true with the days left when the period has not run out. On expiry it writes
        /// ExpiredDemo or ExpiredFull and returns false. It also moves the last-use stamp forward
        /// on each call that gets that far.
        /// </summary>
        public static bool IsHaveProductDaysAndDoExpire(out int remainDays, RegInfo regInfo = null)
        {
            //get date from registeration
            //check if expired
            try
            {

                // An unregistered or invalid key returns false with 0 days and does not touch
                // DATA2.
                if (!ActiviationHelper.IsRegistered(regInfo))
                {
                    remainDays = 0;
                    return false;
                }

                RegInfo reInfo;

                // When GetInfo passes its own record in, GetBusiData is not called, which keeps
                // GetInfo from calling back into itself.
                if (regInfo != null)
                    reInfo = regInfo;
                else
                    reInfo = GetBusiData();

                int prodDays = reInfo.Period;
                string opendate = GeneralCertify.Helpers.RegistryHelper.Read(PosTypeFolder, "DATA1");
                string lastDate = GeneralCertify.Helpers.RegistryHelper.Read(PosTypeFolder, "DATA2");


                DateTime dtServerOpen = RegistrationHelpers.Util.StringToDateTime(RegistrationHelpers.EncryptDecrypt.Decrypt(opendate));

                DateTime dtLastDate = RegistrationHelpers.Util.StringToDateTime(
                    RegistrationHelpers.EncryptDecrypt.Decrypt(lastDate));

                // A last-use date later than today means the clock was moved back. Start-up is
                // refused until the date is corrected.
                if (dtLastDate.Date > DateTime.Now.Date)
                {
                    remainDays = 0;
                    throw new JalvaNiaException("The system can not be started due to date difference\nPlease correct your date\n\nLast use was in : " + dtLastDate.ToShortDateString());
                }
                // DATA2 is rewritten on every successful pass, so a later rollback of the clock is
                // caught.
                dtLastDate = DateTime.Now;
                //write change at any time in Date2
                GeneralCertify.Helpers.RegistryHelper.Write
                    (PosTypeFolder, "DATA2",
                    RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.Util.DateTimeToString(dtLastDate)));


                // Days are counted from the open date in DATA1. With a period of 365 and an open
                // date 100 days ago, diff is 100, so 265 days remain and the method returns true.
                // On day 365 it returns 0 days, and on day 366 it reports expiry.
                int diff = (dtLastDate - dtServerOpen).Days;

                if (diff <= prodDays)
                {
                    remainDays = prodDays - diff;
                    return true;
                }

                remainDays = 0;

                // Expiry moves a demo to ExpiredDemo and any other status to ExpiredFull.
                // TryCert_MiddleEast shows the matching dialog on the next start.
                if (reInfo.Type == KeyStatus.Demo)
                {
                    WriteType(KeyStatus.ExpiredDemo);
                }
                else
                {
                    WriteType(KeyStatus.ExpiredFull);
                }
                return false;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                remainDays = -1;
                return false;
            }
        }

        /// <summary>
        /// Valid only when the stored certify key matches the stored name, phone, product key and
        /// license kind together with the current hardware serial. Any exception gives false.
        /// </summary>
        public static bool IsRegistered(RegInfo regInfo = null)
        {
            try
            {
                string hardimprint = HardwareSerial.GenerateHardwareSerial();

                RegInfo reInfo;

                if (regInfo != null)
                    reInfo = regInfo;
                else
                    reInfo = GetBusiData();

                if (reInfo == null)
                    return false;
                return CertifyKeyHelper.IsCertifyKeyValid(reInfo.Certify_Key, reInfo.BusinessName, reInfo.BusinessPhone, hardimprint, reInfo.Product_Key, reInfo.LicenseFor);
            }
            catch
            {
                return false;
            }
        }

        public static bool IsFullOrDemoOrBeta()
        {
            // True for a demo status, an active key that is not Beta, or a record whose IsBeta is
            // set.
            return IsDemo() || IsActiveNotDemoNotBeta() || IsBeta();
        }
        public static bool IsFullOrDemo()
        {
            return IsDemo() || IsActiveNotDemoNotBeta();
        }
        public static bool IsDemo()
        {
            var info = GetInfo();
            // The && binds tighter than ||, so a Beta license type gives true even when info is
            // null-safe accessed and the status is not Demo.
            return info != null && (info.Type == KeyStatus.Demo) || (info?.LicenseType == LicenseTypeEnum.Beta);

        }
        public static bool IsActiveNotDemoNotBeta()
        {
            var info = GetInfo();
            // Active status is required, and Beta licenses are excluded even though they are
            // stored as Active.
            return info != null && (info.Type == KeyStatus.Active) && (info?.LicenseType != LicenseTypeEnum.Beta);

        }
        public static bool IsFree()
        {
            var info = GetInfo();
            return info != null && (info.Type == KeyStatus.Active) && info?.LicenseType == LicenseTypeEnum.Free;

        }
        public static bool IsPurchase()
        {
            var info = GetInfo();
            return info != null && (info.Type == KeyStatus.Active) && info?.LicenseType == LicenseTypeEnum.Purchase;

        }
        public static bool IsBeta()
        {
            var info = GetInfo();
            // Relies on RegInfo's own IsBeta. A missing record gives false.
            return info?.IsBeta ?? false;
        }
        /// <summary>
        /// Builds a RegInfo from the encrypted slots, or returns null if any required slot is
        /// missing or fails to decrypt or parse. For a demo key it also runs the expiry check,
        /// which can write to DATA2 and DATA3.
        /// </summary>
        public static RegInfo GetInfo()
        {
            try
            {
                string[] keys = RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data")).Split('[');
                string Type = RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data3"));
                // The installation date field is filled from DATA2, which holds the last-use stamp
                // rewritten by each expiry check.
                string installdate = RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data2"));

                string addionalInfo = "";
                if (RegistryHelper.Read(PosTypeFolder, "data4") != null)
                {
                    addionalInfo = RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data4"));
                }

                // Missing DATA5 leaves LicenseFor as Other, and missing DATA6 leaves the license
                // type as Purchase.
                LicenseForEnum licenseFor = LicenseForEnum.Other;//default
                if (RegistryHelper.Read(PosTypeFolder, "data5") != null)
                {
                    licenseFor = (LicenseForEnum)int.Parse(RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data5")));//posType
                }
                LicenseTypeEnum licenseTypeEnum = LicenseTypeEnum.Purchase;//default
                if (RegistryHelper.Read(PosTypeFolder, "data6") != null)
                {
                    licenseTypeEnum = (LicenseTypeEnum)int.Parse(RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data6")));
                }


                bool isAPIActivated = false;

                // The API counts as activated only if DATA8 exists and passes ValidateGenericAPI,
                // which includes its expiry date.
                if (RegistryHelper.Read(PosTypeFolder, "data8") != null)
                {
                    isAPIActivated = ValidateGenericAPI();
                }


                string[] segments = addionalInfo.Split('[');
                var regInfo = new RegInfo()
                {
                    Product_Key = keys[0],
                    BusinessPhone = keys[1],
                    BusinessName = keys[2],
                    Certify_Key = keys[3],
                    Period = int.Parse(keys[4]),
                    Type = (KeyStatus)int.Parse(Type),
                    LicenseFor = licenseFor,
                    InstallionDate = installdate,

                    Street = GetValue(segments, 0),
                    City = GetValue(segments, 1),
                    State = GetValue(segments, 2),
                    Zipcode = GetValue(segments, 3),
                    Country = GetValue(segments, 4),
                    ContactPhone = GetValue(segments, 5),
                    Email = GetValue(segments, 6),
                    Agent = GetValue(segments, 7),
                    AgentName = GetValue(segments, 8),
                    AgentPhone = GetValue(segments, 9),
                    AgentEmail = GetValue(segments, 10),
                    LicenseType = licenseTypeEnum,
                    IsGenericAPIActivated = isAPIActivated,

                };

                // Demo expiry is now plus the remaining days. If the expiry check fails, it
                // returns -1 and the date falls one day before now.
                if (regInfo.Type == KeyStatus.Demo)
                {
                    int remainDays;
                    IsHaveProductDaysAndDoExpire(out remainDays, regInfo);
                    regInfo.DemoExpiry = DateTime.Now.AddDays(remainDays);
                }
                return regInfo;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// True only when DATA8 splits into at least three parts, its certify code is valid for
        /// this hardware with empty name and phone, and its expiry date is today or later. Any
        /// failure gives false.
        /// </summary>
        private static bool ValidateGenericAPI()
        {

            try
            {
                var hardimprint = HardwareSerial.GenerateHardwareSerial();

                var encryptedInfo = RegistrationHelpers.EncryptDecrypt.Decrypt(RegistryHelper.Read(PosTypeFolder, "data8"));

                var arr = encryptedInfo.Split('|');

                string apiProductKey = arr[0];
                string CertifyKey = arr[1];

                var expDate = RegistrationHelpers.Util.StringToDateTime(arr[2]);

                if (CertifyKeyHelper.IsCertifyKeyValid(CertifyKey, "", "", hardimprint, apiProductKey, LicenseForEnum.GenericAPI))
                {
                    if (expDate.Date >= DateTime.Now.Date)
                        return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GetValue(string[] addionalSegments, int v)
        {
            // An index past the end gives null instead of throwing, so records written with fewer
            // '[' parts still load. For example, a value with 5 parts gives null for index 7.
            return addionalSegments.Length > v ? addionalSegments[v]?.Trim() : null;

        }
        public static Company GetCompanyInfo()
        {

            // Returns null until InitEx has loaded the company.
            return company;
        }

        /// <summary>
        /// Setting the type also resets the folder to the default, dropping any custom
        /// PosTypeFolder set earlier.
        /// </summary>
        public static void SetPOSType(POPsAuthService.Models.MachineTypeEnum posType)
        {
            PosTypeFolder = REGFOLDER_Default;


            CurrentPosType = posType;
        }

        public static void SetPOSTypeInt(int posType)
        {
            PosTypeFolder = REGFOLDER_Default;
            CurrentPosType = (MachineTypeEnum)posType;
        }

        public static MachineTypeEnum? GetPOSType()
        {
            return CurrentPosType;
        }

        /// <summary>
        /// Only POS machines copy the data into the company record and save it. On any other
        /// machine type this does nothing.
        /// </summary>
        static void UpdateStoreInfo(POPsData pdata)
        {

            if (CurrentPosType == POPsAuthService.Models.MachineTypeEnum.POS)
            {
                company.BusinessName = pdata.BusinessName;
                company.BusinessPhone = pdata.BusinessPhone;
                company.Street = pdata.Street;
                company.City = pdata.City;
                company.State = pdata.State;
                company.ZipCode = pdata.Zip;
                company.Country = pdata.Country;
                company.ContactPhone = pdata.ContactPhone;
                company.ContactEmail = pdata.Email;
                company.AgentReseller = pdata.AgentReseller;
                company.AgentName = pdata.AgentName;
                company.AgentPhone = pdata.AgentPhone;
                company.AgentEmail = pdata.AgentEmail;
                //write company info to the company table
                company.Customer.TaxID = pdata.TaxID;
                company.Customer.Type = pdata.BusinessType;
                company.Customer.Name = pdata.OwnerName;
                company.Customer.FirstName = pdata.OwnerFirstName;
                company.Customer.MiddleName = pdata.OwnerMiddleName;
                company.Customer.LastName = pdata.OwnerLastName;

                blCompany.SaveData(company);
            }
        }

        /// <summary>
        /// Pings the host of the service URL unless a server is given, waiting up to 15000 ms by
        /// default. Any ping exception counts as offline.
        /// </summary>
        public static bool IsInternetConnected(string server = null, int pingTimeout = 15000)
        {
            try
            {
                Ping ping = new Ping();
                PingReply reply = ping.Send(server ?? new Uri(RegistrationHelpers.Util.SERVICE_URL).Host, pingTimeout);
                if (reply.Status == IPStatus.Success)
                    return true;

                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Returns Other whatever machine type is passed in.
        /// </summary>
        public static POPsGenerateKeyData.LicenseForEnum ConvertPOSTypeToLicenseFor(MachineTypeEnum? posType)
        {
            return LicenseForEnum.Other;
        }

        /// <summary>
        /// Returns the stored product key (the first '[' field of DATA) re-encrypted on its own, or
        /// null if DATA is missing or can't be decrypted.
        /// </summary>
        public static string GetEncKey()
        {
            try
            {
                return RegistrationHelpers.EncryptDecrypt.Encrypt(RegistrationHelpers.EncryptDecrypt.Decrypt
                    (RegistryHelper.Read(PosTypeFolder, "data")).Split('[')[0]);
            }
            catch
            {
                return null;
            }

        }
    }
}
