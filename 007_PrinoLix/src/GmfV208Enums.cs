using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("DelvryTypeInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum DelvryTypeIndType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
	[XmlEnum("3")]
	Item3,
	[XmlEnum("4")]
	Item4,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("EBTType", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum EBTTypeType
{
	EBTFood,
	EBTCash,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("EcommTxnInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum EcommTxnIndType
{
	[XmlEnum("01")]
	Item01,
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("04")]
	Item04,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("EncrptTrgt", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum EncrptTrgtType
{
	Track1,
	Track2,
	PAN,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("EncrptType", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum EncrptTypeType
{
	RSA,
	Verifone,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("EschtblTxn", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum EschtblTxnType
{
	No,
	Yes,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ExistingDebtInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ExistingDebtIndType
{
	[XmlEnum("1")]
	Item1,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("FBDLStatCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum FBDLStatCodeType
{
	C,
	L,
	E,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ZipMtch", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum FraudMitType
{
	N,
	Y,
	S,
	U,
	R,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("FunCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum FunCodeType
{
	R,
	S,
	N,
	U,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("KeyMgmtDataType", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum KeyMgmtDataTypeType
{
	[XmlEnum("1")]
	Item1,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("MCMSDI", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum MCMSDIType
{
	BillPayment,
	Healthcare,
	Transit,
	Ecommerce,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("MerchAdviceCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum MerchAdviceCodeType
{
	[XmlEnum("01")]
	Item01,
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("21")]
	Item21,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("MrktSpecificDataInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum MrktSpecificDataIndType
{
	BillPayment,
	Healthcare,
	Transit,
	Ecommerce,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("OfferResInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum OfferResIndType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
	[XmlEnum("3")]
	Item3,
	[XmlEnum("4")]
	Item4,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("POSCondCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum POSCondCodeType
{
	[XmlEnum("00")]
	Item00,
	[XmlEnum("01")]
	Item01,
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("04")]
	Item04,
	[XmlEnum("05")]
	Item05,
	[XmlEnum("06")]
	Item06,
	[XmlEnum("08")]
	Item08,
	[XmlEnum("59")]
	Item59,
	[XmlEnum("71")]
	Item71,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("POSEntryModeChg", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum POSEntryModeChgType
{
	Y,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("POSOfferCap", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum POSOfferCapType
{
	[XmlEnum("001")]
	Item001,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("PartAuthrztnApprvlCapablt", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum PartAuthrztnApprvlCapabltType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("5")]
	Item5,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ProcInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ProcIndType
{
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("50")]
	Item50,
	[XmlEnum("90")]
	Item90,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ProcInfo", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ProcInfoType
{
	C,
	F,
	G,
	I,
	T,
	U,
	X,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("PymtType", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum PymtTypeType
{
	Credit,
	Debit,
	PLDebit,
	EBT,
	Check,
	Prepaid,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ReceiptCopy", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ReceiptCopyType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ResdncStatus", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ResdncStatusType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ReversalInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ReversalIndType
{
	Timeout,
	Void,
	VoidFr,
	TORVoid,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("SctyKeyUpdInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum SctyKeyUpdIndType
{
	U,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("SctyLvl", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum SctyLvlType
{
	Tknizatn,
	EncrptTknizatn,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ShippingCarrier", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ShippingCarrierType
{
	DHL,
	FedEx,
	Greyhound,
	Other,
	Purolator,
	USPS,
	UPS,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("ShippingMthd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum ShippingMthdType
{
	C,
	D,
	E,
	G,
	I,
	M,
	N,
	O,
	P,
	S,
	T,
	W,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("SourceReasonCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum SourceReasonCodeType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
	[XmlEnum("3")]
	Item3,
	[XmlEnum("4")]
	Item4,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TaxAmtCapablt", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TaxAmtCapabltType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	VB,
	VC,
	VP,
	TX,
	[XmlEnum("  ")]
	Item,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TaxInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TaxIndType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TermCatCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TermCatCodeType
{
	[XmlEnum("00")]
	Item00,
	[XmlEnum("01")]
	Item01,
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("04")]
	Item04,
	[XmlEnum("05")]
	Item05,
	[XmlEnum("06")]
	Item06,
	[XmlEnum("07")]
	Item07,
	[XmlEnum("08")]
	Item08,
	[XmlEnum("09")]
	Item09,
	[XmlEnum("10")]
	Item10,
	[XmlEnum("11")]
	Item11,
	[XmlEnum("12")]
	Item12,
	[XmlEnum("13")]
	Item13,
	[XmlEnum("14")]
	Item14,
	[XmlEnum("15")]
	Item15,
	[XmlEnum("16")]
	Item16,
	[XmlEnum("17")]
	Item17,
	[XmlEnum("18")]
	Item18,
	[XmlEnum("20")]
	Item20,
	[XmlEnum("21")]
	Item21,
	[XmlEnum("22")]
	Item22,
	[XmlEnum("23")]
	Item23,
	[XmlEnum("24")]
	Item24,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TermEntryCapablt", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TermEntryCapabltType
{
	[XmlEnum("00")]
	Item00,
	[XmlEnum("01")]
	Item01,
	[XmlEnum("02")]
	Item02,
	[XmlEnum("03")]
	Item03,
	[XmlEnum("04")]
	Item04,
	[XmlEnum("05")]
	Item05,
	[XmlEnum("06")]
	Item06,
	[XmlEnum("07")]
	Item07,
	[XmlEnum("08")]
	Item08,
	[XmlEnum("09")]
	Item09,
	[XmlEnum("10")]
	Item10,
	[XmlEnum("11")]
	Item11,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TermLocInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TermLocIndType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
	[XmlEnum("3")]
	Item3,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TranEditErrCode", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TranEditErrCodeType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
	[XmlEnum("3")]
	Item3,
	[XmlEnum("4")]
	Item4,
	[XmlEnum("5")]
	Item5,
	[XmlEnum("6")]
	Item6,
	[XmlEnum("7")]
	Item7,
	[XmlEnum("8")]
	Item8,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("TxnType", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum TxnTypeType
{
	Activation,
	Authorization,
	BalanceInquiry,
	BalanceLock,
	Cashout,
	CashoutActiveStatus,
	Completion,
	EMVKeyReqResp,
	KeyExchangeRequest,
	Load,
	Redemption,
	RedemptionUnlock,
	Refund,
	Reload,
	Sale,
	TAKeyRequest,
	TATokenRequest,
	VoucherClear,
	Verification,
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "com/firstdata/Merchant/gmfV2.08")]
[XmlRoot("UCAFCollectInd", Namespace = "com/firstdata/Merchant/gmfV2.08", IsNullable = false)]
public enum UCAFCollectIndType
{
	[XmlEnum("0")]
	Item0,
	[XmlEnum("1")]
	Item1,
	[XmlEnum("2")]
	Item2,
}
