using System;
using System.Security;
using System.Text;
using System.Xml;

namespace PrinoLix.NETePay
{
  /// <summary>
  /// Builds DSIPDCX request XML from RequestData, sends it through the device control and maps the
  /// reply XML onto ResponseData. Transaction calls are gated on activation and on the host check
  /// made at construction.
  /// </summary>
  public class ProcessNETePay
  {
    public  Boolean IsAppRunning { get; set; }

    public string strGUID { get; set; }

    /// <summary>
    /// A single control instance serves every transaction call on this object. The batch methods
    /// and InitializeDevice create their own instances instead.
    /// </summary>
    DSIPDCXLib.DsiPDCX dsi = new DSIPDCXLib.DsiPDCXClass();

    #region Constructors/Initializers

    /// <summary>
    /// The host check runs once, here. If the host starts or stops later, IsAppRunning and strGUID
    /// keep their values from construction time.
    /// </summary>
    public ProcessNETePay()
    {
      //Check if JalteRo is running.
      IsAppRunning = App_Code.ProcessRunning.CheckAppRunning();

      if (IsAppRunning)
      {
        strGUID = App_Code.ProcessRunning.GetAssemblyGUID();
      }
    }

    /// <summary>
    /// A static Admin call that does not depend on activation or the host check. The returned
    /// string is the raw reply and is not parsed.
    /// </summary>
    public static string InitializeDevice(string HostName, string IpPort, string MerchantID, string OperatorID, string TranCode, string TranType, string PadType, string SecureDeviceID, string ComPort, string TerminalName, string ShiftID, string AppNameVersion)
    {
      DSIPDCXLib.DsiPDCX dsi = new DSIPDCXLib.DsiPDCXClass();


      // The host is configured on this fresh control before the request is sent, since the control
      // does not share configuration with any other instance.
      dsi.ServerIPConfig(HostName, 1);

      string strRequest;

      strRequest = "<TStream><Admin><MerchantID>"
        + XmlText(MerchantID)
        + "</MerchantID><OperatorID>" + XmlText(OperatorID)
        + "</OperatorID><TranCode>" + XmlText(TranCode)
        + "</TranCode><TranType>" + XmlText(TranType)
        + "</TranType><PadType>" + XmlText(PadType)
        + "</PadType><SecureDevice>" + XmlText(SecureDeviceID)
        + "</SecureDevice><ComPort>" + XmlText(ComPort)
        + "</ComPort><TerminalName>" + XmlText(TerminalName)
        + "</TerminalName><ShiftID>" + XmlText(ShiftID)
        + "</ShiftID><Memo>" + XmlText(AppNameVersion)
        + "</Memo></Admin></TStream>";

      // The Memo element carries AppNameVersion. The reply XML is returned to the caller unparsed.
      return dsi.ProcessTransaction(strRequest, 0, "", "");

    }

    /// <summary>
    /// SecurityElement.Escape replaces &amp;, &lt;, &gt;, quote and apostrophe with entities, so
    /// field values cannot break the request XML. It returns null for null input, and concatenation
    /// turns that into an empty element.
    /// </summary>
    private static string XmlText(string value)
    {
      return SecurityElement.Escape(value);
    }

    #endregion

    #region Methods
    #region Transactions

    /// <summary>
    /// Returns the parsed reply. RequestXML and ResponseXML are always set, either to the exchanged
    /// XML or to empty and locally built text when a gate fails.
    /// </summary>
    public ResponseData ProcessTransaction(RequestData requestData, out string RequestXML, out string ResponseXML)
    {
      ResponseData responseData = new ResponseData();
      RequestXML = string.Empty;
      ResponseXML = string.Empty;

      if (PrinoLix.App_Code.Activation.CheckActivation())
      {
        // Both conditions are needed. The GUID is set only when the host check passed in the
        // constructor; otherwise it stays null and the comparison is false.
        if (IsAppRunning && strGUID == "9967aa1c-6e06-4c64-8291-c6f682b7aa00")
        {
          //Configure Server IP and IP Port
          dsi.ServerIPConfig(requestData.HostName, 1);

          string strRequest = "";
          // A TranCode that matches no case leaves strRequest empty. The empty string is still
          // sent to the control and its reply is still parsed.
          switch (requestData.TranCode)
          {
            case "Sale":
            case "Return":
              // Only the "Prompt" entry method adds the AVS address, ZIP and CVV elements. All
              // other Sale and Return requests omit them.
              if (requestData.EntryMethod == "Prompt")
              {

                strRequest = "<TStream><Transaction><MerchantID>"
                + XmlText(requestData.MerchantID)
                + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
                + "</OperatorID><TranType>" + XmlText(requestData.TranType)
                + "</TranType><TranCode>" + XmlText(requestData.TranCode)
                + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
                + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
                + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
                + "</InvoiceNo><RefNo>" + XmlText(requestData.InvoiceNo)
                + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
                + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
                + "</Purchase></Amount><AVS><Address>" + XmlText(requestData.Street)
                + "</Address><Zip>" + XmlText(requestData.Zipcode)
                + "</Zip></AVS><CVVData>" + XmlText(requestData.CVC)
                + "</CVVData><SequenceNo>" + XmlText(requestData.SequenceNo)
                + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
                + "</TerminalName><Frequency>" + XmlText(requestData.Frequency)
                + "</Frequency><RecordNo>" + XmlText(requestData.RecordNo)
                + "</RecordNo><Memo>" + XmlText(requestData.Memo)
                + "</Memo></Transaction></TStream>";
              }
              else
              {
                strRequest = "<TStream><Transaction><MerchantID>"
                + XmlText(requestData.MerchantID)
                + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
                + "</OperatorID><TranType>" + XmlText(requestData.TranType)
                + "</TranType><TranCode>" + XmlText(requestData.TranCode)
                + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
                + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
                + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
                + "</InvoiceNo><RefNo>" + XmlText(requestData.InvoiceNo)
                + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
                + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
                + "</Purchase></Amount><SequenceNo>" + XmlText(requestData.SequenceNo)
                + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
                + "</TerminalName><Frequency>" + XmlText(requestData.Frequency)
                + "</Frequency><RecordNo>" + XmlText(requestData.RecordNo)
                + "</RecordNo><Memo>" + XmlText(requestData.Memo)
                + "</Memo></Transaction></TStream>";
              }
              break;

            case "Adjust":
              strRequest = "<TStream><Transaction><MerchantID>"
               + XmlText(requestData.MerchantID)
               + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
               + "</OperatorID><TranType>" + XmlText(requestData.TranType)
               + "</TranType><CardType>" + XmlText(requestData.CardType)
               + "</CardType><TranCode>" + XmlText(requestData.TranCode)
               + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
               + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
               + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
               + "</InvoiceNo><RefNo>" + XmlText(requestData.RefNo)
               + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
               + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
               + "</Purchase><Gratuity>" + XmlText(requestData.Gratuity)
               + "</Gratuity></Amount><SequenceNo>" + XmlText(requestData.SequenceNo)
               + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
               + "</TerminalName><TranInfo><AuthCode>" + XmlText(requestData.AuthCode)
               + "</AuthCode></TranInfo><Memo>" + XmlText(requestData.Memo)
               + "</Memo></Transaction></TStream>";
              break;

            // The ByRecordNo variants differ from Adjust and VoidSale only by adding Frequency and
            // RecordNo after TranInfo. The element order matches the other requests so that each
            // variant keeps the same layout.
            case "AdjustByRecordNo":
              strRequest = "<TStream><Transaction><MerchantID>"
               + XmlText(requestData.MerchantID)
               + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
               + "</OperatorID><TranType>" + XmlText(requestData.TranType)
               + "</TranType><CardType>" + XmlText(requestData.CardType)
               + "</CardType><TranCode>" + XmlText(requestData.TranCode)
               + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
               + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
               + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
               + "</InvoiceNo><RefNo>" + XmlText(requestData.RefNo)
               + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
               + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
               + "</Purchase><Gratuity>" + XmlText(requestData.Gratuity)
               + "</Gratuity></Amount><SequenceNo>" + XmlText(requestData.SequenceNo)
               + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
               + "</TerminalName><TranInfo><AuthCode>" + XmlText(requestData.AuthCode)
               + "</AuthCode></TranInfo><Frequency>" + XmlText(requestData.Frequency)
               + "</Frequency><RecordNo>" + XmlText(requestData.RecordNo)
               + "</RecordNo><Memo>" + XmlText(requestData.Memo)
               + "</Memo></Transaction></TStream>";
              break;

            case "VoidSale":
              strRequest = "<TStream><Transaction><MerchantID>"
               + XmlText(requestData.MerchantID)
               + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
               + "</OperatorID><TranType>" + XmlText(requestData.TranType)
               + "</TranType><CardType>" + XmlText(requestData.CardType)
               + "</CardType><TranCode>" + XmlText(requestData.TranCode)
               + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
               + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
               + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
               + "</InvoiceNo><RefNo>" + XmlText(requestData.RefNo)
               + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
               + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
               + "</Purchase></Amount><SequenceNo>" + XmlText(requestData.SequenceNo)
               + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
               + "</TerminalName><TranInfo><AuthCode>" + XmlText(requestData.AuthCode)
               + "</AuthCode></TranInfo><Memo>" + XmlText(requestData.Memo)
               + "</Memo></Transaction></TStream>";
              break;

            case "VoidSaleByRecordNo":
              strRequest = "<TStream><Transaction><MerchantID>"
               + XmlText(requestData.MerchantID)
               + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
               + "</OperatorID><TranType>" + XmlText(requestData.TranType)
               + "</TranType><CardType>" + XmlText(requestData.CardType)
               + "</CardType><TranCode>" + XmlText(requestData.TranCode)
               + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
               + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
               + "</ComPort><InvoiceNo>" + XmlText(requestData.InvoiceNo)
               + "</InvoiceNo><RefNo>" + XmlText(requestData.RefNo)
               + "</RefNo><Account><AcctNo>" + XmlText(requestData.EntryMethod)
               + "</AcctNo></Account><Amount><Purchase>" + XmlText(requestData.Amount)
               + "</Purchase></Amount><SequenceNo>" + XmlText(requestData.SequenceNo)
               + "</SequenceNo><TerminalName>" + XmlText(requestData.TerminalName)
               + "</TerminalName><TranInfo><AuthCode>" + XmlText(requestData.AuthCode)
               + "</AuthCode></TranInfo><Frequency>" + XmlText(requestData.Frequency)
               + "</Frequency><RecordNo>" + XmlText(requestData.RecordNo)
               + "</RecordNo><Memo>" + XmlText(requestData.Memo)
               + "</Memo></Transaction></TStream>";
              break;
          }

          // RequestXML is set before the call so the caller keeps the sent request even if
          // ProcessTransaction or the parser throws.
          RequestXML = strRequest;
          //Post transaction to gateway
          ResponseXML = dsi.ProcessTransaction(strRequest, 1, "", "");

          //Parse transaction response
          responseData = ParseTranResponse(ResponseXML);          
        }
        else
        {
          // POS999 and the XML below are made locally; no request goes to the gateway. RequestXML
          // stays empty in this path.
          responseData.ReturnCode = "POS999";
          responseData.ReturnMsg = "APP NOT RUNNING";
          responseData.AddtlRespData = "JalteRo is not running.";
          // These values are fixed literals containing no markup characters, so they are appended
          // without escaping. Any value added here later would need XmlText to keep the document
          // well formed.
          System.Text.StringBuilder sb = new System.Text.StringBuilder();
          sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
          sb.AppendLine(@"<ResponseData>");
          sb.AppendLine(@"<ReturnCode>" + responseData.ReturnCode + "</ReturnCode>");
          sb.AppendLine(@"<ReturnMsg>" + responseData.ReturnMsg + "</ReturnMsg>");
          sb.AppendLine(@"<AddtlRespData>" + responseData.AddtlRespData + "</AddtlRespData>");
          sb.AppendLine("</ResponseData>");
          
          ResponseXML = sb.ToString();
        }
      }
      else
      {
        // POS998 is returned before any host or GUID check, so activation failure takes priority
        // over the app-not-running result.
        responseData.ReturnCode = "POS998";
        responseData.ReturnMsg = "ACTIVATION ERROR";
        responseData.AddtlRespData = "PrinoLix Solutions is not properly activated.";
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
        sb.AppendLine(@"<ResponseData>");
        sb.AppendLine(@"<ReturnCode>" + responseData.ReturnCode + "</ReturnCode>");
        sb.AppendLine(@"<ReturnMsg>" + responseData.ReturnMsg + "</ReturnMsg>");
        sb.AppendLine(@"<AddtlRespData>" + responseData.AddtlRespData + "</AddtlRespData>");
        sb.AppendLine("</ResponseData>");
        
        ResponseXML = sb.ToString();         
      }

      return responseData;
    }
    #endregion

    #region Batch

    /// <summary>
    /// Unlike ProcessTransaction, the batch methods skip the activation and host checks and go
    /// straight to the control.
    /// </summary>
    public ResponseData GetBatchSummary(RequestData requestData, out string RequestXML, out string ResponseXML)
    {
      ResponseData responseData = new ResponseData();

      DSIPDCXLib.DsiPDCX dsix = new DSIPDCXLib.DsiPDCXClass();

      RequestXML = "";
      ResponseXML = "";

      dsix.ServerIPConfig(requestData.HostName, 1);

      String sRequest;
      sRequest = "<TStream><Admin><MerchantID>"
       + XmlText(requestData.MerchantID)
        + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
        + "</OperatorID><TranType>" + XmlText(requestData.TranType)
        + "</TranType><TranCode>" + XmlText(requestData.TranCode)
        + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
        + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
        + "</ComPort><TerminalName>" + XmlText(requestData.TerminalName)
        + "</TerminalName></Admin></TStream>";

      RequestXML = sRequest;
      ResponseXML = dsix.ProcessTransaction(sRequest, 0, "", "");

      responseData = ParseBatchSummaryResponse(ResponseXML);

      return responseData;
    }

    /// <summary>
    /// Sends the caller's own batch totals with the close request. The counts and amounts are
    /// passed as strings exactly as given, so their format is up to the caller.
    /// </summary>
    public ResponseData CloseBatch(RequestData requestData, out string RequestXML, out string ResponseXML)
    {
      ResponseData responseData = new ResponseData();

      DSIPDCXLib.DsiPDCX dsix = new DSIPDCXLib.DsiPDCXClass();

      RequestXML = "";
      ResponseXML = "";

      dsix.ServerIPConfig(requestData.HostName, 1);

      String sRequest;
      sRequest = "<TStream><Admin><MerchantID>"
       + XmlText(requestData.MerchantID)
        + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
        + "</OperatorID><TranType>" + XmlText(requestData.TranType)
        + "</TranType><TranCode>" + XmlText(requestData.TranCode)
        + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
        + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
        + "</ComPort><BatchNo>" + XmlText(requestData.BatchNo)
        + "</BatchNo><BatchItemCount>" + XmlText(requestData.BatchItemCount)
        + "</BatchItemCount><NetBatchTotal>" + XmlText(requestData.NetBatchTotal)
        + "</NetBatchTotal><CreditPurchaseCount>" + XmlText(requestData.CreditPurchaseCount)
        + "</CreditPurchaseCount><CreditPurchaseAmount>" + XmlText(requestData.CreditPurchaseAmount)
        + "</CreditPurchaseAmount><CreditReturnCount>" + XmlText(requestData.CreditReturnCount)
        + "</CreditReturnCount><CreditReturnAmount>" + XmlText(requestData.CreditReturnAmount)
        + "</CreditReturnAmount><DebitPurchaseCount>" + XmlText(requestData.DebitPurchaseCount)
        + "</DebitPurchaseCount><DebitPurchaseAmount>" + XmlText(requestData.DebitPurchaseAmount)
        + "</DebitPurchaseAmount><DebitReturnCount>" + XmlText(requestData.DebitReturnCount)
        + "</DebitReturnCount><DebitReturnAmount>" + XmlText(requestData.DebitReturnAmount)
        + "</DebitReturnAmount><TerminalName>" + XmlText(requestData.TerminalName)
        + "</TerminalName></Admin></TStream>";

      RequestXML = sRequest;
      ResponseXML = dsix.ProcessTransaction(sRequest, 0, "", "");

      responseData = ParseBatchCloseResponse(ResponseXML);

      return responseData;
    }

    /// <summary>
    /// The clear request has no TranType element, unlike the summary and close requests.
    /// </summary>
    public ResponseData ClearBatch(RequestData requestData, out string RequestXML, out string ResponseXML)
    {
      ResponseData responseData = new ResponseData();

      DSIPDCXLib.DsiPDCX dsix = new DSIPDCXLib.DsiPDCXClass();

      // RequestXML and ResponseXML are assigned only after this point. If the control throws here,
      // the out parameters are never set, and C# requires them to be assigned on normal return
      // only.
      dsix.ServerIPConfig(requestData.HostName, 1);

      string sRequest;
      sRequest = "<TStream><Admin><MerchantID>"
       + XmlText(requestData.MerchantID)
      + "</MerchantID><OperatorID>" + XmlText(requestData.OperatorID)
      + "</OperatorID><TranCode>" + XmlText(requestData.TranCode)
      + "</TranCode><SecureDevice>" + XmlText(requestData.SecureDeviceID)
      + "</SecureDevice><ComPort>" + XmlText(requestData.ComPort)
      + "</ComPort><TerminalName>" + XmlText(requestData.TerminalName)
      + "</TerminalName></Admin></TStream>";

      RequestXML = sRequest;
      ResponseXML = dsix.ProcessTransaction(sRequest, 0, "", "");

      responseData = ParseBatchClearResponse(ResponseXML);

      return responseData;
    }

    #endregion

    #region Parsing

    /*
     * Parse transaction response into a response object
     */
    private ResponseData ParseTranResponse(string strResult)
    {
      ResponseData responseData = new ResponseData();
      XmlDocument xmlDoc = new XmlDocument();
      // LoadXml throws XmlException on an empty or malformed reply. Nothing here catches it, so
      // the caller sees the exception instead of a ResponseData.
      xmlDoc.LoadXml(strResult);

      XmlNodeList xmlNode = xmlDoc.SelectNodes("/RStream/CmdResponse");
      // If the reply holds several CmdResponse elements, each later one overwrites the fields set
      // by the earlier ones, so the last one wins. With none, every status field stays null and
      // the check below fails.
      foreach (XmlNode node in xmlNode)
      {
        if (node["ResponseOrigin"] != null)
        {
          responseData.ResponseOrigin = node["ResponseOrigin"].InnerText.ToString();

        }

        if (node["DSIXReturnCode"] != null)
        {
          responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText.ToString();
        }

        if (node["CmdStatus"] != null)
        {
          responseData.CmdStatus = node["CmdStatus"].InnerText.ToString();
        }

        if (node["TextResponse"] != null)
        {
          responseData.TextResponse = node["TextResponse"].InnerText.ToString();
        }

        if (node["UserTraceData"] != null)
        {
          responseData.UserTraceData = node["UserTraceData"].InnerText.ToString();
        }
      }

      // The TranResponse block is read only when CmdStatus is exactly "Approved" (case-sensitive).
      // Declined or error replies leave every TranResponse field null, and only the CmdResponse
      // fields are set.
      if (responseData.CmdStatus == "Approved")
      {
        xmlNode = xmlDoc.SelectNodes("/RStream/TranResponse");
        foreach (XmlNode node in xmlNode)
        {
          if (node["MerchantID"] != null)
          {
            responseData.MerchantID = node["MerchantID"].InnerText.ToString();
          }

          if (node["AcctNo"] != null)
          {
            responseData.AcctNo = node["AcctNo"].InnerText.ToString();
          }

          if (node["ExpDate"] != null)
          {
            responseData.ExpDate = node["ExpDate"].InnerText.ToString();
          }

          if (node["CardType"] != null)
          {
            responseData.CardType = node["CardType"].InnerText.ToString();
          }

          if (node["TranCode"] != null)
          {
            responseData.TranCode = node["TranCode"].InnerText.ToString();
          }

          if (node["AuthCode"] != null)
          {
            responseData.AuthCode = node["AuthCode"].InnerText.ToString();
          }

          if (node["CaptureStatus"] != null)
          {
            responseData.CaptureStatus = node["CaptureStatus"].InnerText.ToString();
          }

          if (node["RefNo"] != null)
          {
            responseData.RefNo = node["RefNo"].InnerText.ToString();
          }

          if (node["InvoiceNo"] != null)
          {
            responseData.InvoiceNo = node["InvoiceNo"].InnerText.ToString();
          }

          if (node["AVSResult"] != null)
          {
            responseData.AVSResult = node["AVSResult"].InnerText.ToString();
          }

          if (node["OperatorID"] != null)
          {
            responseData.OperatorID = node["OperatorID"].InnerText.ToString();
          }

          if (node["Memo"] != null)
          {
            responseData.Memo = node["Memo"].InnerText.ToString();
          }

          // The Amount children are read by local name rather than by indexer, so each of
          // Purchase, Authorize, CashBack, Gratuity and Balance is copied only when the reply
          // carries it, and any other child is ignored.
          if (node.SelectSingleNode("Amount") != null)
          foreach (XmlNode node2 in node.SelectSingleNode("Amount").ChildNodes)
          {
            if (node2.LocalName == "Purchase")
            {
              responseData.Purchase = node2.InnerText.ToString();
            }

            if (node2.LocalName == "Authorize")
            {
              responseData.Authorize = node2.InnerText.ToString();
            }

            if (node2.LocalName == "CashBack")
            {
              responseData.CashBack = node2.InnerText.ToString();
            }

            if (node2.LocalName == "Gratuity")
            {
              responseData.Gratuity = node2.InnerText.ToString();
            }

            if (node2.LocalName == "Balance")
            {
              responseData.Balance = node2.InnerText.ToString();
            }

          }

          if (node["AcqRefData"] != null)
          {
            responseData.AcqRefData = node["AcqRefData"].InnerText.ToString();
          }

          if (node["RecordNo"] != null)
          {
            responseData.RecordNo = node["RecordNo"].InnerText.ToString();
          }

          if (node["ProcessData"] != null)
          {
            responseData.ProcessData = node["ProcessData"].InnerText.ToString();
          }

        }
      }
      return responseData;
    }

    /*
    * Parse batchsummary response into a response object
    */
    private ResponseData ParseBatchSummaryResponse(string strResult)
    {
      ResponseData responseData = new ResponseData();
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(strResult);

      XmlNodeList xmlNode = xmlDoc.SelectNodes("/RStream/CmdResponse");
      foreach (XmlNode node in xmlNode)
      {
        if (node["ResponseOrigin"] != null)
        {
          responseData.ResponseOrigin = node["ResponseOrigin"].InnerText.ToString();

        }

        if (node["DSIXReturnCode"] != null)
        {
          responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText.ToString();
        }

        if (node["CmdStatus"] != null)
        {
          responseData.CmdStatus = node["CmdStatus"].InnerText.ToString();
        }

        if (node["TextResponse"] != null)
        {
          responseData.TextResponse = node["TextResponse"].InnerText.ToString();
        }

        if (node["UserTraceData"] != null)
        {
          responseData.UserTraceData = node["UserTraceData"].InnerText.ToString();
        }
      }

      // Batch replies report "Success" rather than "Approved", so this check differs from the
      // transaction parser. Any other status leaves the BatchSummary fields null.
      if (responseData.CmdStatus == "Success")
      {
        xmlNode = xmlDoc.SelectNodes("/RStream/BatchSummary");
        foreach (XmlNode node in xmlNode)
        {
          if (node["MerchantID"] != null)
          {
            responseData.MerchantID = node["MerchantID"].InnerText.ToString();
          }

          if (node["OperatorID"] != null)
          {
            responseData.OperatorID = node["OperatorID"].InnerText.ToString();
          }

          if (node["TerminalID"] != null)
          {
            responseData.TerminalID = node["TerminalID"].InnerText.ToString();
          }

          if (node["BatchNo"] != null)
          {
            responseData.BatchNo = node["BatchNo"].InnerText.ToString();
          }

          if (node["BatchItemCount"] != null)
          {
            responseData.BatchItemCount = node["BatchItemCount"].InnerText.ToString();
          }

          if (node["NetBatchTotal"] != null)
          {
            responseData.NetBatchTotal = node["NetBatchTotal"].InnerText.ToString();
          }

          if (node["CreditPurchaseCount"] != null)
          {
            responseData.CreditPurchaseCount = node["CreditPurchaseCount"].InnerText.ToString();
          }

          if (node["CreditPurchaseAmount"] != null)
          {
            responseData.CreditPurchaseAmount = node["CreditPurchaseAmount"].InnerText.ToString();
          }

          if (node["CreditReturnCount"] != null)
          {
            responseData.CreditReturnCount = node["CreditReturnCount"].InnerText.ToString();
          }

          if (node["CreditReturnAmount"] != null)
          {
            responseData.CreditReturnAmount = node["CreditReturnAmount"].InnerText.ToString();
          }

          if (node["DebitPurchaseCount"] != null)
          {
            responseData.DebitPurchaseCount = node["DebitPurchaseCount"].InnerText.ToString();
          }

          if (node["DebitPurchaseAmount"] != null)
          {
            responseData.DebitPurchaseAmount = node["DebitPurchaseAmount"].InnerText.ToString();
          }

          if (node["DebitReturnCount"] != null)
          {
            responseData.DebitReturnCount = node["DebitReturnCount"].InnerText.ToString();
          }

          if (node["DebitReturnAmount"] != null)
          {
            responseData.DebitReturnAmount = node["DebitReturnAmount"].InnerText.ToString();
          }
        }
      }
      return responseData;
    }

    /*
    * Parse batchclose response into a response object
    */
    private ResponseData ParseBatchCloseResponse(string strResult)
    {
      ResponseData responseData = new ResponseData();
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(strResult);

      XmlNodeList xmlNode = xmlDoc.SelectNodes("/RStream/CmdResponse");
      foreach (XmlNode node in xmlNode)
      {
        if (node["ResponseOrigin"] != null)
        {
          responseData.ResponseOrigin = node["ResponseOrigin"].InnerText.ToString();

        }

        if (node["DSIXReturnCode"] != null)
        {
          responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText.ToString();
        }

        if (node["CmdStatus"] != null)
        {
          responseData.CmdStatus = node["CmdStatus"].InnerText.ToString();
        }

        if (node["TextResponse"] != null)
        {
          responseData.TextResponse = node["TextResponse"].InnerText.ToString();
        }

        if (node["UserTraceData"] != null)
        {
          responseData.UserTraceData = node["UserTraceData"].InnerText.ToString();
        }
      }

      // As with the summary, BatchClose fields are copied only on "Success". ControlNo is read
      // here and in the clear reply, but not in the summary.
      if (responseData.CmdStatus == "Success")
      {
        xmlNode = xmlDoc.SelectNodes("/RStream/BatchClose");
        foreach (XmlNode node in xmlNode)
        {
          if (node["MerchantID"] != null)
          {
            responseData.MerchantID = node["MerchantID"].InnerText.ToString();
          }

          if (node["OperatorID"] != null)
          {
            responseData.OperatorID = node["OperatorID"].InnerText.ToString();
          }

          if (node["TerminalID"] != null)
          {
            responseData.TerminalID = node["TerminalID"].InnerText.ToString();
          }

          if (node["BatchNo"] != null)
          {
            responseData.BatchNo = node["BatchNo"].InnerText.ToString();
          }

          if (node["BatchItemCount"] != null)
          {
            responseData.BatchItemCount = node["BatchItemCount"].InnerText.ToString();
          }

          if (node["NetBatchTotal"] != null)
          {
            responseData.NetBatchTotal = node["NetBatchTotal"].InnerText.ToString();
          }

          if (node["CreditPurchaseCount"] != null)
          {
            responseData.CreditPurchaseCount = node["CreditPurchaseCount"].InnerText.ToString();
          }

          if (node["CreditPurchaseAmount"] != null)
          {
            responseData.CreditPurchaseAmount = node["CreditPurchaseAmount"].InnerText.ToString();
          }

          if (node["CreditReturnCount"] != null)
          {
            responseData.CreditReturnCount = node["CreditReturnCount"].InnerText.ToString();
          }

          if (node["CreditReturnAmount"] != null)
          {
            responseData.CreditReturnAmount = node["CreditReturnAmount"].InnerText.ToString();
          }

          if (node["DebitPurchaseCount"] != null)
          {
            responseData.DebitPurchaseCount = node["DebitPurchaseCount"].InnerText.ToString();
          }

          if (node["DebitPurchaseAmount"] != null)
          {
            responseData.DebitPurchaseAmount = node["DebitPurchaseAmount"].InnerText.ToString();
          }

          if (node["DebitReturnCount"] != null)
          {
            responseData.DebitReturnCount = node["DebitReturnCount"].InnerText.ToString();
          }

          if (node["DebitReturnAmount"] != null)
          {
            responseData.DebitReturnAmount = node["DebitReturnAmount"].InnerText.ToString();
          }

          if (node["ControlNo"] != null)
          {
            responseData.ControlNo = node["ControlNo"].InnerText.ToString();
          }

        }
      }
      return responseData;
    }

    /*
    * Parse batchclear response into a response object
    */
    private ResponseData ParseBatchClearResponse(string strResult)
    {
      ResponseData responseData = new ResponseData();
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.LoadXml(strResult);

      XmlNodeList xmlNode = xmlDoc.SelectNodes("/RStream/CmdResponse");
      foreach (XmlNode node in xmlNode)
      {
        if (node["ResponseOrigin"] != null)
        {
          responseData.ResponseOrigin = node["ResponseOrigin"].InnerText.ToString();

        }

        if (node["DSIXReturnCode"] != null)
        {
          responseData.DSIXReturnCode = node["DSIXReturnCode"].InnerText.ToString();
        }

        if (node["CmdStatus"] != null)
        {
          responseData.CmdStatus = node["CmdStatus"].InnerText.ToString();
        }

        if (node["TextResponse"] != null)
        {
          responseData.TextResponse = node["TextResponse"].InnerText.ToString();
        }

        if (node["UserTraceData"] != null)
        {
          responseData.UserTraceData = node["UserTraceData"].InnerText.ToString();
        }
      }

      // Only the item count, the net total and ControlNo are read from a clear reply. The
      // per-card-type counts stay null even on "Success".
      if (responseData.CmdStatus == "Success")
      {
        xmlNode = xmlDoc.SelectNodes("/RStream/BatchClear");
        foreach (XmlNode node in xmlNode)
        {
          if (node["MerchantID"] != null)
          {
            responseData.MerchantID = node["MerchantID"].InnerText.ToString();
          }

          if (node["OperatorID"] != null)
          {
            responseData.OperatorID = node["OperatorID"].InnerText.ToString();
          }

          if (node["TerminalID"] != null)
          {
            responseData.TerminalID = node["TerminalID"].InnerText.ToString();
          }

          if (node["BatchNo"] != null)
          {
            responseData.BatchNo = node["BatchNo"].InnerText.ToString();
          }

          if (node["BatchItemCount"] != null)
          {
            responseData.BatchItemCount = node["BatchItemCount"].InnerText.ToString();
          }

          if (node["NetBatchTotal"] != null)
          {
            responseData.NetBatchTotal = node["NetBatchTotal"].InnerText.ToString();
          }

          if (node["ControlNo"] != null)
          {
            responseData.ControlNo = node["ControlNo"].InnerText.ToString();
          }
        }
      }
      return responseData;
    }
    #endregion

    #endregion
  }

  #region Data Classes

#if false // A second copy of RequestData.cs; 005's clsNETePay and this file use only members RequestData.cs holds.
  /// <summary>
  /// Public string fields sent as element text. Many are never read by the methods in this file,
  /// and only the fields used by the chosen TranCode reach the request.
  /// </summary>
  public class RequestData
  {
    public Boolean PrintReceipt;
    public string HostName;
    public string MerchantID;
    public string OperatorID;
    public string TranType;
    public string TranCode;
    public string SecureDeviceID ;
    public string ComPort ;
    public string InvoiceNo ;
    public string Amount ;
    public string AuthCode;
    public string Gratuity  ;
    public string CashBack ;
    public string Tax ;
    public string Tip ;
    public string EntryMethod;
    public string TerminalName ;
    public string RefNo ;
    public string RecordNo;
    public string SequenceNo;
    public string Frequency  ;
    public string SVFunction ;
    public string SVCardNo ;
    public string SVCardStatusCode;
    public string SVCardType;
    public string SVCurrentBalance ;
    public string SVPreviousBalance  ;
    public string SVAmountDue;
    public string CardType;
    public string ImageNumber  ;
    public string ImageType  ;
    public string LUType;
    public string PSType  ;
    public string K3Serial  ;
    public string RefIdx;
    public string Student  ;
    public string Name  ;
    public string Zipcode  ;
    public string Street  ;
    public string CVC  ;
    public string Memo;
    public string BatchNo	 ;
    public string ActionType;
    public string AcctNumber  ;
    public string ApprovalCode  ;
    public string Amount1  ;
    public string Amount2  ;
    public string CustomerCode  ;
    public string AcquirerData  ;
    public string TotalType  ;
    public string SubTotalType  ;
    public string CustomLabel  ;
    public string Option;
    public string OptionType;
    public string FleetPrompt;
    public string GenericResponse;
    public string StartDate;
    public string EndDate;
    public string BatchItemCount;
    public string NetBatchTotal;
    public string CreditPurchaseCount;
    public string CreditPurchaseAmount;
    public string CreditReturnCount;
    public string CreditReturnAmount;
    public string DebitPurchaseCount;
    public string DebitPurchaseAmount;
    public string DebitReturnCount;
    public string DebitReturnAmount;
    public string DebitAdjustAmount;
    public string CheckPurchaseCount;
    public string CheckPurchaseAmount;
    public string CheckReturnCount;
    public string CheckReturnAmount;
  }
#endif

  /// <summary>
  /// Holds the parsed reply. Any field absent from the reply, or skipped because of the status
  /// check, stays null rather than becoming empty.
  /// </summary>
  public class ResponseData
  {
    public Boolean PrintData;
    public string RecordNo;
    public string LocalTerminalReferenceData;
    public string StatusCode;
    public string TotalType;
    public string GiftData;
    public string AcctRange;
    public string OpCode;
    public string DSIXReturnCode;
    public string MerchantID;
    public string OperatorID;
    public string TerminalID;
    public string BatchNo;
    public string BatchItemCount;
    public string NetBatchTotal;
    public string SettleRef;
    public string CreditPurchaseCount;
    public string CreditPurchaseAmount;
    public string CreditReturnCount;
    public string CreditReturnAmount;
    public string DebitPurchaseCount;
    public string DebitPurchaseAmount;
    public string DebitReturnCount;
    public string DebitReturnAmount;
    public string SubTotalType;
    public string CustomLabel;
    public string TranInfo;
    public string AcctNo;
    public string ExpDate;
    public string CardType;
    public string TranCode;
    public string AuthCode;
    public string CaptureStatus;
    public string RefNo;
    public string InvoiceNo;
    public string Purchase;
    public string Authorize;
    public string Gratuity;
    public string CashBack;
    public string Fee;
    public string AvsResponse;
    public string AVSResult;
    public string Memo;
    public string ControlNo;
    public string ButtonPressed;
    public string InitializedOperatorID;
    public string ResponseOrigin;
    public string CmdStatus;
    public string TextResponse;
    public string UserTraceData;
    public string AcqRefData;
    public string CvvResponse;
    public string Balance;
    public string Amount;
    public string Balance1;
    public string Balance2;
    public string ProcessData;
    public string CustomerCode;
    public string SVCardStatusCode;
    public string SVCardType;
    public string SVCurrentBalance;
    public string SVPreviousBalance;
    public string SVAmountDue;
    public string EMV_TVR;
    public string EMV_TSI ;
    public string EMV_AID   ;
    public string EMV_IAD ;
    public string EMV_ARC ;
    public string EMV_ATC ;
    public string EMV_ATH     ;
    public string EMV_CID ;
    public string EMV_CVM ;
    public string EMV_APPNAME ;
    public string EMV_TC ;
    public string EMV_APPFILELABEL;
    public string CmdResponse;
    public string ReturnCode;
    public string ReturnMsg;
    public string AddtlRespData;
    public string TranResponse;
    public string Tip;
    public string ShiftId;
    public string FleetData;
  }

  #endregion

}
