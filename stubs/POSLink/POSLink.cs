// Stand-in for the PAX terminal library POSLink as 007's ProcessPOSLink uses it: the request, response and
// communication-setting objects with the members it sets and reads, and a PosLink whose ProcessTrans reports
// that no terminal could be reached (a terminal cannot be had here). CommSetting.saveFile writes the settings
// to CommSetting.ini beside the program.
using System;
using System.IO;

namespace POSLink
{
    public enum ProcessTransResultCode
    {
        OK,
        TimeOut,
        ERROR,
    }

    public class ProcessTransResult
    {
        public ProcessTransResultCode Code { get; set; }
        public string Msg { get; set; } = string.Empty;
    }

    public class CommSetting
    {
        public string CommType { get; set; } = string.Empty;
        public string TimeOut { get; set; } = string.Empty;
        public string SerialPort { get; set; } = string.Empty;
        public string DestIP { get; set; } = string.Empty;
        public string DestPort { get; set; } = string.Empty;

        public void saveFile()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommSetting.ini");
            File.WriteAllLines(path, new[]
            {
                "[COMMUNICATE]",
                "CommType=" + CommType,
                "TimeOut=" + TimeOut,
                "SerialPort=" + SerialPort,
                "DestIP=" + DestIP,
                "DestPort=" + DestPort,
            });
        }
    }

    public class PaymentRequest
    {
        private static readonly string[] TenderTypes = { "ALL", "CREDIT", "DEBIT", "CHECK", "EBT_FOODSTAMP", "EBT_CASHBENEFIT", "GIFT", "LOYALTY", "CASH" };
        private static readonly string[] TransTypes = { "UNKNOWN", "AUTH", "SALE", "RETURN", "VOID", "POSTAUTH", "FORCEAUTH" };

        public int TenderType { get; set; }
        public int TransType { get; set; }
        public string Amount { get; set; } = string.Empty;
        public string ECRRefNum { get; set; } = string.Empty;
        public string OrigRefNum { get; set; } = string.Empty;
        public string Zip { get; set; } = string.Empty;
        public string Street { get; set; } = string.Empty;
        public string ExtData { get; set; } = string.Empty;

        public int ParseTenderType(string type)
        {
            return Array.IndexOf(TenderTypes, type);
        }

        public int ParseTransType(string type)
        {
            return Array.IndexOf(TransTypes, type);
        }
    }

    public class BatchRequest
    {
        private static readonly string[] TransTypes = { "UNKNOWN", "BATCHCLOSE", "FORCEBATCHCLOSE", "BATCHCLEAR" };
        private static readonly string[] EDCTypes = { "ALL", "CREDIT", "DEBIT", "CHECK", "EBT", "GIFT", "LOYALTY", "CASH" };

        public int TransType { get; set; }
        public int EDCType { get; set; }
        public string Timestamp { get; set; } = string.Empty;

        public int ParseTransType(string type)
        {
            return Array.IndexOf(TransTypes, (type ?? string.Empty).ToUpper());
        }

        public int ParseEDCType(string type)
        {
            return Array.IndexOf(EDCTypes, (type ?? string.Empty).ToUpper());
        }
    }

    public class PaymentResponse
    {
        public string ResultCode { get; set; } = string.Empty;
        public string ResultTxt { get; set; } = string.Empty;
        public string Timestamp { get; set; } = string.Empty;
        public string RefNum { get; set; } = string.Empty;
        public string ApprovedAmount { get; set; } = string.Empty;
        public string HostCode { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string HostResponse { get; set; } = string.Empty;
        public string ExtData { get; set; } = string.Empty;
        public string BogusAccountNum { get; set; } = string.Empty;
        public string CardType { get; set; } = string.Empty;
        public string AuthCode { get; set; } = string.Empty;
        public string AvsResponse { get; set; } = string.Empty;
    }

    public class BatchResponse
    {
        public string ResultCode { get; set; } = string.Empty;
        public string ResultTxt { get; set; } = string.Empty;
        public string CreditCount { get; set; } = string.Empty;
        public string CreditAmount { get; set; } = string.Empty;
        public string DebitCount { get; set; } = string.Empty;
        public string DebitAmount { get; set; } = string.Empty;
        public string EBTCount { get; set; } = string.Empty;
        public string EBTAmount { get; set; } = string.Empty;
        public string GiftCount { get; set; } = string.Empty;
        public string GiftAmount { get; set; } = string.Empty;
        public string LoyaltyCount { get; set; } = string.Empty;
        public string LoyaltyAmount { get; set; } = string.Empty;
        public string CashCount { get; set; } = string.Empty;
        public string CashAmount { get; set; } = string.Empty;
        public string CHECKCount { get; set; } = string.Empty;
        public string CHECKAmount { get; set; } = string.Empty;
        public string Timestamp { get; set; } = string.Empty;
        public string TID { get; set; } = string.Empty;
        public string MID { get; set; } = string.Empty;
        public string HostTraceNum { get; set; } = string.Empty;
        public string BatchNum { get; set; } = string.Empty;
        public string AuthCode { get; set; } = string.Empty;
        public string HostCode { get; set; } = string.Empty;
        public string HostResponse { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
        public string ExtData { get; set; } = string.Empty;
    }

    public class PosLink
    {
        public PaymentRequest PaymentRequest { get; set; }
        public BatchRequest BatchRequest { get; set; }
        public PaymentResponse PaymentResponse { get; private set; } = new PaymentResponse();
        public BatchResponse BatchResponse { get; private set; } = new BatchResponse();

        /// <summary>
        /// Unlike the PAX library, which sends the request to the terminal named in the CommSetting
        /// and fills PaymentResponse or BatchResponse from its reply, this stub never reads
        /// PaymentRequest or BatchRequest, so both response objects keep their empty-string
        /// defaults after the call.
        /// </summary>
        public ProcessTransResult ProcessTrans()
        {
            return new ProcessTransResult { Code = ProcessTransResultCode.ERROR, Msg = "No PAX terminal reachable" };
        }
    }
}
