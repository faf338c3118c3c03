/*
 * Builds one credit transaction request from a RequestData instance and turns it into XML text.
 * The constructor maps RequestData's string fields onto typed groups: common data, card data,
 * additional amounts, customer address, a brand-specific group and original-authorization data. It
 * places them in a CreditRequestDetails and stores that in a GMFMessageVariants field as the last
 * step. GetXMLData serializes that field, so it returns whatever the constructor built.
 * GetClientRef is a static helper that composes a reference string from a unique number,
 * application name and version, without using any instance.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using PrinoLix.FirstData;

using Firstdata.RapidConnect.Datawire.Xml;

namespace PrinoLix.FirstData
{
    /// <summary>
    /// Holds one request message that is filled only in the constructor and has no setters, so a
    /// different request needs a new instance.
    /// </summary>
    public class CreditSaleRequest
    {
        /// <summary>
        /// Root object handed to XmlSerializer in GetXMLData; its Item is set to creditReq only at
        /// the end of the constructor.
        /// </summary>
        private GMFMessageVariants gmfMsgVar = new GMFMessageVariants();
        /// <summary>
        /// Collects each group as the constructor builds it; the brand-specific groups all share
        /// its single Item slot.
        /// </summary>
        private CreditRequestDetails creditReq = new CreditRequestDetails();

        /// <summary>
        /// TenderType, TranType, EntryMethod and CardType must be non-null because ToUpper or
        /// ToLower is called on them. Other fields are only compared or switched on, and a null
        /// string there matches no case.
        /// </summary>
        public CreditSaleRequest(RequestData requestData)
        {
            CommonGrp commonGrp = new CommonGrp();

            // Only "CREDIT" (any letter case) is mapped. Any other tender type leaves PymtType at
            // its enum default, and because PymtTypeSpecified is still set to true, that default
            // is serialized.
            switch (requestData.TenderType.ToUpper())
            {
                case "CREDIT":
                    commonGrp.PymtType = PymtTypeType.Credit;
                    break;
            }
            commonGrp.PymtTypeSpecified = true;

            // Matching ignores letter case, so "sale" gives Sale. The same TranType also decides
            // the AddtlAmtGrp, VisaGrp, brand group and OrigAuthGrp branches further down, so a
            // new transaction type may need handling there too.
            switch (requestData.TranType.ToUpper())
            {
                case "SALE":
                    commonGrp.TxnType = TxnTypeType.Sale;
                    break;
                case "REFUND":
                    commonGrp.TxnType = TxnTypeType.Refund;
                    break;
                case "AUTHORIZATION":
                    commonGrp.TxnType = TxnTypeType.Authorization;
                    break;
                case "COMPLETION":
                    commonGrp.TxnType = TxnTypeType.Completion;
                    break;
                case "BALANCEINQUIRY":
                    commonGrp.TxnType = TxnTypeType.BalanceInquiry;
                    break;
            }
            commonGrp.TxnTypeSpecified = true;

            // These values are copied as given, with no checks; both RefNum and OrderNum take
            // requestData.OrderNum.
            commonGrp.LocalDateTime = requestData.LocalDateTime;
            commonGrp.TrnmsnDateTime = requestData.TrnmsnDateTime;
            commonGrp.STAN = requestData.STAN;
            commonGrp.RefNum = requestData.OrderNum;
            commonGrp.OrderNum = requestData.OrderNum;
            commonGrp.TPPID = requestData.ProjectID;
            commonGrp.TermID = requestData.TerminalID;
            commonGrp.MerchID = requestData.MerchantID;
            commonGrp.MerchCatCode = requestData.MerchCatCode;
            commonGrp.POSEntryMode = requestData.POSEntryMode;

            // The code strings must match exactly, including the leading zero: "1" matches
            // nothing. An unmatched value leaves the enum default while POSCondCodeSpecified is
            // still set to true.
            switch (requestData.POSCondCode)
            {
                case "00":
                    commonGrp.POSCondCode = POSCondCodeType.Item00;
                    break;
                case "01":
                    commonGrp.POSCondCode = POSCondCodeType.Item01;
                    break;
                case "02":
                    commonGrp.POSCondCode = POSCondCodeType.Item02;
                    break;
                case "03":
                    commonGrp.POSCondCode = POSCondCodeType.Item03;
                    break;
                case "04":
                    commonGrp.POSCondCode = POSCondCodeType.Item04;
                    break;
                case "05":
                    commonGrp.POSCondCode = POSCondCodeType.Item05;
                    break;
                case "06":
                    commonGrp.POSCondCode = POSCondCodeType.Item06;
                    break;
                case "08":
                    commonGrp.POSCondCode = POSCondCodeType.Item08;
                    break;
                case "59":
                    commonGrp.POSCondCode = POSCondCodeType.Item59;
                    break;
                case "71":
                    commonGrp.POSCondCode = POSCondCodeType.Item71;
                    break;
            }
            commonGrp.POSCondCodeSpecified = true;

            // Same exact-match pattern; the accepted codes are 00 to 18 and 20 to 24, and any
            // other value serializes the enum default.
            switch (requestData.TermCatCode)
            {
                case "00":
                    commonGrp.TermCatCode = TermCatCodeType.Item00;
                    break;
                case "01":
                    commonGrp.TermCatCode = TermCatCodeType.Item01;
                    break;
                case "02":
                    commonGrp.TermCatCode = TermCatCodeType.Item02;
                    break;
                case "03":
                    commonGrp.TermCatCode = TermCatCodeType.Item03;
                    break;
                case "04":
                    commonGrp.TermCatCode = TermCatCodeType.Item04;
                    break;
                case "05":
                    commonGrp.TermCatCode = TermCatCodeType.Item05;
                    break;
                case "06":
                    commonGrp.TermCatCode = TermCatCodeType.Item06;
                    break;
                case "07":
                    commonGrp.TermCatCode = TermCatCodeType.Item07;
                    break;
                case "08":
                    commonGrp.TermCatCode = TermCatCodeType.Item08;
                    break;
                case "09":
                    commonGrp.TermCatCode = TermCatCodeType.Item09;
                    break;
                case "10":
                    commonGrp.TermCatCode = TermCatCodeType.Item10;
                    break;
                case "11":
                    commonGrp.TermCatCode = TermCatCodeType.Item11;
                    break;
                case "12":
                    commonGrp.TermCatCode = TermCatCodeType.Item12;
                    break;
                case "13":
                    commonGrp.TermCatCode = TermCatCodeType.Item13;
                    break;
                case "14":
                    commonGrp.TermCatCode = TermCatCodeType.Item14;
                    break;
                case "15":
                    commonGrp.TermCatCode = TermCatCodeType.Item15;
                    break;
                case "16":
                    commonGrp.TermCatCode = TermCatCodeType.Item16;
                    break;
                case "17":
                    commonGrp.TermCatCode = TermCatCodeType.Item17;
                    break;
                case "18":
                    commonGrp.TermCatCode = TermCatCodeType.Item18;
                    break;
                case "20":
                    commonGrp.TermCatCode = TermCatCodeType.Item20;
                    break;
                case "21":
                    commonGrp.TermCatCode = TermCatCodeType.Item21;
                    break;
                case "22":
                    commonGrp.TermCatCode = TermCatCodeType.Item22;
                    break;
                case "23":
                    commonGrp.TermCatCode = TermCatCodeType.Item23;
                    break;
                case "24":
                    commonGrp.TermCatCode = TermCatCodeType.Item24;
                    break;
            }
            commonGrp.TermCatCodeSpecified = true;

            // Accepts the two-digit codes 00 to 11; anything else serializes the enum default.
            switch (requestData.TermEntryCapablt)
            {
                case "00":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item00;
                    break;
                case "01":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item01;
                    break;
                case "02":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item02;
                    break;
                case "03":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item03;
                    break;
                case "04":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item04;
                    break;
                case "05":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item05;
                    break;
                case "06":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item06;
                    break;
                case "07":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item07;
                    break;
                case "08":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item08;
                    break;
                case "09":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item09;
                    break;
                case "10":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item10;
                    break;
                case "11":
                    commonGrp.TermEntryCapablt = TermEntryCapabltType.Item11;
                    break;
            }
            commonGrp.TermEntryCapabltSpecified = true;

            // Amount and currency are copied unchanged, and the currency is reused for every
            // additional-amount entry below.
            commonGrp.TxnAmt = requestData.Amount;
            commonGrp.TxnCrncy = requestData.TxnCrncy;

            // Single-digit codes "0" to "3"; the Specified flag is set whether or not one matched.
            switch (requestData.TermLocInd)
            {
                case "0":
                    commonGrp.TermLocInd = TermLocIndType.Item0;
                    break;
                case "1":
                    commonGrp.TermLocInd = TermLocIndType.Item1;
                    break;
                case "2":
                    commonGrp.TermLocInd = TermLocIndType.Item2;
                    break;
                case "3":
                    commonGrp.TermLocInd = TermLocIndType.Item3;
                    break;
            }
            commonGrp.TermLocIndSpecified = true;

            // Only "0" or "1" are mapped; other values serialize the enum default.
            switch (requestData.CardCaptCap)
            {
                case "0":
                    commonGrp.CardCaptCap = CardCaptCapType.Item0;
                    break;
                case "1":
                    commonGrp.CardCaptCap = CardCaptCapType.Item1;
                    break;
            }
            commonGrp.CardCaptCapSpecified = true;

            commonGrp.GroupID = requestData.GroupID;
            // The common group must be attached before the later branches, which only add further
            // groups to creditReq.
            creditReq.CommonGrp = commonGrp;

            CardGrp cardGrp = new CardGrp();

            // A "swiped" entry method (any letter case) sends only Track2Data. Every other entry
            // method sends the account number and expiry date instead, so the card group never
            // carries both.
            if (requestData.EntryMethod.ToLower() == "swiped") cardGrp.Track2Data = requestData.Track2Data;
            else
            {
                cardGrp.AcctNum = requestData.CardNumber;
                cardGrp.CardExpiryDate = requestData.ExpDate;
            }

            // Names are matched in lower case, so "prepaid closed loop" needs its spaces exactly.
            // The brand checks further down use ToUpper, and both forms ignore the caller's letter
            // case.
            switch (requestData.CardType.ToLower())
            {
                case "amex":
                    cardGrp.CardType = CardTypeType.Amex;
                    break;
                case "diners":
                    cardGrp.CardType = CardTypeType.Diners;
                    break;
                case "mastercard":
                    cardGrp.CardType = CardTypeType.MasterCard;
                    break;
                case "jcb":
                    cardGrp.CardType = CardTypeType.JCB;
                    break;
                case "discover":
                    cardGrp.CardType = CardTypeType.Discover;
                    break;
                case "visa":
                    cardGrp.CardType = CardTypeType.Visa;
                    break;
                case "prepaid closed loop":
                    cardGrp.CardType = CardTypeType.PPayCL;
                    break;
            }
            cardGrp.CardTypeSpecified = true;

            creditReq.CardGrp = cardGrp;

            // An authorization gets a single AddtlAmtGrp entry that carries only the
            // partial-approval capability and no amount.
            if (requestData.TranType.ToUpper() == "AUTHORIZATION")
            {
                AddtlAmtGrp addtlAmtGrp = new AddtlAmtGrp();

                switch (requestData.PartAuthrztnApprvlCapablt)
                {
                    case "0":
                        addtlAmtGrp.PartAuthrztnApprvlCapablt = PartAuthrztnApprvlCapabltType.Item0;
                        break;
                    case "1":
                        addtlAmtGrp.PartAuthrztnApprvlCapablt = PartAuthrztnApprvlCapabltType.Item1;
                        break;
                }
                addtlAmtGrp.PartAuthrztnApprvlCapabltSpecified = true;

                AddtlAmtGrp[] addtlAmtArray = new AddtlAmtGrp[1];
                addtlAmtArray[0] = addtlAmtGrp;

                creditReq.AddtlAmtGrp = addtlAmtArray;
            }
            else if (requestData.TranType.ToUpper() == "COMPLETION")
            {
                // A completion always sends exactly two entries. Each takes its amount from AddAmt
                // and the currency from TxnCrncy, and its type comes from AddAmtType for the first
                // entry and AddAmtType2 for the second. Sale, refund and balance inquiry get no
                // AddtlAmtGrp at all.
                AddtlAmtGrp[] addtlAmtArray = new AddtlAmtGrp[2];

                AddtlAmtGrp addtlAmtGrpCashBack = new AddtlAmtGrp();
                addtlAmtGrpCashBack.AddAmt = requestData.AddAmt;
                addtlAmtGrpCashBack.AddAmtCrncy = requestData.TxnCrncy;

                // These type names are matched with exact letter case, unlike TranType; for
                // example, "cashback" matches nothing and serializes the enum default.
                switch (requestData.AddAmtType)
                {
                    case "FirstAuthAmt":
                        addtlAmtGrpCashBack.AddAmtType = AddAmtTypeType.FirstAuthAmt;
                        break;
                    case "TotalAuthAmt":
                        addtlAmtGrpCashBack.AddAmtType = AddAmtTypeType.TotalAuthAmt;
                        break;
                    case "Cashback":
                        addtlAmtGrpCashBack.AddAmtType = AddAmtTypeType.Cashback;
                        break;
                    case "Surchrg":
                        addtlAmtGrpCashBack.AddAmtType = AddAmtTypeType.Surchrg;
                        break;
                }
                addtlAmtGrpCashBack.AddAmtTypeSpecified = true;
                addtlAmtArray[0] = addtlAmtGrpCashBack;

                AddtlAmtGrp addtlAmtGrpSurcharge = new AddtlAmtGrp();
                addtlAmtGrpSurcharge.AddAmt = requestData.AddAmt;
                addtlAmtGrpSurcharge.AddAmtCrncy = requestData.TxnCrncy;

                switch (requestData.AddAmtType2)
                {
                    case "FirstAuthAmt":
                        addtlAmtGrpSurcharge.AddAmtType = AddAmtTypeType.FirstAuthAmt;
                        break;
                    case "TotalAuthAmt":
                        addtlAmtGrpSurcharge.AddAmtType = AddAmtTypeType.TotalAuthAmt;
                        break;
                    case "Cashback":
                        addtlAmtGrpSurcharge.AddAmtType = AddAmtTypeType.Cashback;
                        break;
                    case "Surchrg":
                        addtlAmtGrpSurcharge.AddAmtType = AddAmtTypeType.Surchrg;
                        break;
                }
                addtlAmtGrpSurcharge.AddAmtTypeSpecified = true;
                addtlAmtArray[1] = addtlAmtGrpSurcharge;

                creditReq.AddtlAmtGrp = addtlAmtArray;
            }

            CustInfoGrp custInfoGrp = new CustInfoGrp();
            // The address group is attached only when both street and zip code are non-null. An
            // empty string still counts as present, and when the condition fails the group is
            // built but never attached.
            if (requestData.Street != null && requestData.Zipcode != null)
            {
                custInfoGrp.AVSBillingAddr = requestData.Street;
                custInfoGrp.AVSBillingPostalCode = requestData.Zipcode;
                creditReq.CustInfoGrp = custInfoGrp;
            }

            // Any non-voice-approved Visa transaction gets a VisaGrp, whatever its TranType; the
            // fields it carries depend on the transaction type.
            if (requestData.CardType.ToUpper() == "VISA" && !requestData.IsVoiceApprove)
            {
                VisaGrp VisaG = new VisaGrp();
                if (requestData.TranType.ToUpper() == "AUTHORIZATION" || requestData.TranType.ToUpper() == "COMPLETION")
                {
                    // A null ACI leaves the indicator unspecified. A non-null value that matches
                    // no case, after upper-casing, still sets ACISpecified and so sends the enum
                    // default. "R1" is the only two-character code.
                    if (requestData.ACI != null)
                    {
                        switch (requestData.ACI.ToUpper())
                        {
                            case "Y":
                                VisaG.ACI = ACIType.Y;
                                break;
                            case "R":
                                VisaG.ACI = ACIType.R;
                                break;
                            case "A":
                                VisaG.ACI = ACIType.A;
                                break;
                            case "C":
                                VisaG.ACI = ACIType.C;
                                break;
                            case "E":
                                VisaG.ACI = ACIType.E;
                                break;
                            case "F":
                                VisaG.ACI = ACIType.F;
                                break;
                            case "K":
                                VisaG.ACI = ACIType.K;
                                break;
                            case "N":
                                VisaG.ACI = ACIType.N;
                                break;
                            case "R1":
                                VisaG.ACI = ACIType.R1;
                                break;
                            case "S":
                                VisaG.ACI = ACIType.S;
                                break;
                            case "T":
                                VisaG.ACI = ACIType.T;
                                break;
                            case "U":
                                VisaG.ACI = ACIType.U;
                                break;
                            case "V":
                                VisaG.ACI = ACIType.V;
                                break;
                            case "W":
                                VisaG.ACI = ACIType.W;
                                break;
                        }
                        VisaG.ACISpecified = true;
                    }

                    // Only authorizations add the tax-amount capability, BID and AUAR; completions
                    // take the branch below instead.
                    if (requestData.TranType.ToUpper() == "AUTHORIZATION")
                    {
                        switch (requestData.TaxAmtCapablt)
                        {
                            case "0":
                                VisaG.TaxAmtCapablt = TaxAmtCapabltType.Item0;
                                break;
                            case "1":
                                VisaG.TaxAmtCapablt = TaxAmtCapabltType.Item1;
                                break;
                        }
                        VisaG.TaxAmtCapabltSpecified = true;
                        // An empty VisaBID is sent as a single space, and an empty VisaAUAR as
                        // twelve zeros. A null value is not equal to "", so it passes through as
                        // null.
                        if(requestData.VisaBID == "")
                        {
                        	VisaG.VisaBID = " ";
                        }
                        else
                    	{
                        	VisaG.VisaBID = requestData.VisaBID;
                        }
                        
                        if(requestData.VisaAUAR == "")
                        {
                        	VisaG.VisaAUAR = "000000000000";
                        }
                        else
                    	{
                        	VisaG.VisaAUAR = requestData.VisaAUAR;
                        }
                    }

                    if (requestData.TranType.ToUpper() == "COMPLETION")
                    {
                        // Completions carry the original transaction ID. CardLevelResult is
                        // assigned whenever it is not the empty string, so a null value is
                        // assigned as null.
                        VisaG.TransID = requestData.OrigTransID;
                        if (requestData.CardLevelResult !="")
                        {
                            VisaG.CardLevelResult = requestData.CardLevelResult;
                        }
                    }
                }
                else
                {
                	// Sale, refund and balance inquiry send only BID and AUAR, with the same
                	// empty-string replacements as the authorization branch.
                	if(requestData.VisaBID == "")
                    {
                        VisaG.VisaBID = " ";
                    }
                    else
                    {
                    	VisaG.VisaBID = requestData.VisaBID;
                    }
                    
                    if(requestData.VisaAUAR == "")
                    {
                        VisaG.VisaAUAR = "000000000000";
                    }
                    else
                    {
                        VisaG.VisaAUAR = requestData.VisaAUAR;
                    }
                }
                // The later brand checks cannot also match a Visa card type, so this assignment
                // stays in the Item slot.
                creditReq.Item = VisaG;
            }

            // Discover, Diners and JCB share one DSGrp, which is sent only for a completion that
            // is not voice-approved; other cases leave Item unset.
            if (requestData.CardType.ToUpper() == "DISCOVER" || requestData.CardType.ToUpper() == "DINERS" || requestData.CardType.ToUpper() == "JCB")
            {
                if (requestData.TranType.ToUpper() == "COMPLETION" && !requestData.IsVoiceApprove)
                {
                    DSGrp DSG = new DSGrp();
                    DSG.DiscProcCode = requestData.DiscProcCode;
                    DSG.DiscPOSEntry = requestData.DiscPOSEntry;
                    DSG.DiscRespCode = requestData.DiscRespCode;
                    DSG.DiscPOSData = requestData.DiscPOSData;
                    DSG.DiscTransQualifier = requestData.DiscTransQualifier;
                    DSG.DiscNRID = requestData.DiscNRID;
                    creditReq.Item = DSG;
                }
            }

            // An Amex group is added only for non-voice-approved completions and carries the POS
            // data and transaction ID as given.
            if (requestData.CardType.ToUpper() == "AMEX")
            {
                if (requestData.TranType.ToUpper() == "COMPLETION" && !requestData.IsVoiceApprove)
                {
                    AmexGrp amexG = new AmexGrp();
                    amexG.AmExPOSData = requestData.AmExPOSData;
                    amexG.AmExTranID = requestData.AmExTranID;
                    creditReq.Item = amexG;
                }
            }

            // A MasterCard group is added only for non-voice-approved completions and carries just
            // the Banknet data.
            if (requestData.CardType.ToUpper() == "MASTERCARD")
            {
                if (requestData.TranType.ToUpper() == "COMPLETION" && !requestData.IsVoiceApprove)
                {
                    MCGrp MCG = new MCGrp();
                    MCG.BanknetData = requestData.BanknetData;
                    creditReq.Item = MCG;
                }
            }

            // Original-authorization data goes with every voice approval of any TranType and with
            // every completion. Each field is copied only when non-null, so missing ones stay
            // unset on the new group.
            if (requestData.IsVoiceApprove || requestData.TranType.ToUpper() == "COMPLETION")
            {
                OrigAuthGrp OrigAuthG = new OrigAuthGrp();
                if (requestData.OrigAuthID != null)
                {
                    OrigAuthG.OrigAuthID = requestData.OrigAuthID;
                }

                if (requestData.OrigLocalDateTime != null)
                {
                    OrigAuthG.OrigLocalDateTime = requestData.OrigLocalDateTime;
                }

                if (requestData.OrigTranDateTime != null)
                {
                    OrigAuthG.OrigTranDateTime = requestData.OrigTranDateTime;
                }

                if (requestData.OrigSTAN != null)
                {
                    OrigAuthG.OrigSTAN = requestData.OrigSTAN;
                }

                if (requestData.OrigRespCode != null)
                {
                    OrigAuthG.OrigRespCode = requestData.OrigRespCode;
                }

                creditReq.OrigAuthGrp = OrigAuthG;
            }

            // This is the last step, so GetXMLData serializes a message that includes every group
            // attached above.
            gmfMsgVar.Item = creditReq;
        }

        /// <summary>
        /// Example: strUniqueNum "1234", strAppName "My App" and strAppVersion "1.0.2" give "MyApp"
        /// and "102", so the result is "01234VMyAv10". The name must have at least 3 characters and
        /// the version at least 2 once spaces and dots are removed, or Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetClientRef(string strUniqueNum, string strAppName, string strAppVersion)
        {
            string strRetClientRef = string.Empty;
            string strAppNamePart = strAppName.Replace(" ",""); //removes white spaces from app name
            string strAppVersionPart = strAppVersion.Replace(".","");
            strAppVersionPart = strAppVersionPart.Replace(" ",""); //removes white spaces from app version
            strRetClientRef = "0" + strUniqueNum + "V" + strAppNamePart.Substring(0,3)+ "v" + strAppVersionPart.Substring(0,2);
            return strRetClientRef;
        }

        /// <summary>
        /// Serializes gmfMsgVar as UTF-8 into an in-memory buffer and decodes it back into a
        /// string.
        /// </summary>
        public string GetXMLData()
        {
            string strRetXML = null;
            MemoryStream ms = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(gmfMsgVar.GetType());
            XmlTextWriter xw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
            serializer.Serialize(xw, gmfMsgVar);
            // BaseStream returns the stream given to the writer, so ms still refers to the same
            // buffer.
            ms = (MemoryStream)xw.BaseStream;
            UTF8Encoding encoding = new System.Text.UTF8Encoding();
            // ToArray copies the whole buffer whatever the stream position is, so no rewind is
            // needed.
            strRetXML = encoding.GetString(ms.ToArray());
            // Encoding.UTF8 makes the writer emit a byte-order mark, which GetString keeps as a
            // leading U+FEFF character. Dropping the first character removes it, so the text
            // starts at the XML declaration.
            strRetXML = strRetXML.Substring(1, strRetXML.Length - 1);
            return strRetXML;
        }
    }
}
