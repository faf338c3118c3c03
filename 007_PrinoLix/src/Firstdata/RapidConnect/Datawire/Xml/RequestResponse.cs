using System;
using System.Xml.Serialization;

// The Datawire secure-transport envelope (request and response) that HttpPostHandler wraps a GMF message
// in; written from what HttpPostHandler sets and reads, beside the PayloadTypeEncoding of the same schema.
namespace Firstdata.RapidConnect.Datawire.Xml
{
	/// <summary>
	/// Every envelope type shares this namespace, so all elements serialize under it.
	/// </summary>
	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://securetransport.dw/rcservice/xml")]
	[XmlRoot(Namespace = "http://securetransport.dw/rcservice/xml", IsNullable = false)]
	public class Request
	{
		public ReqClientIDType ReqClientID { get; set; }

		public TransactionType Transaction { get; set; }

		/// <summary>
		/// Version and ClientTimeout are written as attributes of the root, not as child elements.
		/// </summary>
		[XmlAttribute]
		public string Version { get; set; }

		[XmlAttribute]
		public string ClientTimeout { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = "http://securetransport.dw/rcservice/xml")]
	public class ReqClientIDType
	{
		public string DID { get; set; }

		public string App { get; set; }

		public string Auth { get; set; }

		public string ClientRef { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = "http://securetransport.dw/rcservice/xml")]
	public class TransactionType
	{
		public string ServiceID { get; set; }

		public PayloadType Payload { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = "http://securetransport.dw/rcservice/xml")]
	public class PayloadType
	{
		/// <summary>
		/// A non-nullable enum, so the Encoding attribute is always written, even at its default
		/// value.
		/// </summary>
		[XmlAttribute]
		public PayloadTypeEncoding Encoding { get; set; }

		/// <summary>
		/// The payload is the text content of the Payload element, next to its Encoding attribute.
		/// </summary>
		[XmlText]
		public string Value { get; set; }
	}

	[Serializable]
	[XmlType(AnonymousType = true, Namespace = "http://securetransport.dw/rcservice/xml")]
	[XmlRoot(Namespace = "http://securetransport.dw/rcservice/xml", IsNullable = false)]
	public class Response
	{
		public StatusType Status { get; set; }

		public TransactionResponseType TransactionResponse { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = "http://securetransport.dw/rcservice/xml")]
	public class StatusType
	{
		/// <summary>
		/// The status has both an attribute code and a text value.
		/// </summary>
		[XmlAttribute]
		public string StatusCode { get; set; }

		[XmlText]
		public string Value { get; set; }
	}

	[Serializable]
	[XmlType(Namespace = "http://securetransport.dw/rcservice/xml")]
	public class TransactionResponseType
	{
		public string ReturnCode { get; set; }

		public PayloadType Payload { get; set; }
	}
}
