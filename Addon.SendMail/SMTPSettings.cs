using Retail.Object;
using Retail.Util;

namespace Addon.SendMail
{
    /// <summary>
    /// The mail server the programs send through, from the base code BAS_CODE.SMTP as the splash
    /// data loaded it.
    /// </summary>
    public class SMTPSettings
    {
        public SMTPSettings()
        {
            BASD basd = VarObject.g_BasInfo.GetBASD(BAS_CODE.SMTP);
            if (basd == null)
            {
                return;
            }
            Host = basd.Field1;
            Port = ConvertUtil.Instance.ToInt32(basd.Field2);
            User = basd.Field3;
            Password = basd.Field4;
            From = basd.Field5;
            EnableSsl = ConvertUtil.Instance.ToBoolean(basd.Field6);
        }

        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string From { get; set; }
        public bool EnableSsl { get; set; }
    }
}
