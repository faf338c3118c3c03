/*
 * Sends a serialized request message to a remote endpoint by HTTP POST and returns the response
 * payload text, with its status and return codes. The constructor records the result of
 * ProcessRunning.CheckAppRunning and, when that is true, the assembly GUID. SendMessage checks
 * activation, then that flag and the GUID, before it wraps the payload in an envelope, serializes
 * it, posts it and deserializes the reply. When a check fails or any exception occurs, it instead
 * returns a small locally built XML response with a "POS"-prefixed return code and status "OK".
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Firstdata.RapidConnect.Datawire.Xml;
using PrinoLix.FirstData;
using PrinoLix.App_Code;

namespace PrinoLix.FirstData
{
    public class HttpPostHandler
    {
        public bool IsAppRunning { get; set; }

        public string strGUID { get; set; }

        /// <summary>
        /// strGUID stays null when the running check fails, and SendMessage then takes the POS999
        /// branch because it needs both values.
        /// </summary>
        public HttpPostHandler()
        {
            IsAppRunning = ProcessRunning.CheckAppRunning();
            if (IsAppRunning)
            {
                strGUID = ProcessRunning.GetAssemblyGUID();
            }
        }

        /// <summary>
        /// Both out values start empty. On the network path, strStatusCode gets the server's
        /// status, and strReturnCode is set only when that status is "OK" in any letter case.
        /// </summary>
        public string SendMessage(string gmfRequest, RequestData requestData, out string strStatusCode, out string strReturnCode)
        {
            strReturnCode = string.Empty;
            strStatusCode = string.Empty;
            string GmfResponseText = string.Empty;

            try
            {
                // Activation is checked first, so an inactive installation reports POS998 even if
                // the running check also failed.
                if (Activation.CheckActivation())
                {
                    // The GUID is compared with exact string equality, so a value in different
                    // letter case fails and yields POS999.
                    if (IsAppRunning && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00")
                    {
                        Request rapidConnectMessage = new Request();

                        TransactionType trans = new TransactionType();
                        PayloadType payload = new PayloadType();
                        // The payload is sent as element text, so XmlSerializer escapes the
                        // request XML's markup inside the envelope.
                        payload.Encoding = PayloadTypeEncoding.xml_escape;
                        payload.Value = gmfRequest;

                        trans.Payload = payload;
                        trans.ServiceID = "160";

                        rapidConnectMessage.Transaction = trans;

                        ReqClientIDType reqClientID = new ReqClientIDType();
                        reqClientID.App = "RAPIDCONNECTVXN";
                        // Group and merchant IDs are joined directly, then a bar and the terminal
                        // ID follow; for example "G1", "M1" and "T1" give "G1M1|T1".
                        reqClientID.Auth = requestData.GroupID + requestData.MerchantID + "|" + requestData.TerminalID;
                        reqClientID.ClientRef = requestData.ClientRef;
                        reqClientID.DID = requestData.DatawireID;

                        rapidConnectMessage.ReqClientID = reqClientID;
                        rapidConnectMessage.ClientTimeout = requestData.Timeout.ToString();
                        rapidConnectMessage.Version = "3";

                        string strXMLString = null;
                        MemoryStream ms = new MemoryStream();
                        XmlSerializer serializer = new XmlSerializer(rapidConnectMessage.GetType());
                        XmlTextWriter xw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
                        serializer.Serialize(xw, rapidConnectMessage);
                        ms = (MemoryStream)xw.BaseStream;
                        UTF8Encoding encoding = new System.Text.UTF8Encoding();
                        strXMLString = encoding.GetString(ms.ToArray());

                        string strURL = requestData.DatawireURL;
                        // A malformed URL, a connection failure or an HTTP error status throws
                        // here or in GetResponse, and the catch block turns it into POS997.
                        WebRequest request = WebRequest.Create(strURL);
                        request.Method = "POST";
                        byte[] byteArray = Encoding.UTF8.GetBytes(strXMLString);
                        request.ContentType = "text/xml";
                        request.ContentLength = byteArray.Length;
                        ((HttpWebRequest)request).UserAgent = requestData.AppName + "_" + requestData.AppVersionNum;
                        Stream dataStream = request.GetRequestStream();
                        dataStream.Write(byteArray, 0, byteArray.Length);
                        dataStream.Close();
                        WebResponse response = request.GetResponse();
                        dataStream = response.GetResponseStream();
                        StreamReader reader = new StreamReader(dataStream);
                        string responseFromServer = reader.ReadToEnd();
                        reader.Close();
                        dataStream.Close();
                        response.Close();

                        Response responseMessage = new Response();
                        XmlSerializer test = new XmlSerializer(responseMessage.GetType());

                        System.IO.StringReader sr = new System.IO.StringReader(responseFromServer);
                        XmlTextReader reader3 = new XmlTextReader(sr);
                        // A null resolver stops the reader from fetching external resources named
                        // in the reply.
                        reader3.XmlResolver = null;
                        responseMessage = (Response)test.Deserialize(reader3);

                        // If any link in this chain is null, both blocks are skipped, so the
                        // status, return code and response text all stay empty.
                        if (responseMessage != null && responseMessage.Status != null && responseMessage.Status.StatusCode != null)
                        {
                            strStatusCode = responseMessage.Status.StatusCode;
                        }

                        if (responseMessage != null && responseMessage.Status != null && responseMessage.Status.StatusCode != null)
                        {
                            if (responseMessage.Status.StatusCode.Equals("OK", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // TransactionResponse and its Payload are used without null
                                // checks; a reply missing either one throws and is reported as
                                // POS997.
                                strReturnCode = responseMessage.TransactionResponse.ReturnCode;
                                // The deserializer has already unescaped the element text, also
                                // of an xml_escape payload, so the payload is used as read.
                                GmfResponseText = responseMessage.TransactionResponse.Payload.Value;
                            }
                            else
                            {
                                if (GmfResponseText != null)
                                {
                                    // For a non-OK status, the whole raw reply is returned with
                                    // entities turned back. "&amp;" is replaced last, so
                                    // "&amp;lt;" ends as "&lt;" and not "<".
                                    GmfResponseText = responseFromServer.Replace("&gt;", ">").Replace("&lt;", "<").Replace("&amp;", "&");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Callers that test only the status "OK" cannot tell these local results
                        // from a real reply; the POS return code tells them apart.
                        strReturnCode = "POS999";
                        strStatusCode = "OK";
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                        sb.AppendLine("<RespGrp>");
                        sb.AppendLine("<RespCode>POS999</RespCode>");
                        sb.AppendLine("<AddtlRespData>PrinoLix Solutions is not running.</AddtlRespData>");
                        sb.AppendLine("</RespGrp>");
                        GmfResponseText = sb.ToString();
                    }
                }
                else
                {
                    strReturnCode = "POS998";
                    strStatusCode = "OK";
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<RespGrp>");
                    sb.AppendLine("<RespCode>POS998</RespCode>");
                    sb.AppendLine("<AddtlRespData>PrinoLix Solutions is not properly activated.</AddtlRespData>");
                    sb.AppendLine("</RespGrp>");
                    GmfResponseText = sb.ToString();
                }
            }
            catch (Exception exc)
            {
                // The exception message is inserted without escaping, so markup characters in it
                // end up unescaped in the returned XML.
                strReturnCode = "POS997";
                strStatusCode = "OK";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                sb.AppendLine("<RespGrp>");
                sb.AppendLine("<RespCode>POS997</RespCode>");
                sb.AppendLine("<AddtlRespData>" + exc.Message + "</AddtlRespData>");
                sb.AppendLine("</RespGrp>");
                GmfResponseText = sb.ToString();
            }

            return GmfResponseText;
        }
    }
}
