// Stand-in for 003's generated proxy of the card gateway's web service (UCharge.GlobalTransport): a plain
// SOAP client with the two calls UDebit and UCredit make, and the reply type 003's GetResponse reads. Its
// address comes from the appSettings key "GlobalTransportUrl" (127.0.0.1 when unset); the gateway cannot be
// had.
using System;
using System.Configuration;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace UCharge.GlobalTransport
{
    [Serializable]
    public class Response
    {
        public int Result { get; set; }
        public string RespMSG { get; set; }
        public string Message { get; set; }
        public string AuthCode { get; set; }
        public string PNRef { get; set; }
        public string ExtData { get; set; }
    }

    [WebServiceBinding(Name = "GlobalPaymentsSoap", Namespace = GlobalPayments.ServiceNamespace)]
    public class GlobalPayments : SoapHttpClientProtocol
    {
        internal const string ServiceNamespace = "urn:GlobalTransport";

        public GlobalPayments()
        {
            this.Url = ConfigurationManager.AppSettings["GlobalTransportUrl"] ?? "http://127.0.0.1/GlobalTransport/transact.asmx";
        }

        [SoapDocumentMethod(ServiceNamespace + "/ProcessCreditCard", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Response ProcessCreditCard(string UserName, string Password, string TransType, string CardNum, string ExpDate, string MagData,
            string NameOnCard, string Amount, string InvNum, string PNRef, string Zip, string Street, string CVNum, string ExtData)
        {
            object[] results = this.Invoke("ProcessCreditCard", new object[] { UserName, Password, TransType, CardNum, ExpDate, MagData,
                NameOnCard, Amount, InvNum, PNRef, Zip, Street, CVNum, ExtData });
            return (Response)results[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "/ProcessDebitCard", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Response ProcessDebitCard(string UserName, string Password, string TransType, string CardNum, string ExpDate, string MagData,
            string NameOnCard, string Amount, string InvNum, string PNRef, string Pin, string RegisterNum, string SureChargeAmt, string CashBackAmt, string ExtData)
        {
            object[] results = this.Invoke("ProcessDebitCard", new object[] { UserName, Password, TransType, CardNum, ExpDate, MagData,
                NameOnCard, Amount, InvNum, PNRef, Pin, RegisterNum, SureChargeAmt, CashBackAmt, ExtData });
            return (Response)results[0];
        }
    }
}
