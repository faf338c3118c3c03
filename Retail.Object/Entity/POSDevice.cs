using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// PB_POSDevice: a device of a till (card terminal, printer, MSR, fingerprint reader, ...) by
    /// its setting type, with its model, port and settings.
    /// </summary>
    public class POSDevice : EntityBase
    {
        public string Store_CODE { get; set; }
        public string POS_CODE { get; set; }
        public string SettingType { get; set; }
        public string ModelCode { get; set; }
        public string ModelName { get; set; }
        /// <summary>The port name, such as COM3.</summary>
        public string Port { get; set; }
        /// <summary>The serial settings as the XML of a PortProperty.</summary>
        public string PortProperty { get; set; }
        public string IPAddr { get; set; }
        public string TermID { get; set; }
        public string String1 { get; set; }
        public string String2 { get; set; }
        public string String3 { get; set; }

        /// <summary>The port's number: 3 for COM3, 0 when the port names none.</summary>
        public int PortInt
        {
            get { return ConvertUtil.Instance.ToInt32((Port ?? string.Empty).ToUpper().Replace("COM", "").Trim()); }
        }

        /// <summary>A setting type and the code PB_POSDevice.SettingType holds for it.</summary>
        public sealed class SettingTypeCode
        {
            public SettingTypeCode(string value)
            {
                Value = value;
            }

            public string Value { get; }
        }

        /// <summary>The setting types of a till's devices.</summary>
        public static class UnitCodeSettingType
        {
            public static readonly SettingTypeCode MSR = new SettingTypeCode("M00");
        }
    }

    /// <summary>The serial settings of a device's port, kept as XML in PB_POSDevice.PortProperty.</summary>
    public class PortProperty
    {
        public int BaudRate { get; set; }
    }
}
