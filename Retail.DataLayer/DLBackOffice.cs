using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>Keys of the till's free set-up keyboard (PB_FreeSetKey).</summary>
    public class DLFreeSetKey : DLBase<FreeSetKey>
    {
        public DLFreeSetKey()
        {
        }

        public DLFreeSetKey(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData(string searchtext)
        {
            return GetList("sp_PB_FreeSetKey_Get", "@SearchText", searchtext);
        }

        public void SaveData(FreeSetKey freeSetKey)
        {
            SaveEntities(freeSetKey, "FreeSetKey");
        }
    }

    /// <summary>The texts of the programs in each language (PB_LanguagePack).</summary>
    public class DLLanguagePack : DLBase<LanguagePack>
    {
        public object GetData()
        {
            return GetList("sp_PB_LanguagePack_Get");
        }

        /// <summary>A text, or a list of them, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "LanguagePack");
        }
    }

    /// <summary>Locker groups (PB_LockerH).</summary>
    public class DLLockerH : DLBase<LockerH>
    {
        public DLLockerH()
        {
        }

        public DLLockerH(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>The locker groups of a store holding the locker (% for any); the till sees only those in use.</summary>
        public object GetData(string storecode, string lockerH_Code, string lockerD_Code, bool isFromPOS)
        {
            return GetList("sp_PB_LockerH_Get", "@Store_CODE", storecode, "@LockerH_Code", lockerH_Code, "@LockerD_Code", lockerD_Code, "@IsFromPOS", isFromPOS);
        }

        public void SaveData(LockerH lockerH)
        {
            SaveEntities(lockerH, "LockerH");
        }
    }

    /// <summary>Lockers (PB_LockerD).</summary>
    public class DLLockerD : DLBase<LockerD>
    {
        public object GetData(string storecode, string lockerD_Code)
        {
            return GetList("sp_PB_LockerD_Get", "@Store_CODE", storecode, "@LockerD_Code", lockerD_Code);
        }

        /// <summary>A list of lockers, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "LockerD");
        }
    }

    /// <summary>Notices to the tills (PB_NOTICE).</summary>
    public class DLNotice : DLBase<NOTICE>
    {
        public object GetData(string startDate, string endDate)
        {
            return GetList("sp_PB_NOTICE_Get", "@StartDate", startDate, "@EndDate", endDate);
        }

        public void SaveData(NOTICE notice)
        {
            SaveEntities(notice, "NOTICE");
        }
    }

    /// <summary>Customers' points (PB_POINT).</summary>
    public class DLPOINT : DLBase<POINT>
    {
        public object GetData(string customercode, string billsection, string fdate, string edate)
        {
            return GetList("sp_PB_POINT_Get", "@Customer_CODE", customercode, "@BillSection", billsection, "@StartDate", fdate, "@EndDate", edate);
        }

        public void SaveData(POINT point)
        {
            SaveEntities(point, "POINT");
        }
    }

    /// <summary>The till's key panels (PB_POSShortCut).</summary>
    public class DLPOSShortCut : DLBase<POSShortCut>
    {
        /// <summary>The panels of a code and section (% for any).</summary>
        public object GetData(string shortCutCode, string shortCutSection)
        {
            return GetList("sp_PB_POSShortCut_Get", "@ShortCutCode", shortCutCode, "@ShortCutSection", shortCutSection);
        }

        /// <summary>A panel, or a list of them, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "POSShortCut");
        }
    }

    /// <summary>Reason codes (PB_ReasonCodeManage).</summary>
    public class DLReasonCodeManage : DLBase<ReasonCodeManage>
    {
        public List<ReasonCodeManage> GetData(string codegroup)
        {
            return GetList("sp_PB_ReasonCodeManage_Get", "@CodeGroup", codegroup);
        }

        /// <summary>A list of reason codes, each saved by its RowState.</summary>
        public void SaveData(object obj)
        {
            SaveEntities(obj, "ReasonCodeManage");
        }
    }

    /// <summary>Which report a store prints for a bill type (PB_ReportPrintSetting).</summary>
    public class DLReportPrintSetting : DLBase<ReportPrintSetting>
    {
        public DLReportPrintSetting()
        {
        }

        public DLReportPrintSetting(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData(string storecode)
        {
            return GetList("sp_PB_ReportPrintSetting_Get", "@Store_CODE", storecode);
        }

        /// <summary>The store's settings for a bill or document type; isBackOffice: the BackOffice documents' settings.</summary>
        public object GetData(string storecode, string billtype, bool isBackOffice)
        {
            return GetList("sp_PB_ReportPrintSetting_Get", "@Store_CODE", storecode, "@BillType", billtype, "@IsBackOffice", isBackOffice ? "1" : "0");
        }

        public void SaveData(List<ReportPrintSetting> reportPrintSettingList)
        {
            SaveEntities(reportPrintSettingList, "ReportPrintSetting");
        }
    }

    /// <summary>Items booked ahead (PB_Reservation).</summary>
    public class DLReservation : DLBase<Reservation>
    {
        public DLReservation()
        {
        }

        public DLReservation(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData(string storecode, string itemCode, bool isFromPOS, string hide)
        {
            return GetList("sp_PB_Reservation_Get", "@Store_CODE", storecode, "@Item_CODE", itemCode, "@IsFromPOS", isFromPOS, "@HIDE", hide);
        }

        public void SaveData(Reservation reservation)
        {
            SaveEntities(reservation, "Reservation");
        }
    }

    /// <summary>Items sold as subscriptions (PB_Subscription).</summary>
    public class DLSubscription : DLBase<Subscription>
    {
        public DLSubscription()
        {
        }

        public DLSubscription(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData(string storecode, string itemCode, bool isFromPOS)
        {
            return GetList("sp_PB_Subscription_Get", "@Store_CODE", storecode, "@Item_CODE", itemCode, "@IsFromPOS", isFromPOS);
        }

        public void SaveData(Subscription subscription)
        {
            SaveEntities(subscription, "Subscription");
        }
    }

    /// <summary>Customers' shipping addresses (PB_ShippingAddress).</summary>
    public class DLShippingAddress : DLBase<ShippingAddress>
    {
        public object GetData(string customercode)
        {
            return GetList("sp_PB_ShippingAddress_Get", "@Customer_CODE", customercode);
        }

        public void SaveData(List<ShippingAddress> shippingAddressList)
        {
            SaveEntities(shippingAddressList, "ShippingAddress");
        }
    }

    /// <summary>Zip codes and delivery fees (PB_ZipCode).</summary>
    public class DLZipCode : DLBase<ZipCode>
    {
        public DLZipCode()
        {
        }

        public DLZipCode(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public object GetData(string searchtext)
        {
            return GetList("sp_PB_ZipCode_Get", "@SearchText", searchtext);
        }

        public void SaveData(ZipCode zipCode)
        {
            SaveEntities(zipCode, "ZipCode");
        }
    }
}
