using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Firstdata.RapidConnect.Datawire.Xml
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(AnonymousType = true, Namespace = "http://securetransport.dw/rcservice/xml")]
	public enum PayloadTypeEncoding
	{
		xml_escape,
		cdata,
	}
}
