/*
 * Turns a request object into a flat list of numeric field codes and values, hands it to a
 * DialUpOperation for one dial-up exchange, and parses the reply string back into a response
 * object. Both public transaction methods run convertRequest, then DoDialUpTran, then a reply
 * parser, in that order. They rely on the DialUpOperation that the constructor creates, so a
 * failed construction leaves nothing to call. Field codes come from Utility enums matched by name
 * to properties through reflection. Reply tokens are separated by character 28 (CH_FS).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObvoTro
{
    public class DialupTransactionAPI
    {
        private const char CH_FS = (char)28;
        private DialUpOperation dOperation;
        private DialupSettings dSetting;

        /// <summary>
        /// Rejects a null or empty ModemPortName or PrimaryDialNumber before building
        /// DialUpOperation. Every failure, including a null setting or one thrown by
        /// DialUpOperation, is rethrown as a plain Exception whose message gains the prefix
        /// "DialupTransactionAPI: ".
        /// </summary>
        public DialupTransactionAPI(DialupSettings setting)
        {
            try
            {
                if (String.IsNullOrEmpty(setting.ModemPortName))
                {
                    throw new Exception("Modem port is not set.");
                }
                if (String.IsNullOrEmpty(setting.PrimaryDialNumber))
                {
                    throw new Exception("Primary dial number is not set.");
                }
                dSetting = setting;
                dOperation = new DialUpOperation(dSetting);
            }
            catch (Exception ex)
            {
                throw new Exception("DialupTransactionAPI: " + ex.Message);
            }
        }

        /// <summary>
        /// Any exception from conversion, dialing or parsing is caught here. It comes back as a
        /// fresh UCResponse whose only set property is ErrorMessage, so callers check ErrorMessage
        /// before trusting the other fields.
        /// </summary>
        public UCResponse doTransaction(UCRequest dReq)
        {
            List<String> rawReq;
            UCResponse errRes;
            try
            {
                rawReq = new List<String>();
                rawReq = convertRequest(dReq, typeof(Utility.UCRequestField));

                return convertResponse(dOperation.DoDialUpTran(true, rawReq));
            }
            catch (Exception ex)
            {
                errRes = new UCResponse();
                errRes.ErrorMessage = ex.Message;
                return errRes;
            }

        }

        /// <summary>
        /// Same flow as doTransaction, except that the outgoing list starts with the marker
        /// "Flexgift" and a failure is reported as ResultCode "-100" with the exception text in
        /// ResponseMessage.
        /// </summary>
        public FlexgiftResponse doFlexgiftTransaction(FlexgiftRequest fReq)
        {
            List<String> rawReq;
            FlexgiftResponse errRes;
            try
            {
                rawReq = new List<String>();
                rawReq = convertRequest(fReq, typeof(Utility.FlexgiftRequestField));

                return convertFlexgiftResponse(dOperation.DoDialUpTran(true, rawReq));
            }
            catch (Exception ex)
            {
                errRes = new FlexgiftResponse();
                errRes.ResultCode = "-100";
                errRes.ResponseMessage = ex.Message;
                return errRes;
            }

        }

        /// <summary>
        /// Builds the list as code/value pairs. For each readable property whose value is non-null
        /// and not empty, it appends the integer of the same-named member of fieldType, then the
        /// value's text. For example, Amount = "1000" with a member value of 5 adds "5", "1000".
        /// Unset fields are left out entirely, and pair order follows GetProperties.
        /// </summary>
        private List<string> convertRequest(Object obj, Type fieldType)
        {
            List<string> rawReq;
            int iVal;
            List<string> ret;
            try
            {
                rawReq = new List<String>();
                if (fieldType == typeof(Utility.FlexgiftRequestField)) {
                    rawReq.Add("Flexgift");
                }

                foreach (System.Reflection.PropertyInfo prop in obj.GetType().GetProperties())
                {
                    if ((prop.CanRead) && (prop.GetValue(obj, null) != null) && (prop.GetValue(obj, null).ToString() != ""))
                    {

                        // Enum.Parse is case-sensitive here. A non-empty property with no
                        // same-named member throws ArgumentException, which surfaces with the
                        // prefix "convertRequest: ".
                        iVal = (int)Enum.Parse(fieldType, prop.Name);
                        rawReq.Add(iVal.ToString());
                        rawReq.Add(prop.GetValue(obj, null).ToString());
                    }
                }
                ret = rawReq;
            }
            catch (Exception ex)
            {
                throw new Exception("convertRequest: "+ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Splits the reply on CH_FS, then treats each odd-index token as a value and the token
        /// before it as its code. For 3, char 28, 12, char 28, 7, char 28, ABC the pairs are (3,
        /// "12") and (7, "ABC"). An empty reply yields one token and an all-null response. A
        /// trailing unpaired token is ignored, and a repeated code overwrites the earlier value.
        /// </summary>
        private UCResponse convertResponse(String sRes)
        {
            UCResponse objRes;
            char[] separator;
            String[] vRes;
            int i;
            UCResponse ret;
            try
            {
                objRes = new UCResponse();
                separator = new char[] { CH_FS, };
                vRes = sRes.Split(separator);
                for (i = 0; i < vRes.Count(); i++)
                {
                    if ((i % 2) == 1)
                    {
                        foreach (System.Reflection.PropertyInfo prop in objRes.GetType().GetProperties())
                        {
                            // The code is re-parsed for every property. A non-numeric code throws
                            // FormatException and one outside the Int16 range throws
                            // OverflowException; both are rethrown with the prefix
                            // "convertResponse: ".
                            int tmp = Convert.ToInt16(vRes[i - 1]);
                            // Enum.GetName returns null for a code with no member, so no property
                            // name matches and that pair is silently dropped.
                            if ((prop.Name == Enum.GetName(typeof(Utility.UCResponseField), tmp)) && (prop.CanWrite))
                            {
                                if (prop.PropertyType.IsEnum)
                                {
                                    prop.SetValue(objRes, Enum.Parse(prop.PropertyType, vRes[i]), null);
                                }
                                else
                                {
                                    prop.SetValue(objRes, Convert.ChangeType(vRes[i], prop.PropertyType), null);
                                }
                            }
                        }
                    }
                }
                ret = objRes;
            }
            catch (Exception ex)
            {
                throw new Exception("convertResponse: "+ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Same parsing as convertResponse, but matched against FlexgiftResponseField and filling a
        /// FlexgiftResponse.
        /// </summary>
        private FlexgiftResponse convertFlexgiftResponse(String sRes)
        {
            FlexgiftResponse objRes;
            char[] separator;
            String[] vRes;
            int i;
            FlexgiftResponse ret;
            try
            {
                objRes = new FlexgiftResponse();
                separator = new char[] { CH_FS, };

                vRes = sRes.Split(separator);
                for (i = 0; i < vRes.Count(); i++)
                {
                    if ((i % 2) == 1)
                    {
                        foreach (System.Reflection.PropertyInfo prop in objRes.GetType().GetProperties())
                        {
                            int tmp = Convert.ToInt16(vRes[i - 1]);
                            if ((prop.Name == Enum.GetName(typeof(Utility.FlexgiftResponseField), tmp)) && (prop.CanWrite))
                            {
                                if (prop.PropertyType.IsEnum)
                                {
                                    prop.SetValue(objRes, Enum.Parse(prop.PropertyType, vRes[i]), null);
                                }
                                else
                                {
                                    prop.SetValue(objRes, Convert.ChangeType(vRes[i], prop.PropertyType), null);
                                }
                            }
                        }
                    }
                }
                ret = objRes;
            }
            catch (Exception ex)
            {
                throw new Exception("convertFlexgiftResponse: " + ex.Message);
            }
            return ret;
        }

    }
}
