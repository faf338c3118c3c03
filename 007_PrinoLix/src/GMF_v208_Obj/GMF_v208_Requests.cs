using System.Xml.Serialization;

// The request messages of GMF v2.08 that GMFMessageVariants names and the other files lack: the credit
// request with the groups CreditSaleRequest fills, and the other request kinds, which nothing here builds.
namespace PrinoLix.FirstData
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class CreditRequestDetails
    {
        public CommonGrp CommonGrp { get; set; }

        public CardGrp CardGrp { get; set; }

        /// <summary>
        /// Each entry is written as its own AddtlAmtGrp element, with no wrapping array element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AddtlAmtGrp")]
        public AddtlAmtGrp[] AddtlAmtGrp { get; set; }

        public CustInfoGrp CustInfoGrp { get; set; }

        /// <summary>
        /// Holds one card-brand group, and the element name is chosen by its runtime type. Any
        /// other type makes serialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MCGrp", typeof(MCGrp))]
        [System.Xml.Serialization.XmlElementAttribute("DSGrp", typeof(DSGrp))]
        [System.Xml.Serialization.XmlElementAttribute("VisaGrp", typeof(VisaGrp))]
        [System.Xml.Serialization.XmlElementAttribute("AmexGrp", typeof(AmexGrp))]
        public object Item { get; set; }

        public OrigAuthGrp OrigAuthGrp { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class CustInfoGrp
    {
        public string AVSBillingAddr { get; set; }

        public string AVSBillingPostalCode { get; set; }
    }

    /// <summary>
    /// Has no members, so it serializes as an empty element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class DebitRequestDetails
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class PinlessDebitRequestDetails
    {
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "com/firstdata/Merchant/gmfV2.08")]
    public class CheckRequestDetails
    {
    }
}
