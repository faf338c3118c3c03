using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace PrinoLix.net.merchantware.genius
{
	[GeneratedCode("System.Web.Services", "4.6.1038.0")]
	public delegate void DetailsByTransportKeyCompletedEventHandler(object sender, DetailsByTransportKeyCompletedEventArgs e);

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum EntryMode
	{
		UNKNOWN,
		MANUAL,
		SWIPE,
		AUTHORIZATION,
		PROXIMITY,
		BARCODE,
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum PaymentType
	{
		UNKNOWN,
		AMEX,
		DISCOVER,
		MASTERCARD,
		VISA,
		DEBIT,
		EBT,
		EGC,
		WEX,
		VOYAGER,
		JCB,
		CUP,
		LEVELUP,
		GIFT,
		LOYALTY,
		GROUPON,
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum ResponseType
	{
		UNKNOWN,
		SINGLE,
		MULTI,
		COMPOUND,
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum SignatureType
	{
		UNKNOWN,
		VECTOR,
		TIFF,
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum StatusType
	{
		UNKNOWN,
		APPROVED,
		FAILED,
		DECLINED,
		DECLINED_DUPLICATE,
		REFERRAL,
	}

	[Serializable]
	[GeneratedCode("System.Xml", "4.6.1038.0")]
	[XmlType(Namespace = "http://schemas.merchantwarehouse.com/genius/10/Reporting")]
	public enum TransactionType
	{
		UNKNOWN,
		SALE,
		REFUND,
		VOID,
		FORCE,
		AUTHORIZATION,
	}
}
