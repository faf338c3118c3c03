using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelveTro.MRA.Models
{
    /// <summary>
    /// General class to represent an Invoice response
    /// </summary>
    public class InvoiceResponse
    {
        /// <summary>
        ///  Unique ID system generated at time of response
        /// </summary>
        [JsonProperty("responseId")]
        public string ResponseId { get; set; }

        /// <summary>
        /// Response date and time in the format 26-Sep-2017 10:40:23
        /// </summary>
        [JsonProperty("responseDateTime")]
        public string ResponseDateTime { get; set; }

        /// <summary>
        /// Request identifier
        /// </summary>
        [JsonProperty("requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Status of the processing of the request
        /// (SUCCESS) = Authentication successful
        /// <para>
        /// (FAILED) = Authentication Failed
        /// </para>
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }


        /// <summary>
        /// Allowed values (PROD/(QA/TEST)
        /// </summary>
        [JsonProperty("environment")]
        public string Environment { get; set; }


        /// <summary>
        /// Array of information messages that may be logged during the processing of the request
        /// </summary>
        [JsonProperty("infoMessages")]
        public Message[] InfoMessages { get; set; }

        /// <summary>
        /// Array of error messages that may be logged during the processing of the request
        /// </summary>
        [JsonProperty("errorMessages")]
        public Message[] ErrorMessages { get; set; }

        /// <summary>
        /// Array of fiscalised invoices
        /// </summary>
        [JsonProperty("fiscalisedInvoices")]
        public FiscalisedInvoice[] FiscalisedInvoices { get; set; }


        /// <summary>
        /// Concatenates all the messages from the Responses to a single string
        /// </summary>
        /// <param name="invoiceResponses">The list of responses to process</param>
        /// <returns></returns>
        public static List<string> GetErrorMessagesIfExists(List<InvoiceResponse> invoiceResponses)
        {
            List<string> ErrorList = new List<string>();
            // Results are kept in response order with no removal of duplicates. A null response in
            // the list adds "Unknown error".
            foreach (var invoiceResponse in invoiceResponses)
            {
                ErrorList.AddRange(GetErrorMessagesIfExists(invoiceResponse));
            }
            return ErrorList;
        }

        /// <summary>
        /// Generates the list of error message descriptions for the request response.
        /// </summary>
        /// <param name="invoiceResponse">The invoice response to process.</param>
        /// <returns></returns>
        public static List<string> GetErrorMessagesIfExists(InvoiceResponse invoiceResponse)
        {
            List<string> errList = new List<string>(); // List containing all the error messages 


            // A null response reports "Unknown error", while a null fiscalised invoice reports
            // "FiscalisedInvoice is null", so the two can be told apart.
            if (invoiceResponse == null)
            {
                errList.Add("Unknown error");
                return errList;
            }

            // A SUCCESS request status, in any letter case, returns an empty list without looking
            // at the fiscalised invoices or their messages.
            if (string.Equals(invoiceResponse.Status, "SUCCESS", StringComparison.OrdinalIgnoreCase))
            {
                return errList;
            }

            // Only error messages are read at request level. InfoMessages are never added.
            errList.AddRange(invoiceResponse.ErrorMessages?.Where(M => !string.IsNullOrWhiteSpace(M.Description)).Select(M=>M.Description).ToList() ?? new List<string>());

            // Add FiscalisedInvoice Messages
            if (invoiceResponse.FiscalisedInvoices != null)
                foreach (var fiscRes in invoiceResponse.FiscalisedInvoices)
                {
                    // Each invoice adds its own messages, including its warnings when it is not
                    // SUCCESS. A null entry adds "FiscalisedInvoice is null".
                    errList.AddRange(FiscalisedInvoice.GetErrorMessagesIfExists(fiscRes));
                }

            // This applies only when nothing was collected. For example, a FAILED response with no
            // error messages and no fiscalised invoices returns ["Unknown error"].
            if (errList.Count == 0)
                if (invoiceResponse.Status?.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase) != true)
                    errList.Add("Unknown error");
            return errList;
        }

    }
}
