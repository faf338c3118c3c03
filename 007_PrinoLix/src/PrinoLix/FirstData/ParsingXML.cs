/*
 * Turns an XML transaction response into a flat ResponseData object. The XML is loaded into a
 * DataSet, where each element group such as RespGrp, CommonGrp or VisaGrp becomes a table, and
 * values are read from the first row of each. The RespCode in RespGrp picks the path. Codes 000
 * and 002 get either a full mapping of response and card-brand fields or, for balance inquiries,
 * only the additional amount. Any other code copies just the response code and error text. Several
 * fields are copied from the RequestData passed in rather than from the XML, so that request
 * should be the one this response answers.
 */
using System;

namespace PrinoLix.FirstData
{
    using System.Data;
    using System.IO;
    using System.Xml;

    public static class ParsingXML
    {
        /// <summary>
        /// RespGrp row 0 is read before anything else, so the XML must contain a RespGrp element;
        /// without it the table lookup yields null and the call throws. Fields that no branch
        /// assigns stay null in the returned object.
        /// </summary>
        public static ResponseData ParseXMLResponseData(RequestData requestData, string xmlSerializedTransResp)
        {
            ResponseData responseData = new ResponseData();  //hold the response values

            DataSet dsResponse;
            dsResponse = new DataSet();

            TextReader sReader = new StringReader(xmlSerializedTransResp);

            // Setting XmlResolver to null stops the reader from resolving external entities or
            // DTDs referenced in the response text.
            XmlReader xReader = new XmlTextReader(sReader) { XmlResolver = null };
            // ReadXml infers the schema: each repeated element becomes a table named after it and
            // its child elements become columns, which is why later code tests Columns.Contains
            // before reading optional values.
            dsResponse.ReadXml(xReader);

            // Exact string equality, so only "000" or "002" take this branch; an empty RespCode or
            // any other value goes to the else branch.
            if ((dsResponse.Tables["RespGrp"].Rows[0]["RespCode"].ToString() == "000") || (dsResponse.Tables["RespGrp"].Rows[0]["RespCode"].ToString() == "002"))  //declined and approved needs manual offline response also to be populated
            {
                // TranType is upper-cased before every comparison, so casing does not matter; the
                // CardType checks below are case-sensitive.
                if (requestData.TranType.ToUpper() != "BALANCEINQUIRY")  // parse this field only when doing regular transactions
                {
                    responseData.ACI = "";
                    responseData.TransID = "";
                    responseData.SourceReasonCode = "";
                    responseData.CardLevelResult = "";
                    responseData.DiscTransQualifier = "";
                    responseData.DiscNRID = "";

                    responseData.RespCode = dsResponse.Tables["RespGrp"].Rows[0]["RespCode"].ToString();

                    // Brand data is read only when ReversalInd is null. RecordNo and TransID are
                    // reused to carry brand-specific values, here DiscProcCode and DiscPOSEntry.
                    if ((requestData.CardType == "Discover") || (requestData.CardType == "Diners") || (requestData.CardType == "JCB"))
                    {
                        if ((requestData.TranType.ToUpper() == "AUTHORIZATION") && (requestData.ReversalInd == null))
                        {
                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscProcCode"))
                            {
                                responseData.RecordNo = dsResponse.Tables["DSGrp"].Rows[0]["DiscProcCode"].ToString();
                            }

                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscPOSEntry"))
                            {
                                responseData.TransID = dsResponse.Tables["DSGrp"].Rows[0]["DiscPOSEntry"].ToString();
                            }

                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscRespCode"))
                            {
                                responseData.DiscRespCode = dsResponse.Tables["DSGrp"].Rows[0]["DiscRespCode"].ToString();
                            }

                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscPOSData"))
                            {
                                responseData.DiscPOSData = dsResponse.Tables["DSGrp"].Rows[0]["DiscPOSData"].ToString();
                            }

                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscTransQualifier"))
                            {
                                responseData.DiscTransQualifier = dsResponse.Tables["DSGrp"].Rows[0]["DiscTransQualifier"].ToString();
                            }
                            if (dsResponse.Tables["DSGrp"].Columns.Contains("DiscNRID"))
                            {
                                responseData.DiscNRID = dsResponse.Tables["DSGrp"].Rows[0]["DiscNRID"].ToString();
                            }
                        }
                    }

                    if (requestData.CardType == "Amex")
                    {
                        if ((requestData.TranType.ToUpper() == "AUTHORIZATION") && (requestData.ReversalInd == null))
                        {
                            // Unlike the other brands, these AmexGrp columns are read without
                            // Columns.Contains checks, so AmExPOSData and AmExTranID must both be
                            // present.
                            responseData.RecordNo = dsResponse.Tables["AmexGrp"].Rows[0]["AmExPOSData"].ToString();  //populate response info regardless of approved or declined
                            responseData.TransID = dsResponse.Tables["AmexGrp"].Rows[0]["AmExTranID"].ToString();
                        }
                    }

                    if ((requestData.CardType == "MasterCard") && (requestData.TranType.ToUpper() == "AUTHORIZATION") && (requestData.ReversalInd == null))
                    {
                        if (dsResponse.Tables["MCGrp"].Columns.Contains("BanknetData"))
                        {
                            responseData.RecordNo = dsResponse.Tables["MCGrp"].Rows[0]["BanknetData"].ToString();
                        }
                    }

                    // Returns take the approval date of the original transaction; every other type
                    // uses the request's own local time.
                    if (requestData.TranType.ToUpper() == "RETURN")
                        responseData.ApprovedDate = requestData.OrigApprovedDate;
                    else
                        responseData.ApprovedDate = requestData.LocalDateTime;

                    responseData.STAN = requestData.STAN;

                    responseData.RefNum = dsResponse.Tables["CommonGrp"].Rows[0]["RefNum"].ToString();

                    // This runs after the brand blocks, so a TransID column in VisaGrp overwrites
                    // any TransID set from Discover or Amex data.
                    if ((requestData.TranType.ToUpper() == "AUTHORIZATION") || (requestData.TranType.ToUpper() == "COMPLETION"))
                    {
                        responseData.AuthID = dsResponse.Tables["RespGrp"].Rows[0]["AuthID"].ToString();

                        // The table collection returns null for a missing table, so the Visa group
                        // is optional here.
                        if (dsResponse.Tables["VisaGrp"] != null)
                        {
                            if (dsResponse.Tables["VisaGrp"].Columns.Contains("ACI"))
                            {
                                responseData.ACI = dsResponse.Tables["VisaGrp"].Rows[0]["ACI"].ToString();
                            }

                            if (dsResponse.Tables["VisaGrp"].Columns.Contains("TransID"))
                            {
                                responseData.TransID = dsResponse.Tables["VisaGrp"].Rows[0]["TransID"].ToString();
                            }

                            if (dsResponse.Tables["VisaGrp"].Columns.Contains("SourceReasonCode"))
                            {
                                responseData.SourceReasonCode = dsResponse.Tables["VisaGrp"].Rows[0]["SourceReasonCode"].ToString();
                            }

                            if (dsResponse.Tables["VisaGrp"].Columns.Contains("CardLevelResult"))
                            {
                                responseData.CardLevelResult = dsResponse.Tables["VisaGrp"].Rows[0]["CardLevelResult"].ToString();
                            }
                        }
                    }
                    else
                    {
                        responseData.AuthID = "";
                        responseData.ACI = "";
                        responseData.TransID = "";
                    }

                    responseData.POSEntryMode = requestData.POSEntryMode;
                    responseData.TenderType = requestData.TenderType;
                    responseData.IsVoiceApprove = requestData.IsVoiceApprove;

                    double dataFormat = 0.00;
                    // TxnAmt arrives in minor units: "1234567" / 100 = 12345.67, formatted as
                    // "12,345.67"; "12345" gives "123.45". Parsing and formatting use the current
                    // culture.
                    dataFormat = Convert.ToDouble(dsResponse.Tables["CommonGrp"].Rows[0]["TxnAmt"].ToString()) / 100;
                    responseData.TxnAmt = dataFormat.ToString("###,##0.#0");

                    responseData.OrderNum = dsResponse.Tables["CommonGrp"].Rows[0]["OrderNum"].ToString();
                    responseData.TrnmsnDateTime = dsResponse.Tables["CommonGrp"].Rows[0]["TrnmsnDateTime"].ToString();
                    responseData.TxnCrncy = dsResponse.Tables["CommonGrp"].Rows[0]["TxnCrncy"].ToString();
                    responseData.AddtlRespData = dsResponse.Tables["RespGrp"].Rows[0]["AddtlRespData"].ToString();

                    responseData.TranType = requestData.TranType;
                }//end balance inquiry 
                else
                {
                    // Balance inquiries fill only AddAmt and leave RespCode and all other fields
                    // null. The value is divided by 100 and printed with the default format, so
                    // "2550" becomes "25.5", without the grouping or fixed decimals used for
                    // TxnAmt.
                    responseData.AddAmt = (Convert.ToDouble(dsResponse.Tables["AddtlAmtGrp"].Rows[0]["AddAmt"].ToString()) / 100).ToString();  //balance inquiry
                }
            }//end for approved and offline approved ("RespCode"==00 or "RespCode"==02)
            else
            {
                //e.g. When SSL Certification failed, TCP Connection failed.  The RespCode is empty while RespGorup exist, but AddtlRespData contains error strings.  That's why I have to check Columns "RspCode" and "AddtlRespData"
                if (dsResponse.Tables["RespGrp"].Columns.Contains("AddtlRespData"))
                {
                    responseData.RespCode = dsResponse.Tables["RespGrp"].Rows[0]["RespCode"].ToString();
                    responseData.AddtlRespData = dsResponse.Tables["RespGrp"].Rows[0]["AddtlRespData"].ToString();
                }
                else
                {

                    responseData.RespCode = dsResponse.Tables["RespGrp"].Rows[0]["RespCode"].ToString();
                    if (dsResponse.Tables["RespGrp"].Columns.Contains("ErrorData"))
                    {
                        responseData.ErrorData = dsResponse.Tables["RespGrp"].Rows[0]["ErrorData"].ToString();
                    }
                }
            }// end bucket response for other than approved and offline approved response ("RespCode"!=00 or "RespCode"!=02)

            // The readers are closed and the DataSet cleared only after every value has been
            // copied out as a string, so nothing in responseData depends on them.
            sReader.Close();
            xReader.Close();
            dsResponse.Clear();

            return responseData;
        }

    }
}
