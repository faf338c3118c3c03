// Stand-in for the merchant-services transport web service proxy (net.merchantware.transport) that 007's
// ProcessCayan calls to register a transaction before the terminal runs it: the request and response types
// with the members ProcessCayan sets and reads, and a plain SOAP client for CreateTransaction. Its address
// comes from the appSettings key "TransportServiceUrl" (127.0.0.1 when unset); the gateway cannot be had.
using System;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace PrinoLix.net.merchantware.transport
{
    public enum EntryMode
    {
        Undefined,
        Keyed,
        Swiped,
        KeyedSwiped,
    }

    [Serializable]
    public class TransportRequest
    {
        public string TransactionId { get; set; }
        public string TransactionType { get; set; }
        public decimal Amount { get; set; }
        public string ClerkId { get; set; }
        public string OrderNumber { get; set; }
        public string Dba { get; set; }
        public string SoftwareName { get; set; }
        public string SoftwareVersion { get; set; }
        public string AddressLine1 { get; set; }
        public string Zip { get; set; }
        public string Cardholder { get; set; }
        public bool ForceDuplicate { get; set; }
        public string CustomerCode { get; set; }
        public string PoNumber { get; set; }
        public decimal TaxAmount { get; set; }
        public EntryMode EntryMode { get; set; }
    }

    [Serializable]
    public class TransportResponse
    {
        public string TransportKey { get; set; }
        public string ValidationKey { get; set; }
    }

    [WebServiceBinding(Name = "TransportServiceSoap", Namespace = TransportService.ServiceNamespace)]
    public class TransportService : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "http://transport.merchantware.net/v4/";

        public TransportService()
        {
            this.Url = ConfigurationManager.AppSettings["TransportServiceUrl"] ?? "http://127.0.0.1/v4/transportService.asmx";
        }

        [SoapDocumentMethod(ServiceNamespace + "CreateTransaction", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TransportResponse CreateTransaction(string merchantName, string merchantSiteId, string merchantKey, TransportRequest request)
        {
            object[] results = this.Invoke("CreateTransaction", new object[] { merchantName, merchantSiteId, merchantKey, request });
            return (TransportResponse)results[0];
        }
    }
}
