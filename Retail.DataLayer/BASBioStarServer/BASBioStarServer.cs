using Retail.Object;
using Retail.Util;
using VelveTro.BioStar.API;

namespace Retail.DataLayer.BASBioStarServer
{
    /// <summary>Whether the sync of old sales and customers runs by itself (the service's daemon) or by hand.</summary>
    public enum E_DataSyncOption
    {
        Manual = 0,
        Automatic = 1,
    }

    /// <summary>
    /// The BioStar server settings kept as base codes: A0219 the server (Field1 address, Field2 login ID,
    /// Field3 password), A0220 the sales sync, A0221 the customers sync.
    /// </summary>
    public static class BioStarServerBAS
    {
        public const string ServerCode = "A0219";
        public const string SalesSyncCode = "A0220";
        public const string CustomersSyncCode = "A0221";

        public static BioStarServerSettings ReadServer(BASD basd)
        {
            return new BioStarServerSettings { BaseAddress = basd?.Field1, LoginID = basd?.Field2, Password = basd?.Field3 };
        }
    }

    /// <summary>A0220: Field1 active, Field2 E_DataSyncOption, Field3 create users not on the server, Field4 move a customer's expiry to the sales.</summary>
    public class SalesSyncOptions
    {
        public SalesSyncOptions(BASD basd)
        {
            IsActive = ConvertUtil.Instance.ToBoolean(basd?.Field1);
            DataSyncOptions = (E_DataSyncOption)ConvertUtil.Instance.ToInt32(basd?.Field2);
            CreateUserIfNotExist = ConvertUtil.Instance.ToBoolean(basd?.Field3);
            ChangeCustomersActiveDateBasedOnSales = ConvertUtil.Instance.ToBoolean(basd?.Field4);
        }

        public bool IsActive { get; set; }
        public E_DataSyncOption DataSyncOptions { get; set; }
        public bool CreateUserIfNotExist { get; set; }
        public bool ChangeCustomersActiveDateBasedOnSales { get; set; }
    }

    /// <summary>
    /// A0221: Field1 active, Field2 E_CustomerSyncOptions, Field3 tries before a log is given up, Field4 days a new
    /// user stays active, Field5/Field6 send name/phone, Field7/Field8 characters taken out of them, Field9 only
    /// customers with fingerprints.
    /// </summary>
    public class CustomersSyncOptions
    {
        public CustomersSyncOptions(BASD basd)
        {
            IsActive = ConvertUtil.Instance.ToBoolean(basd?.Field1);
            CustomerSyncOptions = (E_CustomerSyncOptions)ConvertUtil.Instance.ToInt32(basd?.Field2);
            MaxFaileCount = ConvertUtil.Instance.ToInt32(basd?.Field3);
            ActiveDates = ConvertUtil.Instance.ToInt32(basd?.Field4);
            ChkName = ConvertUtil.Instance.ToBoolean(basd?.Field5);
            ChkPhone = ConvertUtil.Instance.ToBoolean(basd?.Field6);
            ReplacingNameChars = basd?.Field7;
            ReplacingPhoneChars = basd?.Field8;
            UploadCustomersWithFingerPrintOnly = ConvertUtil.Instance.ToBoolean(basd?.Field9);
        }

        public bool IsActive { get; set; }
        public E_CustomerSyncOptions CustomerSyncOptions { get; set; }
        public int MaxFaileCount { get; set; }
        public int ActiveDates { get; set; }
        public bool ChkName { get; set; }
        public bool ChkPhone { get; set; }
        public string ReplacingNameChars { get; set; }
        public string ReplacingPhoneChars { get; set; }
        public bool UploadCustomersWithFingerPrintOnly { get; set; }
    }
}

namespace Retail.DataLayer
{
    /// <summary>Which customers the user sync may send to the BioStar server: new ones, known ones, or both.</summary>
    public enum E_CustomerSyncOptions
    {
        Insert = 0,
        Update = 1,
        InsertAndUpdate = 2,
    }
}
