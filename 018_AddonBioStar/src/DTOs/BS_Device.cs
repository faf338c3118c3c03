/*
 * Describes a device record as read from the server's JSON: id, name and status at the top, type
 * and group references, and one nested object per hardware or feature area such as RS-485, USB,
 * T&A keys, input ports and RTSP. Most leaf values, including flags, counts, modes and port
 * numbers, are typed as string rather than bool or int, so callers parse them before numeric or
 * logical use. The namespace also declares operation mode, server and outbound proxy blocks beside
 * the device's own nested types.
 */
namespace VelveTro.BioStar.DTOs
{
    public class BS_Device
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Type and group references reuse BS_GroupIdName, so each arrives as an id-name pair
        /// rather than a bare id string.
        /// </summary>
        public BS_GroupIdName device_type_id { get; set; }
        public string status { get; set; }
        public BS_Rs485 rs485 { get; set; }
        public BS_GroupIdName device_group_id { get; set; }
        public BS_Version version { get; set; }
        public BS_Lan lan { get; set; }
        public BS_Usb usb { get; set; }
        public BS_Authentication authentication { get; set; }
        public BS_Fingerprint fingerprint { get; set; }
        public BS_Card card { get; set; }
        public BS_Display display { get; set; }
        public BS_System system { get; set; }
        public string dst1 { get; set; }
        public string dst2 { get; set; }
        public BS_Wiegand wiegand { get; set; }
        public BS_Tna tna { get; set; }
        public Input input { get; set; }
        public BS_Voip voip { get; set; }
        public Face face { get; set; }
        public BS_Barcode barcode { get; set; }
        public string pktversion { get; set; }
        public string support_occupancy { get; set; }
        public BS_Rtsp rtsp { get; set; }
        public string print_status { get; set; }
    }

    /// <summary>
    /// Groups the RS-485 port's mode, an optional intelligent-info block and a per-channel settings
    /// array.
    /// </summary>
    public class BS_Rs485
    {
        public string mode { get; set; }
        public BS_Intelligentinfo intelligentInfo { get; set; }
        public BS_CBS_hannel[] channels { get; set; }
    }

    public class BS_Intelligentinfo
    {
        public string supportIConfig { get; set; }
        public string useFailCode { get; set; }
        public string failCode { get; set; }
        public string cardFormat { get; set; }
        public string osdpID { get; set; }
    }

    /// <summary>
    /// One channel entry; index and baudrate are strings, so a rate such as "9600" must be parsed
    /// before it can be compared or computed with.
    /// </summary>
    public class BS_CBS_hannel
    {
        public string index { get; set; }
        public string mode { get; set; }
        public string baudrate { get; set; }
    }

    public class BS_Usb
    {
        public string enable_usb { get; set; }
        public string enable_usb_memory { get; set; }
    }

    /// <summary>
    /// Unlike the blocks nested in BS_Device, this one names its device through device_id and links
    /// a mode to a schedule reference.
    /// </summary>
    public class BS_OperationMode
    {
        public string device_id { get; set; }
        public string mode { get; set; }
        public BS_ScheduleId schedule_id { get; set; }
    }

    /// <summary>
    /// T&amp;A mode, required flag and fixed code sit beside tna_keys, an array whose entries each
    /// hold an enabled flag, label and icon, all strings.
    /// </summary>
    public class BS_Tna
    {
        public string mode { get; set; }
        public string required { get; set; }
        public string fixed_code { get; set; }
        public BS_TnaKey[] tna_keys { get; set; }
    }

    public class BS_TnaKey
    {
        public string enabled { get; set; }
        public string label { get; set; }
        public string icon { get; set; }
    }

    /// <summary>
    /// A port number appears both here and inside input_config; they are separate properties and
    /// nothing keeps them equal.
    /// </summary>
    public class Input
    {
        public string input_port_num { get; set; }
        public BS_InputConfig input_config { get; set; }
    }

    public class BS_InputConfig
    {
        public string input_port_num { get; set; }
    }

    public class BS_Server
    {
        public string autid { get; set; }
        public string regdur { get; set; }
    }

    /// <summary>
    /// Proxy use flag, proxy addresses and proxy port, all held as strings.
    /// </summary>
    public class BS_Outbound
    {
        public string use_prox_ser { get; set; }
        public string prox_ip_addrs { get; set; }
        public string prox_ser_port { get; set; }
    }

    public class Face
    {
        public string operation_mode { get; set; }
    }

    public class BS_Rtsp
    {
        public string enabled { get; set; }
    }
}
