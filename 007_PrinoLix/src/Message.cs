[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("ChkType", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum ChkTypeType {
    
    P,
    
    C,
    
    B,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("AVSResultCode", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum AVSResultCodeType {
    
    A,
    
    B,
    
    C,
    
    D,
    
    E,
    
    F,
    
    G,
    
    I,
    
    K,
    
    L,
    
    M,
    
    N,
    
    O,
    
    P,
    
    R,
    
    S,
    
    T,
    
    U,
    
    W,
    
    X,
    
    Y,
    
    Z,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("AcctTypeInd", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum AcctTypeIndType {
    
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    [System.Xml.Serialization.XmlEnumAttribute("2")]
    Item2,
    
    [System.Xml.Serialization.XmlEnumAttribute("3")]
    Item3,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("AddAmtAcctType", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum AddAmtAcctTypeType {
    
    Unknown,
    
    Checking,
    
    Credit,
    
    CashBenefit,
    
    FoodBenefit,
    
    Prepaid,
    
    Savings,
    
    SpendingPower,
    
    Universal,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("AddAmtType", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum AddAmtTypeType {
    
    Cashback,
    
    Surchrg,
    
    Hltcare,
    
    Transit,
    
    RX,
    
    Vision,
    
    Clinical,
    
    Dental,
    
    Prdct1,
    
    Prdct2,
    
    Prdct3,
    
    Prdct4,
    
    FirstAuthAmt,
    
    PreAuthAmt,
    
    TotalAuthAmt,
    
    Tax,
    
    BegBal,
    
    EndingBal,
    
    AvailBal,
    
    LedgerBal,
    
    HoldBal,
    
    OrigReqAmt,
    
    [System.Xml.Serialization.XmlEnumAttribute("PreAuthAmt")]
    PreAuthAmt1,
    
    OpenToBuy,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("ACI", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum ACIType {
    
    Y,
    
    R,
    
    A,
    
    C,
    
    E,
    
    F,
    
    K,
    
    N,
    
    [System.Xml.Serialization.XmlEnumAttribute("R")]
    R1,
    
    S,
    
    T,
    
    U,
    
    V,
    
    W,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("BillPymtTxnInd", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum BillPymtTxnIndType {
    
    Single,
    
    Recurring,
    
    Installment,
    
    Deferred,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("BillingInd", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum BillingIndType {
    
    Q,
    
    R,
    
    S,
    
    T,
    
    U,
    
    V,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CAVVResultCode", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CAVVResultCodeType {
    
    [System.Xml.Serialization.XmlEnumAttribute("0")]
    Item0,
    
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    [System.Xml.Serialization.XmlEnumAttribute("2")]
    Item2,
    
    [System.Xml.Serialization.XmlEnumAttribute("3")]
    Item3,
    
    [System.Xml.Serialization.XmlEnumAttribute("4")]
    Item4,
    
    [System.Xml.Serialization.XmlEnumAttribute("6")]
    Item6,
    
    [System.Xml.Serialization.XmlEnumAttribute("7")]
    Item7,
    
    [System.Xml.Serialization.XmlEnumAttribute("8")]
    Item8,
    
    [System.Xml.Serialization.XmlEnumAttribute("9")]
    Item9,
    
    A,
    
    B,
    
    C,
    
    D,
    
    I,
    
    U,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CARC", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CARCType {
    
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    [System.Xml.Serialization.XmlEnumAttribute("2")]
    Item2,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CCVErrorCode", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CCVErrorCodeType {
    
    Y,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CCVInd", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CCVIndType {
    
    Ntprvd,
    
    Prvded,
    
    Illegible,
    
    NtOnCrd,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CCVResultCode", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CCVResultCodeType {
    
    Match,
    
    NoMtch,
    
    NotPrc,
    
    NotPrv,
    
    NotPrt,
    
    Unknwn,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CardCaptCap", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CardCaptCapType {
    
    [System.Xml.Serialization.XmlEnumAttribute("0")]
    Item0,
    
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("CardType", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum CardTypeType {
    
    Amex,
    
    Diners,
    
    Discover,
    
    JCB,
    
    MasterCard,
    
    PPayCL,
    
    Visa,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("ChkEntryMethod", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum ChkEntryMethodType {
    
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    [System.Xml.Serialization.XmlEnumAttribute("2")]
    Item2,
    
    [System.Xml.Serialization.XmlEnumAttribute("3")]
    Item3,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="com/firstdata/Merchant/gmfV2.08")]
[System.Xml.Serialization.XmlRootAttribute("ChkSvcPvdr", Namespace="com/firstdata/Merchant/gmfV2.08", IsNullable=false)]
public enum ChkSvcPvdrType {
    
    TeleCheckECA,
    
    TeleCheck,
}
