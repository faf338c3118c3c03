using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Firstdata.RapidConnect.Datawire.Soap
{
	[Serializable]
	[GeneratedCode("wsdl", "2.0.50727.3038")]
	[XmlType(AnonymousType = true, Namespace = "http://securetransport.dw/rcservice/soap")]
	public enum PayloadTypeEncoding
	{
		xml_escape,
		cdata,
	}

	[GeneratedCode("wsdl", "2.0.50727.3038")]
	public delegate void rcTransactionCompletedEventHandler(object sender, rcTransactionCompletedEventArgs e);
}
