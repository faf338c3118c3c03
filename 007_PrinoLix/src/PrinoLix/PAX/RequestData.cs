/*
 * Holds one request's values as plain strings: how to reach the device (CommType, DestIP,
 * DestPort, SerialPort, Timeout) and what to send, such as amounts, card and address details.
 * Nothing here parses or checks them.
 */
namespace PrinoLix.PAX
{
    public class RequestData
    {
        public string CommType { get; set; }
        /// <summary>
        /// TransType is a field, not a property, so anything that lists properties, such as
        /// Type.GetProperties, skips it.
        /// </summary>
        public string TransType;
        public string DestIP { get; set; }
        public string DestPort { get; set; }
        public string SerialPort { get; set; }
        public string Timeout { get; set; }
        public string TenderType { get; set; }
        public string Amount { get; set; }
        public string TipAmount { get; set; }
        public string ECRRefNum { get; set; }
        public string ExpDate { get; set; }
        public string CVV { get; set; }
        public string ExtData { get; set; }
        public string Zipcode { get; set; }
        public string Street { get; set; }
        public string RefNum { get; set; }
        public string Signature { get; set; }
        public string Timestamp { get; set; }
        
    }
}
