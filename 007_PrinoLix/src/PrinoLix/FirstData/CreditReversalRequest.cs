/*
 * Builds a reversal or void request for a prior card transaction and renders it as XML text. The
 * constructor reads one RequestData and maps its string codes onto generated message types: a
 * common group that is always present, then card, additional-amount, brand-specific and
 * original-authorization groups chosen by tran type, reversal indicator and card type. It places
 * the finished request body in a GMFMessageVariants root. GetXMLData serializes that root, so it
 * returns the request as the constructor left it.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;


namespace PrinoLix.FirstData
{
    /// <summary>
    /// Holds one request, built once in the constructor; nothing in the class changes it
    /// afterwards.
    /// </summary>
    public class CreditReversalRequest
    {
        /// <summary>
        /// Root object handed to the serializer in GetXMLData; its Item is set to the request body
        /// near the end of the constructor.
        /// </summary>
        GMFMessageVariants gmfMsgVar = new GMFMessageVariants();
        /// <summary>
        /// Request body the constructor fills group by group before it is attached to gmfMsgVar.
        /// </summary>
        VoidTOReversalRequestDetails creditReversalReq = new VoidTOReversalRequestDetails();
        /// <summary>
        /// Each mapping below is a switch on exact text, so a value with no matching case leaves
        /// the target at its enum default, while the matching Specified flag is still set to true.
        /// ToUpper and ToLower are called directly on TenderType, TranType, CardType and ACI, so a
        /// null in any of them throws NullReferenceException.
        /// </summary>
        public CreditReversalRequest(RequestData requestData)
        {
            CommonGrp comGrp = new CommonGrp();
            // TenderType is compared uppercased, so "credit" and "Credit" both map to Credit.
            switch (requestData.TenderType.ToUpper())
            {
                case "CREDIT":
                    comGrp.PymtType = PymtTypeType.Credit;
                    break;
                case "DEBIT":
                    comGrp.PymtType = PymtTypeType.Debit;
                    break;
            }
            comGrp.PymtTypeSpecified = true;

            // TranType is matched the same way. For example, "BalanceInquiry" becomes
            // "BALANCEINQUIRY" and selects TxnTypeType.BalanceInquiry.
            switch (requestData.TranType.ToUpper())
            {
                case "SALE":
                    comGrp.TxnType = TxnTypeType.Sale;
                    break;
                case "REFUND":
                    comGrp.TxnType = TxnTypeType.Refund;
                    break;
                case "AUTHORIZATION":
                    comGrp.TxnType = TxnTypeType.Authorization;
                    break;
                case "COMPLETION":
                    comGrp.TxnType = TxnTypeType.Completion;
                    break;
                case "BALANCEINQUIRY":
                    comGrp.TxnType = TxnTypeType.BalanceInquiry;
                    break;
            }
            comGrp.TxnTypeSpecified = true;


            // ReversalInd is compared through its ToString text uppercased. The same "TIMEOUT"
            // test recurs through the rest of the constructor to decide which optional groups are
            // sent.
            switch (requestData.ReversalInd.ToString().ToUpper())
            {
                case "TIMEOUT":
                    comGrp.ReversalInd = ReversalIndType.Timeout;
                    break;
                case "VOID":
                    comGrp.ReversalInd = ReversalIndType.Void;
                    break;
                case "VOIDFR":
                    comGrp.ReversalInd = ReversalIndType.VoidFr;
                    break;
                case "TORVOID":
                    comGrp.ReversalInd = ReversalIndType.TORVoid;
                    break;
            }
            comGrp.ReversalIndSpecified = true;

            // These values are copied across unchanged with no checks.
            comGrp.LocalDateTime = requestData.LocalDateTime;
            comGrp.TrnmsnDateTime = requestData.TrnmsnDateTime;
            comGrp.STAN = requestData.STAN;
            // RefNum and OrderNum both take the original reference number, which ties the reversal
            // to the transaction it cancels.
            comGrp.RefNum = requestData.OrigRefNum;
            comGrp.OrderNum = requestData.OrigRefNum;
            comGrp.TPPID = requestData.ProjectID;
            comGrp.TermID = requestData.TerminalID;
            comGrp.MerchID = requestData.MerchantID;
            comGrp.MerchCatCode = requestData.MerchCatCode;
            comGrp.POSEntryMode = requestData.POSEntryMode;

            // The POS condition code must arrive as the exact two-character string. "0" or " 00"
            // matches no case, and the field stays at its default.
            switch (requestData.POSCondCode)
            {
                case "00":
                    comGrp.POSCondCode = POSCondCodeType.Item00;
                    break;
                case "01":
                    comGrp.POSCondCode = POSCondCodeType.Item01;
                    break;
                case "02":
                    comGrp.POSCondCode = POSCondCodeType.Item02;
                    break;
                case "03":
                    comGrp.POSCondCode = POSCondCodeType.Item03;
                    break;
                case "04":
                    comGrp.POSCondCode = POSCondCodeType.Item04;
                    break;
                case "05":
                    comGrp.POSCondCode = POSCondCodeType.Item05;
                    break;
                case "06":
                    comGrp.POSCondCode = POSCondCodeType.Item06;
                    break;
                case "08":
                    comGrp.POSCondCode = POSCondCodeType.Item08;
                    break;
                case "59":
                    comGrp.POSCondCode = POSCondCodeType.Item59;
                    break;
                case "71":
                    comGrp.POSCondCode = POSCondCodeType.Item71;
                    break;
            }
            comGrp.POSCondCodeSpecified = true;

            // The terminal category codes listed are 00 through 24 except 19. Any other text,
            // including 19, leaves the default.
            switch (requestData.TermCatCode)
            {
                case "00":
                    comGrp.TermCatCode = TermCatCodeType.Item00;
                    break;
                case "01":
                    comGrp.TermCatCode = TermCatCodeType.Item01;
                    break;
                case "02":
                    comGrp.TermCatCode = TermCatCodeType.Item02;
                    break;
                case "03":
                    comGrp.TermCatCode = TermCatCodeType.Item03;
                    break;
                case "04":
                    comGrp.TermCatCode = TermCatCodeType.Item04;
                    break;
                case "05":
                    comGrp.TermCatCode = TermCatCodeType.Item05;
                    break;
                case "06":
                    comGrp.TermCatCode = TermCatCodeType.Item06;
                    break;
                case "07":
                    comGrp.TermCatCode = TermCatCodeType.Item07;
                    break;
                case "08":
                    comGrp.TermCatCode = TermCatCodeType.Item08;
                    break;
                case "09":
                    comGrp.TermCatCode = TermCatCodeType.Item09;
                    break;
                case "10":
                    comGrp.TermCatCode = TermCatCodeType.Item10;
                    break;
                case "11":
                    comGrp.TermCatCode = TermCatCodeType.Item11;
                    break;
                case "12":
                    comGrp.TermCatCode = TermCatCodeType.Item12;
                    break;
                case "13":
                    comGrp.TermCatCode = TermCatCodeType.Item13;
                    break;
                case "14":
                    comGrp.TermCatCode = TermCatCodeType.Item14;
                    break;
                case "15":
                    comGrp.TermCatCode = TermCatCodeType.Item15;
                    break;
                case "16":
                    comGrp.TermCatCode = TermCatCodeType.Item16;
                    break;
                case "17":
                    comGrp.TermCatCode = TermCatCodeType.Item17;
                    break;
                case "18":
                    comGrp.TermCatCode = TermCatCodeType.Item18;
                    break;
                case "20":
                    comGrp.TermCatCode = TermCatCodeType.Item20;
                    break;
                case "21":
                    comGrp.TermCatCode = TermCatCodeType.Item21;
                    break;
                case "22":
                    comGrp.TermCatCode = TermCatCodeType.Item22;
                    break;
                case "23":
                    comGrp.TermCatCode = TermCatCodeType.Item23;
                    break;
                case "24":
                    comGrp.TermCatCode = TermCatCodeType.Item24;
                    break;
            }
            comGrp.TermCatCodeSpecified = true;

            // Two-digit codes 00 through 11 are accepted. They follow the same exact-match rule as
            // the codes above.
            switch (requestData.TermEntryCapablt)
            {
                case "00":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item00;
                    break;
                case "01":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item01;
                    break;
                case "02":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item02;
                    break;
                case "03":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item03;
                    break;
                case "04":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item04;
                    break;
                case "05":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item05;
                    break;
                case "06":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item06;
                    break;
                case "07":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item07;
                    break;
                case "08":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item08;
                    break;
                case "09":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item09;
                    break;
                case "10":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item10;
                    break;
                case "11":
                    comGrp.TermEntryCapablt = TermEntryCapabltType.Item11;
                    break;
            }
            comGrp.TermEntryCapabltSpecified = true;

            // TxnAmt uses Amount, the same value later copied into AddAmt for reversals that are
            // not timeouts.
            comGrp.TxnAmt = requestData.Amount;
            comGrp.TxnCrncy = requestData.TxnCrncy;

            // Terminal location uses single-digit codes "0" to "3", not the two-digit form used
            // above.
            switch (requestData.TermLocInd)
            {
                case "0":
                    comGrp.TermLocInd = TermLocIndType.Item0;
                    break;
                case "1":
                    comGrp.TermLocInd = TermLocIndType.Item1;
                    break;
                case "2":
                    comGrp.TermLocInd = TermLocIndType.Item2;
                    break;
                case "3":
                    comGrp.TermLocInd = TermLocIndType.Item3;
                    break;
            }
            comGrp.TermLocIndSpecified = true;

            // Card capture capability accepts only "0" or "1".
            switch (requestData.CardCaptCap)
            {
                case "0":
                    comGrp.CardCaptCap = CardCaptCapType.Item0;
                    break;
                case "1":
                    comGrp.CardCaptCap = CardCaptCapType.Item1;
                    break;
            }
            comGrp.CardCaptCapSpecified = true;

            comGrp.GroupID = requestData.GroupID;
            // The common group is attached here, before any optional group is decided.
            creditReversalReq.CommonGrp = comGrp;

            // Card details are sent only for authorizations or timeout reversals. For example, a
            // voided Sale carries no CardGrp.
            if (requestData.TranType.ToUpper() == "AUTHORIZATION" || requestData.ReversalInd.ToString().ToUpper() == "TIMEOUT")
            {
                CardGrp crdGrp = new CardGrp();
                crdGrp.AcctNum = requestData.CardNumber;
                crdGrp.CardExpiryDate = requestData.ExpDate;
                // CardType is lowercased for this switch. The "prepaid closed loop" text sets
                // PPayCL here, but it matches none of the brand groups further down.
                switch (requestData.CardType.ToLower())
                {
                    case "amex":
                        crdGrp.CardType = CardTypeType.Amex;
                        break;
                    case "diners":
                        crdGrp.CardType = CardTypeType.Diners;
                        break;
                    case "mastercard":
                        crdGrp.CardType = CardTypeType.MasterCard;
                        break;
                    case "jcb":
                        crdGrp.CardType = CardTypeType.JCB;
                        break;
                    case "discover":
                        crdGrp.CardType = CardTypeType.Discover;
                        break;
                    case "visa":
                        crdGrp.CardType = CardTypeType.Visa;
                        break;
                    case "prepaid closed loop":
                        crdGrp.CardType = CardTypeType.PPayCL;
                        break;
                }
                crdGrp.CardTypeSpecified = true;
                creditReversalReq.CardGrp = crdGrp;
            }


            // Timeout reversals of an authorization report only partial-authorization capability.
            // This block and the next cannot both run, because one requires TIMEOUT and the other
            // excludes it, so at most one AddtlAmtGrp array is assigned.
            if (requestData.ReversalInd.ToString().ToUpper() == "TIMEOUT" && requestData.TranType.ToUpper() == "AUTHORIZATION")
            {
                AddtlAmtGrp addAmt = new AddtlAmtGrp();
                switch (requestData.PartAuthrztnApprvlCapablt)
                {
                    case "0":
                        addAmt.PartAuthrztnApprvlCapablt = PartAuthrztnApprvlCapabltType.Item0;
                        break;
                    case "1":
                        addAmt.PartAuthrztnApprvlCapablt = PartAuthrztnApprvlCapabltType.Item1;
                        break;
                }
                addAmt.PartAuthrztnApprvlCapabltSpecified = true;
                // The group is wrapped in a one-element array because AddtlAmtGrp is array-typed
                // on the request.
                AddtlAmtGrp[] addAmts = new AddtlAmtGrp[1];
                addAmts[0] = addAmt;
                ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).AddtlAmtGrp = addAmts;
            }

            // Every reversal that is not a timeout sends the full amount and currency again as an
            // additional amount. A timeout of a Sale gets no AddtlAmtGrp at all.
            if (requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT")
            {
                AddtlAmtGrp addAmt = new AddtlAmtGrp();
                addAmt.AddAmt = requestData.Amount;
                addAmt.AddAmtCrncy = requestData.TxnCrncy;
                // Unlike the other mappings, AddAmtType is matched case-sensitively. "cashback"
                // matches nothing and leaves the default type.
                switch (requestData.AddAmtType)
                {
                    case "Cashback":
                        addAmt.AddAmtType = AddAmtTypeType.Cashback;
                        break;
                    case "Surchrg":
                        addAmt.AddAmtType = AddAmtTypeType.Surchrg;
                        break;
                    case "TotalAuthAmt":
                        addAmt.AddAmtType = AddAmtTypeType.TotalAuthAmt;
                        break;
                }
                addAmt.AddAmtTypeSpecified = true;
                AddtlAmtGrp[] addAmts = new AddtlAmtGrp[1];
                addAmts[0] = addAmt;
                ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).AddtlAmtGrp = addAmts;
            }

            // The brand blocks all write the same Item slot. CardType holds one value, so at most
            // one of them runs, and timeout reversals get no brand group.
            if (requestData.CardType.ToUpper() == "VISA" && requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT")
            {
                VisaGrp visaGrp = new VisaGrp();

                // ACI is uppercased before matching, so "r1" selects R1.
                switch (requestData.ACI.ToUpper())
                {
                    case "Y":
                        visaGrp.ACI = ACIType.Y;
                        break;
                    case "R":
                        visaGrp.ACI = ACIType.R;
                        break;
                    case "A":
                        visaGrp.ACI = ACIType.A;
                        break;
                    case "C":
                        visaGrp.ACI = ACIType.C;
                        break;
                    case "E":
                        visaGrp.ACI = ACIType.E;
                        break;
                    case "F":
                        visaGrp.ACI = ACIType.F;
                        break;
                    case "K":
                        visaGrp.ACI = ACIType.K;
                        break;
                    case "N":
                        visaGrp.ACI = ACIType.N;
                        break;
                    case "R1":
                        visaGrp.ACI = ACIType.R1;
                        break;
                    case "S":
                        visaGrp.ACI = ACIType.S;
                        break;
                    case "T":
                        visaGrp.ACI = ACIType.T;
                        break;
                    case "U":
                        visaGrp.ACI = ACIType.U;
                        break;
                    case "V":
                        visaGrp.ACI = ACIType.V;
                        break;
                    case "W":
                        visaGrp.ACI = ACIType.W;
                        break;
                }
                visaGrp.ACISpecified = true;
                // Visa reversals carry the original transaction's identifier.
                visaGrp.TransID = requestData.OrigTransID;
                ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).Item = visaGrp;
            }

            // Discover, Diners and JCB share one DSGrp, filled with the Disc* fields copied as
            // given.
            if (requestData.CardType.ToUpper() == "DISCOVER" || requestData.CardType.ToUpper() == "DINERS" || requestData.CardType.ToUpper() == "JCB")
            {
                // The timeout test is nested here but has the same effect as the combined
                // conditions in the other brand blocks.
                if (requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT")
                {
                    DSGrp dsGrp = new DSGrp();
                    dsGrp.DiscProcCode = requestData.DiscProcCode;
                    dsGrp.DiscPOSEntry = requestData.DiscPOSEntry;
                    dsGrp.DiscRespCode = requestData.DiscRespCode;
                    dsGrp.DiscPOSData = requestData.DiscPOSData;
                    dsGrp.DiscTransQualifier = requestData.DiscTransQualifier;
                    dsGrp.DiscNRID = requestData.DiscNRID;
                    ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).Item = dsGrp;
                }
            }
            // Amex reversals send the original POS data and transaction identifier.
            if (requestData.CardType.ToUpper() == "AMEX" && requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT")
            {
                AmexGrp amexGrp = new AmexGrp();
                amexGrp.AmExPOSData = requestData.AmExPOSData;
                amexGrp.AmExTranID = requestData.AmExTranID;
                ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).Item = amexGrp;
            }
            // Mastercard reversals carry only BanknetData.
            if (requestData.CardType.ToUpper() == "MASTERCARD" && requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT")
            {
                MCGrp mcsGrp = new MCGrp();
                mcsGrp.BanknetData = requestData.BanknetData;
                ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).Item = mcsGrp;
            }
        
            // The request becomes the root's Item. The original-authorization group below is
            // assigned to creditReversalReq afterwards.
            gmfMsgVar.Item = creditReversalReq;
           
            // An OrigAuthGrp is always attached, even when every field below is null and none is
            // copied.
            OrigAuthGrp origGrp = new OrigAuthGrp();

            // The original authorization ID and response code are sent only for reversals that are
            // not timeouts, and only when present.
            if (requestData.ReversalInd.ToString().ToUpper() != "TIMEOUT" && requestData.OrigAuthID != null)
             {
                 origGrp.OrigAuthID = requestData.OrigAuthID;
             }
            // Original local time, transmission time and STAN are copied whenever they are not
            // null, timeout or not.
            if (requestData.OrigLocalDateTime != null)
            {
                origGrp.OrigLocalDateTime = requestData .OrigLocalDateTime;
            }
            if (requestData.OrigTranDateTime != null)
            {
                origGrp.OrigTranDateTime = requestData.OrigTranDateTime;
            }
            if (requestData.OrigSTAN != null)
            {
                origGrp.OrigSTAN = requestData.OrigSTAN;
            }
            if(requestData.ReversalInd.ToString().ToUpper()!="TIMEOUT" && requestData.OrigRespCode!=null)
            {
                origGrp.OrigRespCode = requestData.OrigRespCode;
            }
            ((PrinoLix.FirstData.VoidTOReversalRequestDetails)(creditReversalReq)).OrigAuthGrp = origGrp;

        }
        /// <summary>
        /// Serializes gmfMsgVar with a new XmlSerializer for its runtime type and returns the
        /// result as a string. Each call re-serializes the same object, so repeated calls give the
        /// same text.
        /// </summary>
        public string GetXMLData()
        {
            string xmlOut = null;

            MemoryStream mem = new MemoryStream();
            // The serializer is built from gmfMsgVar's runtime type, so the XML root comes from
            // GMFMessageVariants and its Item holds the reversal body.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.gmfMsgVar.GetType());
            {
                // Encoding.UTF8 makes the writer start the stream with a byte-order mark.
                XmlTextWriter txtwrt = new XmlTextWriter(mem, Encoding.UTF8);

                serializer.Serialize(txtwrt, this.gmfMsgVar);

                // BaseStream is the same MemoryStream passed to the writer, so this reassignment
                // keeps the same buffer.
                mem = (MemoryStream)txtwrt.BaseStream;
                UTF8Encoding utf = new UTF8Encoding();
                // Decoding the raw bytes keeps the byte-order mark as a leading U+FEFF character.
                xmlOut = utf.GetString(mem.ToArray());
                // Drops that first character so the returned text begins at the XML declaration.
                // For example, a 500-character decode returns characters 1 through 499.
                xmlOut = xmlOut.Substring(1, (xmlOut.Length - 1));
            }
            return xmlOut;
        }
    }
}
