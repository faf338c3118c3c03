using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_PointSetting: the points a member level earns, by payment type ("99999": any).</summary>
    public class PointSetting : EntityBase
    {
        public string MemberLevel { get; set; }
        public string PaymentType { get; set; }
        public string PointRate { get; set; }
    }

    /// <summary>PB_MailManage: a mail waiting for the mail service (a bill's receipt to a member).</summary>
    public class MailManage : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string MemberName { get; set; }
        public string Mail { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public string AddFile { get; set; }
        public string LINK_ID { get; set; }
        /// <summary>"0" waiting to be sent.</summary>
        public string ProcessType { get; set; }
        public string FailCount { get; set; }
    }

    /// <summary>The base codes and settings the till's sale screens read.</summary>
    public static partial class VarObject
    {
        /// <summary>The point settings of the store (PB_PointSetting).</summary>
        public static List<PointSetting> g_pointSetting { get; set; } = new List<PointSetting>();
    }

    /// <summary>The mail service the till hands bills' mails to.</summary>
    public partial class SystemMenu
    {
        /// <summary>The program that sends the waiting mails (PB_MailManage), beside this program.</summary>
        public string MailServiceFile { get; set; } = "MailService.exe";

        /// <summary>Starts the mail service program unless it runs already; nothing when it is not installed.</summary>
        public void MailService_ExcuteDeamon()
        {
            string file = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, MailServiceFile);
            if (!System.IO.File.Exists(file)) return;
            if (System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(file)).Length > 0) return;
            System.Diagnostics.Process.Start(file);
        }
    }

    /// <summary>
    /// The promotions of the store and the discounts they put on a bill's lines.
    /// </summary>
    public partial class LoginPromotion
    {
        private static LoginPromotion m_Instance;
        public static LoginPromotion Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LoginPromotion();
                }
                return m_Instance;
            }
        }

        private LoginPromotion()
        {
        }

        /// <summary>The group number the next promotion's lines get on the bill; 0 on a new bill.</summary>
        public int GroupIndex { get; set; }

        /// <summary>Takes the discounts off a bill line.</summary>
        public void ClearDiscount(POSD posd)
        {
            ClearDiscount(posd, false);
        }

        /// <summary>Takes the discounts off a bill line; withAmount also sets its amount back to the undiscounted price times quantity.</summary>
        public void ClearDiscount(POSD posd, bool withAmount)
        {
            if (posd == null) return;
            posd.POSDiscountList.Clear();
            posd.DiscountAmount = "0";
            if (withAmount)
            {
                decimal amount = Retail.Util.ConvertUtil.Instance.ToDecimal(posd.SalesPrice) * Retail.Util.ConvertUtil.Instance.ToDecimal(posd.Quantity);
                posd.Amount = Retail.Util.ConvertUtil.Instance.ToString(amount);
            }
        }
    }
}

namespace Retail.Object
{
    /// <summary>The devices set up on a till (PB_POSDevice).</summary>
    public partial class POSUnit
    {
        public List<POSDevice> POSDeviceList { get; set; } = new List<POSDevice>();
    }

    public static partial class VarObject
    {
        /// <summary>The company running the store (PB_Company).</summary>
        public static Company g_company { get; set; }
    }
}
