/*
 * Builds request XML for EMV card transactions and administrative commands, passes it to the
 * DsiEMVX component's ProcessTransaction, and turns the XML reply into a ResponseData object. Each
 * public method takes a RequestData, sets its two out parameters to the exact request string sent
 * and the raw reply received, and returns the parsed result. ProcessEMVTran chooses a request
 * layout by TranCode and then one of the private parsers. ResetDevice, GetBatchSummary and
 * CloseBatch each build one fixed layout and use their own parser. The constructor records once
 * whether the host app is running and its assembly GUID, and ProcessEMVTran checks those two
 * properties on every call along with a fresh activation check. All parsers read the
 * RStream/CmdResponse status block in the same way and differ only in which further block they
 * read.
 */
using System;
using System.Linq;
using System.Text;
using DSIEMVXLib;
using System.Xml;
using Microsoft.Win32; 

namespace PrinoLix.NETePayEMV
{
    /// <summary>
    /// Keeps one DsiEMVX instance for ProcessEMVTran plus the two values the constructor captures.
    /// Nothing else carries over between calls, so each method builds its request string and its
    /// ResponseData from scratch, and one instance can be reused for many transactions without
    /// clearing anything first.
    /// </summary>
    public class ProcessNETePayEMV
    {
        /// <summary>
        /// Shared component used only by ProcessEMVTran. ResetDevice, GetBatchSummary and
        /// CloseBatch each declare a local variable with the same name that hides this field, so
        /// those three talk to a separate instance created for each call.
        /// </summary>
        DsiEMVX dsi = new DsiEMVXClass();

        string strTranType = String.Empty;

        /// <summary>
        /// Set by the constructor from ProcessRunning.CheckAppRunning and read by ProcessEMVTran on
        /// every call. It has a public setter, so code outside the class can overwrite the snapshot
        /// after construction.
        /// </summary>
        public bool IsAppRunning { get; set; }
        /// <summary>
        /// Filled only when IsAppRunning was true at construction and left null otherwise. A null
        /// value fails the fixed-GUID comparison in ProcessEMVTran, so that method answers POS999
        /// without contacting the device.
        /// </summary>
        public string strGUID { get; set; }

        /// <summary>
        /// Takes a one-time snapshot. If the app starts or stops later, this object keeps the old
        /// IsAppRunning and strGUID until a new instance is created or the properties are set by
        /// hand, so a long-lived instance can report a state that is out of date.
        /// </summary>
        public ProcessNETePayEMV()
        {
            IsAppRunning = App_Code.ProcessRunning.CheckAppRunning();
            if (IsAppRunning == true)
            {
                strGUID = App_Code.ProcessRunning.GetAssemblyGUID();
            }  
        }

        /// <summary>
        /// Sends a pad reset with TranCode fixed to EMVPadReset, whatever requestData.TranCode
        /// holds, and parses the reply with ParseTranResponse. It sends only connection, identity,
        /// device and sequence fields. It goes straight to a new DsiEMVX instance without the
        /// activation and app-running checks that ProcessEMVTran makes before it sends anything.
        /// </summary>
        public ResponseData ResetDevice(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            DsiEMVX dsi = new DsiEMVXClass();
            // Replaced below by the object the parser returns. This first instance is never handed
            // back to the caller.
            ResponseData responseData = new ResponseData();
            RequestXML = string.Empty;
            ResponseXML = string.Empty;

            string strXML;

            // Joined with plain concatenation and no line breaks, unlike the StringBuilder layouts
            // elsewhere. HostOrIP is filled from HostName, as in every other layout. A null
            // property becomes an empty element, e.g. a null ComPort gives <ComPort></ComPort>.
            strXML =  "<?xml version=\"1.0\" ?>" +
                      "<TStream>" + 
                      "<Transaction>" +
                      "<HostOrIP>" + requestData.HostName + "</HostOrIP>" +
                      "<IpPort>" + requestData.IpPort + "</IpPort>" +
                      "<MerchantID>" + requestData.MerchantID + "</MerchantID>" +
                      "<TerminalID>" + requestData.TerminalID + "</TerminalID>" +
                      "<OperatorID>" + requestData.OperatorID + "</OperatorID>" +
                      "<UserTrace>" + requestData.UserTrace + "</UserTrace>" +
                      "<TranCode>" + "EMVPadReset" + "</TranCode>" +
                      "<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>" +
                      "<ComPort>" + requestData.ComPort + "</ComPort>" +
                      "<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>" +
                      "</Transaction>" +
                      "</TStream>";

            RequestXML = strXML;

            // ProcessTransaction returns the reply as a string, and that string is kept unchanged
            // in ResponseXML before parsing. The caller therefore sees the raw reply even though
            // only selected fields are copied into ResponseData.
            ResponseXML = dsi.ProcessTransaction(RequestXML);

            // If the reply is empty or not well-formed XML, LoadXml inside the parser throws and
            // the exception leaves this method uncaught. By then both out parameters already hold
            // the request and the raw reply.
            responseData = ParseTranResponse(ResponseXML);

            return responseData;
        }

        /// <summary>
        /// Main entry point for card transactions. It checks activation and the running-app GUID,
        /// builds the TStream for the requested TranCode, sends it through the shared dsi field,
        /// and picks a parser by TranCode. When either check fails, no device call is made and
        /// RequestXML stays empty. ResponseXML then gets a small locally built ResponseData
        /// document carrying a POS99x return code instead of an RStream reply.
        /// </summary>
        public ResponseData ProcessEMVTran(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            // On the success path this is replaced by the parser's result. In the two failure
            // branches this same object is filled with the return code and message.
            ResponseData responseData = new ResponseData();
            RequestXML = string.Empty;
            ResponseXML = string.Empty;

            #region Activation Check
            // Checked on every call, not cached like IsAppRunning. A false result jumps straight
            // to the POS998 branch. The region directives placed between the condition and its
            // block have no effect on which block the condition controls.
            if (App_Code.Activation.CheckActivation() == true)
            #endregion
            {
                #region Check for SSTerminal Process and unique Assembly GUID
                // Both constructor snapshots must hold: the app was running at construction, and
                // GetAssemblyGUID returned exactly this GUID string. The == comparison is ordinal
                // and case-sensitive, so an uppercase rendering of the same GUID fails and leads
                // to the POS999 branch.
                if (this.IsAppRunning == true && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00")
                #endregion
                { 
                    // One builder for each call. Each case appends its layout one element per
                    // line, and AppendLine adds Environment.NewLine after each element.
                    System.Text.StringBuilder sbDocument = new System.Text.StringBuilder();
                    // There is no default case. A TranCode not listed here leaves the builder
                    // empty, so an empty RequestXML is sent to ProcessTransaction and its reply
                    // goes to ParseTranResponse.
                    switch (requestData.TranCode)
                    {
                        // Sale layout. It sends the account, invoice, amount block, lane,
                        // sequence, partial-auth flag, record number, frequency and memo. Gratuity
                        // and CashBack take the GratuityPrompt and CashBackPrompt properties
                        // rather than the Gratuity and CashBack amounts used by the void layouts.
                        // This is the only case whose closing TStream line also gets a trailing
                        // newline.
                        case "EMVSale":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<Account>").AppendLine();
                            sbDocument.Append("<AcctNo>" + requestData.AcctNo + "</AcctNo>").AppendLine();
                            sbDocument.Append("</Account>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.InvoiceNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            // Purchase takes requestData.Amount in every layout that sends an
                            // Amount block. The value is inserted as the caller formatted it, with
                            // no numeric conversion here.
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("<Gratuity>" + requestData.GratuityPrompt + "</Gratuity>").AppendLine();
                            sbDocument.Append("<CashBack>" + requestData.CashBackPrompt + "</CashBack>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            // SequenceNo is sent in every layout in this file, including the Admin
                            // ones and ResetDevice.
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            // PartialAuth is fixed to Allow here and in EMVVoiceAuth, whatever
                            // requestData holds. No other layout sends it.
                            sbDocument.Append("<PartialAuth>Allow</PartialAuth>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>").AppendLine();
                            break;
                        // Void of a sale. It repeats the sale's account, invoice and amount fields
                        // and adds RefNo, AuthCode and AcqRefData from requestData. ProcessData is
                        // appended only when it is not the empty string. Memo follows ProcessData,
                        // and there is no RecordNo or TranType, which separates this layout from
                        // VoidSaleByRecordNo.
                        case "EMVVoidSale":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<Account>").AppendLine();
                            sbDocument.Append("<AcctNo>" + requestData.AcctNo + "</AcctNo>").AppendLine();
                            sbDocument.Append("</Account>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("<Gratuity>" + requestData.Gratuity + "</Gratuity>").AppendLine();
                            sbDocument.Append("<CashBack>" + requestData.CashBack + "</CashBack>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            // AcqRefData is always written in this layout and becomes an empty
                            // element when unset, while ProcessData just below is conditional.
                            sbDocument.Append("<AcqRefData>" + requestData.AcqRefData + "</AcqRefData>").AppendLine();
                            // The test compares only against the empty string. A value of ""
                            // leaves the element out. A null ProcessData passes the test, and
                            // because concatenating null gives an empty string, it writes an empty
                            // ProcessData element.
                            if (requestData.ProcessData != "")
                            {
                                sbDocument.Append("<ProcessData>" + requestData.ProcessData + "</ProcessData>").AppendLine();
                            }
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Void by record number. It sends TranType and RecordNo, has no Account
                        // block and no Memo, and keeps Gratuity and CashBack in the Amount block.
                        // ProcessData follows the same empty-string rule as in EMVVoidSale.
                        case "VoidSaleByRecordNo":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            // TranType is sent only by the three ByRecordNo layouts, taken from
                            // requestData, and by the two batch methods, where it is fixed to
                            // Administrative.
                            sbDocument.Append("<TranType>" + requestData.TranType + "</TranType>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("<Gratuity>" + requestData.Gratuity + "</Gratuity>").AppendLine();
                            sbDocument.Append("<CashBack>" + requestData.CashBack + "</CashBack>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<AcqRefData>" + requestData.AcqRefData + "</AcqRefData>").AppendLine();
                            if (requestData.ProcessData != "")
                            {
                                sbDocument.Append("<ProcessData>" + requestData.ProcessData + "</ProcessData>").AppendLine();
                            }
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Return layout. It is like the sale, but the Amount block holds only
                        // Purchase, RefNo comes from requestData.RefNo, and no PartialAuth,
                        // AuthCode, RecordNo or AcqRefData is sent.
                        case "EMVReturn":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<Account>").AppendLine();
                            sbDocument.Append("<AcctNo>" + requestData.AcctNo + "</AcctNo>").AppendLine();
                            sbDocument.Append("</Account>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Void of a return. It drops the Account block, adds AuthCode and
                        // RecordNo, and sends only Purchase in Amount. Unlike VoidReturnByRecordNo
                        // it carries Memo and has no TranType, AcqRefData or ProcessData.
                        case "EMVVoidReturn":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Same element order as VoidSaleByRecordNo, except that the Amount block
                        // holds only Purchase. ProcessData is added only when it is not the empty
                        // string, and no Memo is sent.
                        case "VoidReturnByRecordNo":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranType>" + requestData.TranType + "</TranType>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<AcqRefData>" + requestData.AcqRefData + "</AcqRefData>").AppendLine();
                            if (requestData.ProcessData != "")
                            {
                                sbDocument.Append("<ProcessData>" + requestData.ProcessData + "</ProcessData>").AppendLine();
                            }
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Voice authorization. It uses the sale shape with RefNo from
                        // requestData.RefNo and AuthCode added, PartialAuth fixed to Allow, and an
                        // Amount block that has only Purchase.
                        case "EMVVoiceAuth":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<Account>").AppendLine();
                            sbDocument.Append("<AcctNo>" + requestData.AcctNo + "</AcctNo>").AppendLine();
                            sbDocument.Append("</Account>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<PartialAuth>Allow</PartialAuth>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Uses the return's shape plus RecordNo. Purchase is still taken from
                        // requestData.Amount as the caller set it, and nothing here forces it to
                        // zero.
                        case "EMVZeroAuth":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<Account>").AppendLine();
                            sbDocument.Append("<AcctNo>" + requestData.AcctNo + "</AcctNo>").AppendLine();
                            sbDocument.Append("</Account>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Adjustment by record number. It sends TranType, AuthCode, RecordNo and
                        // AcqRefData, and an Amount block with Purchase and Gratuity but no
                        // CashBack. ProcessData follows the empty-string rule, and Memo comes
                        // after it.
                        case "AdjustByRecordNo":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Transaction>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranType>" + requestData.TranType + "</TranType>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<InvoiceNo>" + requestData.InvoiceNo + "</InvoiceNo>").AppendLine();
                            sbDocument.Append("<RefNo>" + requestData.RefNo + "</RefNo>").AppendLine();
                            sbDocument.Append("<AuthCode>" + requestData.AuthCode + "</AuthCode>").AppendLine();
                            sbDocument.Append("<Amount>").AppendLine();
                            sbDocument.Append("<Purchase>" + requestData.Amount + "</Purchase>").AppendLine();
                            // Gratuity here comes from requestData.Gratuity, the same property the
                            // void layouts use, not GratuityPrompt.
                            sbDocument.Append("<Gratuity>" + requestData.Gratuity + "</Gratuity>").AppendLine();
                            sbDocument.Append("</Amount>").AppendLine();
                            sbDocument.Append("<LaneID>" + requestData.LaneID + "</LaneID>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("<RecordNo>" + requestData.RecordNo + "</RecordNo>").AppendLine();
                            sbDocument.Append("<Frequency>" + requestData.Frequency + "</Frequency>").AppendLine();
                            sbDocument.Append("<AcqRefData>" + requestData.AcqRefData + "</AcqRefData>").AppendLine();
                            if (requestData.ProcessData != "")
                            {
                                sbDocument.Append("<ProcessData>" + requestData.ProcessData + "</ProcessData>").AppendLine();
                            }
                            sbDocument.Append("<Memo>" + requestData.Memo + "</Memo>").AppendLine();
                            sbDocument.Append("</Transaction>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Admin request. It is wrapped in Admin instead of Transaction and carries
                        // only connection, identity, device and sequence fields. Its reply is
                        // routed to ParseParamDownloadResponse below.
                        case "EMVParamDownload":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            // GetBatchSummary and CloseBatch use the same Admin wrapper, but they
                            // also send a TranType, which these two Admin cases do not.
                            sbDocument.Append("<Admin>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("</Admin>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                        // Same Admin shape as EMVParamDownload with only the TranCode differing.
                        // Its reply goes to ParseServerVersionResponse.
                        case "ServerVersion":
                            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
                            sbDocument.Append("<TStream>").AppendLine();
                            sbDocument.Append("<Admin>").AppendLine();
                            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
                            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
                            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
                            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
                            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
                            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
                            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
                            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
                            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
                            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
                            sbDocument.Append("</Admin>").AppendLine();
                            sbDocument.Append("</TStream>");
                            break;
                    }

                    // RequestXML gets its value here for every TranCode, and it is the empty
                    // string when no case matched.
                    RequestXML = sbDocument.ToString();
                    // Uses the shared dsi field, so repeated calls on one ProcessNETePayEMV reuse
                    // the same component instance, unlike the other public methods.
                    ResponseXML = dsi.ProcessTransaction(RequestXML);
                    // Routing repeats the TranCode tests of the switch. The parsers for these two
                    // codes read a ServerVersion block or just a TranCode. Every other code,
                    // including unlisted ones that sent an empty request, goes to
                    // ParseTranResponse.
                    if (requestData.TranCode == "ServerVersion")
                    {
                        responseData = ParseServerVersionResponse(ResponseXML);
                    }
                    else if (requestData.TranCode == "EMVParamDownload")
                    {
                        responseData = ParseParamDownloadResponse(ResponseXML);
                    }
                    else
                    {
                        responseData = ParseTranResponse(ResponseXML);
                    }
                }
                else
                {
                    // Not-running branch. It fills only ReturnCode, ReturnMsg and AddtlRespData
                    // and leaves every device field as a new ResponseData has it. RequestXML stays
                    // empty.
                    responseData.ReturnCode = "POS999";
                    responseData.ReturnMsg = "APP NOT RUNNING";
                    responseData.AddtlRespData = "PrinoLix Solutions is not running.";
                    string strResponse = string.Empty;
                    System.Text.StringBuilder sbDocument = new System.Text.StringBuilder();

                    // The reply document is built by hand with a ResponseData root instead of
                    // RStream. Code that reads ResponseXML must therefore handle both shapes. The
                    // three values are fixed literals with no XML special characters.
                    sbDocument.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sbDocument.AppendLine("<ResponseData>");
                    sbDocument.AppendLine("<ReturnCode>" + responseData.ReturnCode + "</ReturnCode>");
                    sbDocument.AppendLine("<ReturnMsg>" + responseData.ReturnMsg + "</ReturnMsg>");
                    sbDocument.AppendLine("<AddtlRespData>" + responseData.AddtlRespData + "</AddtlRespData>");
                    sbDocument.AppendLine("</ResponseData>");
                    ResponseXML = sbDocument.ToString();
                }

            }
            else
            {
                // Activation-failure branch. It builds the same document shape as POS999 with its
                // own code and message. The app-running and GUID checks are never reached here.
                responseData.ReturnCode = "POS998";
                responseData.ReturnMsg = "ACTIVATION ERROR";
                responseData.AddtlRespData = "PrinoLix Solutions is not properly activated.";
                string strResponse = string.Empty;
                System.Text.StringBuilder sbDocument = new System.Text.StringBuilder();

                sbDocument.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                sbDocument.AppendLine("<ResponseData>");
                sbDocument.AppendLine("<ReturnCode>" + responseData.ReturnCode + "</ReturnCode>");
                sbDocument.AppendLine("<ReturnMsg>" + responseData.ReturnMsg + "</ReturnMsg>");
                sbDocument.AppendLine("<AddtlRespData>" + responseData.AddtlRespData + "</AddtlRespData>");
                sbDocument.AppendLine("</ResponseData>");
                ResponseXML = sbDocument.ToString();
            }
            // Every path ends here. On the two failure paths the returned object holds only the
            // three return fields.
            return responseData;
        }

        /// <summary>
        /// Sends an Admin request with TranType fixed to Administrative and TranCode taken from
        /// requestData, then parses the reply as a batch summary. Like ResetDevice, it uses a
        /// separate DsiEMVX for each call and makes no activation or running check. Batch totals
        /// are read only when the reply's CmdStatus is Success.
        /// </summary>
        public ResponseData GetBatchSummary(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            // Replaced by the parser's result. This first instance is never returned.
            ResponseData responseData = new ResponseData();
            DsiEMVX dsi = new DsiEMVXClass();
            RequestXML = "";
            ResponseXML = "";
            System.Text.StringBuilder sbDocument = new System.Text.StringBuilder();
            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
            sbDocument.Append("<TStream>").AppendLine();
            sbDocument.Append("<Admin>").AppendLine();
            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
            sbDocument.Append("<TranType>Administrative</TranType>").AppendLine();
            // TranCode comes from the caller, so this method sends whatever code was set. Its
            // parser looks only for a BatchSummary element under RStream.
            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
            sbDocument.Append("</Admin>").AppendLine();
            sbDocument.Append("</TStream>");
            RequestXML = sbDocument.ToString();
            ResponseXML = dsi.ProcessTransaction(RequestXML);
            // If the reply is not Success, only the CmdResponse fields are set and the batch
            // totals stay at their defaults.
            responseData = ParseBatchSummaryResponse(ResponseXML);
            return responseData;
        }

        /// <summary>
        /// Builds an Admin batch-close request that sends the batch number, item count and net
        /// total, plus any per-card-type totals the caller has filled. The summary's ResponseData
        /// fields from GetBatchSummary have the same names, so they can be copied over directly.
        /// The reply is parsed by ParseBatchCloseResponse, which reads the totals and ControlNo
        /// only on Success.
        /// </summary>
        public ResponseData CloseBatch(RequestData requestData, out string RequestXML, out string ResponseXML)
        {
            ResponseData responseData = new ResponseData();
            DsiEMVX dsi = new DsiEMVXClass();
            RequestXML = "";
            ResponseXML = "";
            System.Text.StringBuilder sbDocument = new System.Text.StringBuilder();
            sbDocument.Append("<?xml version=\"1.0\" ?>").AppendLine();
            sbDocument.Append("<TStream>").AppendLine();
            sbDocument.Append("<Admin>").AppendLine();
            sbDocument.Append("<HostOrIP>" + requestData.HostName + "</HostOrIP>").AppendLine();
            sbDocument.Append("<IpPort>" + requestData.IpPort + "</IpPort>").AppendLine();
            sbDocument.Append("<MerchantID>" + requestData.MerchantID + "</MerchantID>").AppendLine();
            sbDocument.Append("<TerminalID>" + requestData.TerminalID + "</TerminalID>").AppendLine();
            sbDocument.Append("<OperatorID>" + requestData.OperatorID + "</OperatorID>").AppendLine();
            sbDocument.Append("<UserTrace>" + requestData.UserTrace + "</UserTrace>").AppendLine();
            sbDocument.Append("<TranType>Administrative</TranType>").AppendLine();
            sbDocument.Append("<TranCode>" + requestData.TranCode + "</TranCode>").AppendLine();
            sbDocument.Append("<SecureDevice>" + requestData.SecureDevice + "</SecureDevice>").AppendLine();
            sbDocument.Append("<ComPort>" + requestData.ComPort + "</ComPort>").AppendLine();
            sbDocument.Append("<SequenceNo>" + requestData.SequenceNo + "</SequenceNo>").AppendLine();
            // BatchNo, BatchItemCount and NetBatchTotal are always written. A null or empty value
            // produces an empty element rather than being left out.
            sbDocument.Append("<BatchNo>" + requestData.BatchNo + "</BatchNo>").AppendLine();
            sbDocument.Append("<BatchItemCount>" + requestData.BatchItemCount + "</BatchItemCount>").AppendLine();
            sbDocument.Append("<NetBatchTotal>" + requestData.NetBatchTotal + "</NetBatchTotal>").AppendLine();
            // Each of the eight optional totals is written only when IsNullOrEmpty is false, so,
            // unlike ProcessData, both null and empty leave the element out. For example, with
            // only CreditPurchaseCount=3 and CreditPurchaseAmount=25.00 set, just those two
            // elements are added after NetBatchTotal.
            if(string.IsNullOrEmpty(requestData.CreditPurchaseCount) == false)
            {
                sbDocument.Append("<CreditPurchaseCount>" + requestData.CreditPurchaseCount + "</CreditPurchaseCount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.CreditPurchaseAmount) == false)
            {
                sbDocument.Append("<CreditPurchaseAmount>" + requestData.CreditPurchaseAmount + "</CreditPurchaseAmount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.CreditReturnCount) == false)
            {
                sbDocument.Append("<CreditReturnCount>" + requestData.CreditReturnCount + "</CreditReturnCount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.CreditReturnAmount) == false)
            {
                sbDocument.Append("<CreditReturnAmount>" + requestData.CreditReturnAmount + "</CreditReturnAmount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.DebitPurchaseCount) == false)
            {
                sbDocument.Append("<DebitPurchaseCount>" + requestData.DebitPurchaseCount + "</DebitPurchaseCount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.DebitPurchaseAmount) == false)
            {
                sbDocument.Append("<DebitPurchaseAmount>" + requestData.DebitPurchaseAmount + "</DebitPurchaseAmount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.DebitReturnCount) == false)
            {
                sbDocument.Append("<DebitReturnCount>" + requestData.DebitReturnCount + "</DebitReturnCount>").AppendLine();
            }
            if (string.IsNullOrEmpty(requestData.DebitReturnAmount) == false)
            {
                sbDocument.Append("<DebitReturnAmount>" + requestData.DebitReturnAmount + "</DebitReturnAmount>").AppendLine();
            }
            sbDocument.Append("</Admin>").AppendLine();
            sbDocument.Append("</TStream>");
            RequestXML = sbDocument.ToString();
            ResponseXML = dsi.ProcessTransaction(RequestXML);
            // On a non-Success reply only the CmdResponse status is filled.
            responseData = ParseBatchCloseResponse(ResponseXML);
            return responseData;
        }

        /// <summary>
        /// Parses a transaction reply in three passes over fixed paths: status from
        /// RStream/CmdResponse, result and chip fields from RStream/TranResponse, and receipt lines
        /// from RStream/PrintData. Each field is set only when its element exists, so absent
        /// elements keep the defaults of a new ResponseData. There is no success check, so a
        /// declined or failed reply still fills whatever TranResponse data it contains.
        /// </summary>
        private ResponseData ParseTranResponse(string strResult)
        {
            ResponseData responseData = new ResponseData();

            XmlDocument xml = new XmlDocument();
            // With no resolver, the document does not fetch external DTDs or entities referenced
            // in the reply while loading.
            xml.XmlResolver = null;
            // LoadXml throws XmlException for an empty or malformed reply. Nothing here catches
            // it, so the exception reaches the caller of the public method.
            xml.LoadXml(strResult);

            // Absolute paths match only when the root element is RStream. Any other root yields
            // empty node lists, and the result stays at its defaults.
            XmlNodeList list = xml.SelectNodes("/RStream/CmdResponse");

            // node[name] returns the first child element with that name, or null. When several
            // CmdResponse elements exist, each later one overwrites the fields set by the earlier
            // ones.
            foreach (XmlNode node in list)
            {
                if (node["ResponseOrigin"] != null)
                    responseData.ResponseOrigin = node["ResponseOrigin"].InnerText;

                if (node["DSIXReturnCode"] != null)
                    responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText;

                if (node["CmdStatus"] != null)
                    responseData.CmdStatus = node["CmdStatus"].InnerText;

                if (node["TextResponse"] != null)
                    responseData.TextResponse = node["TextResponse"].InnerText;

                if (node["SequenceNo"] != null)
                    responseData.SequenceNo = node["SequenceNo"].InnerText;

                if (node["UserTrace"] != null)
                    responseData.UserTrace = node["UserTrace"].InnerText;
            }

            // TranCode, RefNo, InvoiceNo and the other echoed fields are taken from the reply, not
            // copied from the request, so they stay unset when the reply leaves them out.
            list = xml.SelectNodes("/RStream/TranResponse");
            foreach (XmlNode node in list)
            {
                if (node["MerchantID"] != null)
                    responseData.MerchantID = node["MerchantID"].InnerText;

                if (node["TerminalID"] != null)
                    responseData.TerminalID = node["TerminalID"].InnerText;

                if (node["AcctNo"] != null)
                    responseData.AcctNo = node["AcctNo"].InnerText;

                if (node["ExpDate"] != null)
                    responseData.ExpDate = node["ExpDate"].InnerText;

                if (node["CardType"] != null)
                    responseData.CardType = node["CardType"].InnerText;

                if (node["TranCode"] != null)
                    responseData.TranCode = node["TranCode"].InnerText;

                if (node["AuthCode"] != null)
                    responseData.AuthCode = node["AuthCode"].InnerText;

                if (node["CaptureStatus"] != null)
                    responseData.CaptureStatus = node["CaptureStatus"].InnerText;

                if (node["RefNo"] != null)
                    responseData.RefNo = node["RefNo"].InnerText;

                if (node["InvoiceNo"] != null)
                    responseData.InvoiceNo = node["InvoiceNo"].InnerText;

                if (node["OperatorID"] != null)
                    responseData.OperatorID = node["OperatorID"].InnerText;

                if (node["Memo"] != null)
                    responseData.Memo = node["Memo"].InnerText;

                // Amount is read only when present, so a TranResponse that has no Amount element
                // leaves the amount fields at their defaults. Admin-style replies are still sent
                // to other parsers.
                if (node.SelectSingleNode("Amount") != null)
                foreach (XmlNode amountNode in node.SelectSingleNode("Amount").ChildNodes)
                {
                    // Matching on LocalName ignores any namespace prefix. Child names other than
                    // these five, and non-element children whose names start with #, match
                    // nothing. If Amount appears twice, only the first is read, because
                    // SelectSingleNode returns one node.
                    if (amountNode.LocalName == "Purchase")
                    {
                        responseData.Purchase = amountNode.InnerText;
                    }
                    if (amountNode.LocalName == "Gratuity")
                    {
                        responseData.Gratuity = amountNode.InnerText;
                    }
                    if (amountNode.LocalName == "CashBack")
                    {
                        responseData.CashBack = amountNode.InnerText;
                    }
                    if (amountNode.LocalName == "Balance")
                    {
                        responseData.Balance = amountNode.InnerText;
                    }
                    if (amountNode.LocalName == "Authorize")
                    {
                        responseData.Authorize = amountNode.InnerText;
                    }
                }

                if (node["AcqRefData"] != null)
                    responseData.AcqRefData = node["AcqRefData"].InnerText;

                if (node["ProcessData"] != null)
                    responseData.ProcessData = node["ProcessData"].InnerText;

                if (node["RecordNo"] != null)
                    responseData.RecordNo = node["RecordNo"].InnerText;

                if (node["EntryMethod"] != null)
                    responseData.EntryMethod = node["EntryMethod"].InnerText;

                // The reply's Date and Time elements are stored in TranDate and TranTime, the only
                // fields in this pass stored under a different name.
                if (node["Date"] != null)
                    responseData.TranDate = node["Date"].InnerText;

                if (node["Time"] != null)
                    responseData.TranTime = node["Time"].InnerText;

                //chip card data
                if (node["ApplicationLabel"] != null)
                    responseData.ApplicationLabel = node["ApplicationLabel"].InnerText;

                // The chip fields are copied as text exactly as received. Nothing here decodes or
                // checks them.
                if (node["AID"] != null)
                    responseData.AID = node["AID"].InnerText;

                if (node["TVR"] != null)
                    responseData.TVR = node["TVR"].InnerText;

                if (node["IAD"] != null)
                    responseData.IAD = node["IAD"].InnerText;

                if (node["TSI"] != null)
                    responseData.TSI = node["TSI"].InnerText;

                if (node["ARC"] != null)
                    responseData.ARC = node["ARC"].InnerText;

                if (node["CVM"] != null)
                    responseData.CVM = node["CVM"].InnerText;
            }

            // PrintData holds up to 38 numbered receipt lines. Each LineN element fills the
            // matching LineN property, and missing numbers are skipped without shifting later
            // ones. For example, if Line1 and Line3 are present, Line2 keeps its default. Elements
            // beyond Line38 are ignored.
            list = xml.SelectNodes("/RStream/PrintData");
            foreach (XmlNode node in list)
            {
                if (node["Line1"] != null)
                    responseData.Line1 = node["Line1"].InnerText;

                if (node["Line2"] != null)
                    responseData.Line2 = node["Line2"].InnerText;

                if (node["Line3"] != null)
                    responseData.Line3 = node["Line3"].InnerText;

                if (node["Line4"] != null)
                    responseData.Line4 = node["Line4"].InnerText;

                if (node["Line5"] != null)
                    responseData.Line5 = node["Line5"].InnerText;

                if (node["Line6"] != null)
                    responseData.Line6 = node["Line6"].InnerText;

                if (node["Line7"] != null)
                    responseData.Line7 = node["Line7"].InnerText;

                if (node["Line8"] != null)
                    responseData.Line8 = node["Line8"].InnerText;

                if (node["Line9"] != null)
                    responseData.Line9 = node["Line9"].InnerText;

                if (node["Line10"] != null)
                    responseData.Line10 = node["Line10"].InnerText;

                if (node["Line11"] != null)
                    responseData.Line11 = node["Line11"].InnerText;

                if (node["Line12"] != null)
                    responseData.Line12 = node["Line12"].InnerText;

                if (node["Line13"] != null)
                    responseData.Line13 = node["Line13"].InnerText;

                if (node["Line14"] != null)
                    responseData.Line14 = node["Line14"].InnerText;

                if (node["Line15"] != null)
                    responseData.Line15 = node["Line15"].InnerText;

                if (node["Line16"] != null)
                    responseData.Line16 = node["Line16"].InnerText;

                if (node["Line17"] != null)
                    responseData.Line17 = node["Line17"].InnerText;

                if (node["Line18"] != null)
                    responseData.Line18 = node["Line18"].InnerText;

                if (node["Line19"] != null)
                    responseData.Line19 = node["Line19"].InnerText;

                if (node["Line20"] != null)
                    responseData.Line20 = node["Line20"].InnerText;

                if (node["Line21"] != null)
                    responseData.Line21 = node["Line21"].InnerText;

                if (node["Line22"] != null)
                    responseData.Line22 = node["Line22"].InnerText;

                if (node["Line23"] != null)
                    responseData.Line23 = node["Line23"].InnerText;

                if (node["Line24"] != null)
                    responseData.Line24 = node["Line24"].InnerText;

                if (node["Line25"] != null)
                    responseData.Line25 = node["Line25"].InnerText;

                if (node["Line26"] != null)
                    responseData.Line26 = node["Line26"].InnerText;

                if (node["Line27"] != null)
                    responseData.Line27 = node["Line27"].InnerText;

                if (node["Line28"] != null)
                    responseData.Line28 = node["Line28"].InnerText;

                if (node["Line29"] != null)
                    responseData.Line29 = node["Line29"].InnerText;

                if (node["Line30"] != null)
                    responseData.Line30 = node["Line30"].InnerText;

                if (node["Line31"] != null)
                    responseData.Line31 = node["Line31"].InnerText;

                if (node["Line32"] != null)
                    responseData.Line32 = node["Line32"].InnerText;

                if (node["Line33"] != null)
                    responseData.Line33 = node["Line33"].InnerText;

                if (node["Line34"] != null)
                    responseData.Line34 = node["Line34"].InnerText;

                if (node["Line35"] != null)
                    responseData.Line35 = node["Line35"].InnerText;

                if (node["Line36"] != null)
                    responseData.Line36 = node["Line36"].InnerText;

                if (node["Line37"] != null)
                    responseData.Line37 = node["Line37"].InnerText;

                if (node["Line38"] != null)
                    responseData.Line38 = node["Line38"].InnerText;
            }
            // Returned even when no block matched, in which case every field is at its default.
            return responseData;
        }

        /// <summary>
        /// Reads the CmdResponse status block, then the product name, class, provider and version
        /// from RStream/ServerVersion. Unlike the batch parsers, it reads the second block whether
        /// or not CmdStatus is Success.
        /// </summary>
        private ResponseData ParseServerVersionResponse(string strResult)
        {
            ResponseData responseData = new ResponseData();

            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strResult);

            XmlNodeList list = xml.SelectNodes("/RStream/CmdResponse");

            foreach (XmlNode node in list)
            {
                if (node["ResponseOrigin"] != null)
                    responseData.ResponseOrigin = node["ResponseOrigin"].InnerText;

                if (node["DSIXReturnCode"] != null)
                    responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText;

                if (node["CmdStatus"] != null)
                    responseData.CmdStatus = node["CmdStatus"].InnerText;

                if (node["TextResponse"] != null)
                    responseData.TextResponse = node["TextResponse"].InnerText;

                if (node["SequenceNo"] != null)
                    responseData.SequenceNo = node["SequenceNo"].InnerText;

                if (node["UserTrace"] != null)
                    responseData.UserTrace = node["UserTrace"].InnerText;
            }

            // Every ServerVersion element is visited in order, so when there is more than one, the
            // last present value of each field wins.
            list = xml.SelectNodes("/RStream/ServerVersion");
            foreach (XmlNode node in list)
            {
                if (node["ProductName"] != null)
                    responseData.ProductName = node["ProductName"].InnerText;

                if (node["ProductClass"] != null)
                    responseData.ProductClass = node["ProductClass"].InnerText;

                if (node["Provider"] != null)
                    responseData.Provider = node["Provider"].InnerText;

                if (node["ProductVersion"] != null)
                    responseData.ProductVersion = node["ProductVersion"].InnerText;
            }
            return responseData;
        }

        /// <summary>
        /// Reads the CmdResponse status, then the RStream/BatchSummary totals only when CmdStatus
        /// is exactly Success. Counts and amounts stay the strings the reply gave, so they can be
        /// placed into CloseBatch's request fields without conversion.
        /// </summary>
        private ResponseData ParseBatchSummaryResponse(string strResult)
        {
            ResponseData responseData = new ResponseData();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strResult);

            XmlNodeList list = xml.SelectNodes("/RStream/CmdResponse");

            foreach (XmlNode node in list)
            {
                if (node["ResponseOrigin"] != null)
                    responseData.ResponseOrigin = node["ResponseOrigin"].InnerText;

                if (node["DSIXReturnCode"] != null)
                    responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText;

                if (node["CmdStatus"] != null)
                    responseData.CmdStatus = node["CmdStatus"].InnerText;

                if (node["TextResponse"] != null)
                    responseData.TextResponse = node["TextResponse"].InnerText;

                if (node["SequenceNo"] != null)
                    responseData.SequenceNo = node["SequenceNo"].InnerText;

                if (node["UserTrace"] != null)
                    responseData.UserTrace = node["UserTrace"].InnerText;
            }
            // Ordinal, case-sensitive comparison. A status of success in lower case, Error, or a
            // missing CmdStatus each skip the totals.
            if (responseData.CmdStatus == "Success") 
            { 
                list = xml.SelectNodes("/RStream/BatchSummary");
                foreach (XmlNode node in list)
                {
                    if (node["MerchantID"] != null)
                        responseData.MerchantID = node["MerchantID"].InnerText;

                    if (node["TerminalID"] != null)
                        responseData.TerminalID = node["TerminalID"].InnerText;

                    if (node["OperatorID"] != null)
                        responseData.OperatorID = node["OperatorID"].InnerText;

                    if (node["BatchNo"] != null)
                        responseData.BatchNo = node["BatchNo"].InnerText;

                    if (node["BatchItemCount"] != null)
                        responseData.BatchItemCount = node["BatchItemCount"].InnerText;

                    if (node["NetBatchTotal"] != null)
                        responseData.NetBatchTotal = node["NetBatchTotal"].InnerText;

                    // The per-card-type totals use the same names as the optional RequestData
                    // properties that CloseBatch writes only when they are non-empty.
                    if (node["CreditPurchaseCount"] != null)
                        responseData.CreditPurchaseCount = node["CreditPurchaseCount"].InnerText;

                    if (node["CreditPurchaseAmount"] != null)
                        responseData.CreditPurchaseAmount = node["CreditPurchaseAmount"].InnerText;

                    if (node["CreditReturnCount"] != null)
                        responseData.CreditReturnCount = node["CreditReturnCount"].InnerText;

                    if (node["CreditReturnAmount"] != null)
                        responseData.CreditReturnAmount = node["CreditReturnAmount"].InnerText;

                    if (node["DebitPurchaseCount"] != null)
                        responseData.DebitPurchaseCount = node["DebitPurchaseCount"].InnerText;

                    if (node["DebitPurchaseAmount"] != null)
                        responseData.DebitPurchaseAmount = node["DebitPurchaseAmount"].InnerText;

                    if (node["DebitReturnCount"] != null)
                        responseData.DebitReturnCount = node["DebitReturnCount"].InnerText;

                    if (node["DebitReturnAmount"] != null)
                        responseData.DebitReturnAmount = node["DebitReturnAmount"].InnerText;
                }
            }
            return responseData;
        }

        /// <summary>
        /// Same two-step pattern as ParseBatchSummaryResponse, but it reads RStream/BatchClose,
        /// which adds ControlNo to the same set of batch totals.
        /// </summary>
        private ResponseData ParseBatchCloseResponse(string strResult)
        {
            ResponseData responseData = new ResponseData();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strResult);

            XmlNodeList list = xml.SelectNodes("/RStream/CmdResponse");

            foreach (XmlNode node in list)
            {
                if (node["ResponseOrigin"] != null)
                    responseData.ResponseOrigin = node["ResponseOrigin"].InnerText;

                if (node["DSIXReturnCode"] != null)
                    responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText;

                if (node["CmdStatus"] != null)
                    responseData.CmdStatus = node["CmdStatus"].InnerText;

                if (node["TextResponse"] != null)
                    responseData.TextResponse = node["TextResponse"].InnerText;

                if (node["SequenceNo"] != null)
                    responseData.SequenceNo = node["SequenceNo"].InnerText;

                if (node["UserTrace"] != null)
                    responseData.UserTrace = node["UserTrace"].InnerText;
            }
            // A failed close returns only the status block, so ControlNo and the totals remain at
            // their defaults.
            if (responseData.CmdStatus == "Success")
            {
                list = xml.SelectNodes("/RStream/BatchClose");
                foreach (XmlNode node in list)
                {
                    if (node["MerchantID"] != null)
                        responseData.MerchantID = node["MerchantID"].InnerText;

                    if (node["TerminalID"] != null)
                        responseData.TerminalID = node["TerminalID"].InnerText;

                    if (node["OperatorID"] != null)
                        responseData.OperatorID = node["OperatorID"].InnerText;

                    if (node["BatchNo"] != null)
                        responseData.BatchNo = node["BatchNo"].InnerText;

                    if (node["BatchItemCount"] != null)
                        responseData.BatchItemCount = node["BatchItemCount"].InnerText;

                    if (node["NetBatchTotal"] != null)
                        responseData.NetBatchTotal = node["NetBatchTotal"].InnerText;

                    if (node["CreditPurchaseCount"] != null)
                        responseData.CreditPurchaseCount = node["CreditPurchaseCount"].InnerText;

                    if (node["CreditPurchaseAmount"] != null)
                        responseData.CreditPurchaseAmount = node["CreditPurchaseAmount"].InnerText;

                    if (node["CreditReturnCount"] != null)
                        responseData.CreditReturnCount = node["CreditReturnCount"].InnerText;

                    if (node["CreditReturnAmount"] != null)
                        responseData.CreditReturnAmount = node["CreditReturnAmount"].InnerText;

                    if (node["DebitPurchaseCount"] != null)
                        responseData.DebitPurchaseCount = node["DebitPurchaseCount"].InnerText;

                    if (node["DebitPurchaseAmount"] != null)
                        responseData.DebitPurchaseAmount = node["DebitPurchaseAmount"].InnerText;

                    if (node["DebitReturnCount"] != null)
                        responseData.DebitReturnCount = node["DebitReturnCount"].InnerText;

                    if (node["DebitReturnAmount"] != null)
                        responseData.DebitReturnAmount = node["DebitReturnAmount"].InnerText;

                    // ControlNo is read only by this parser.
                    if (node["ControlNo"] != null)
                        responseData.ControlNo = node["ControlNo"].InnerText;
                }
            }
            return responseData;
        }

        /// <summary>
        /// Reads the CmdResponse status block and, from RStream/TranResponse, only TranCode. All
        /// other TranResponse content in this reply is ignored.
        /// </summary>
        private ResponseData ParseParamDownloadResponse(string strResult)
        {
            ResponseData responseData = new ResponseData();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.LoadXml(strResult);

            XmlNodeList list = xml.SelectNodes("/RStream/CmdResponse");

            foreach (XmlNode node in list)
            {
                if (node["ResponseOrigin"] != null)
                    responseData.ResponseOrigin = node["ResponseOrigin"].InnerText;

                if (node["DSIXReturnCode"] != null)
                    responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText;

                if (node["CmdStatus"] != null)
                    responseData.CmdStatus = node["CmdStatus"].InnerText;

                if (node["TextResponse"] != null)
                    responseData.TextResponse = node["TextResponse"].InnerText;

                if (node["SequenceNo"] != null)
                    responseData.SequenceNo = node["SequenceNo"].InnerText;

                if (node["UserTrace"] != null)
                    responseData.UserTrace = node["UserTrace"].InnerText;
            }

            // There is no Success check here, so TranCode is read whatever CmdStatus says.
            list = xml.SelectNodes("/RStream/TranResponse");
            foreach (XmlNode node in list)
            {
                if (node["TranCode"] != null)
                    responseData.TranCode = node["TranCode"].InnerText;
            }
            return responseData;
        }
    }
}
