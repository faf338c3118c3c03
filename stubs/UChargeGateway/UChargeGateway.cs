// Stand-in for the UCharge gateway service that 015's UChargeR2ProcessorLogic sends its transactions to
// (IUChargeTransaction.DoTransaction over WCF's basic HTTP binding, the add-in's UCRequest/UCResponse).
// A payment server is not rebuilt: this one checks the user and password it was started with, approves a
// purchase, return or pre-authorization up to its limit (action code 000) and declines a larger amount (051),
// voids, reverses or adjusts only a transaction it approved and has not voided (else 012), and settles the
// open batch (000). Amounts are in cents as the add-in sends them. Everything is kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Threading;
using UChargePaymentAddIn.UChargeSvcR2;

namespace UChargeGateway
{
    /// <summary>The one operation of the gateway's contract the add-in calls.</summary>
    [ServiceContract(Namespace = "http://paysvc.example/", Name = "IUChargeTransaction")]
    public interface IUChargeGateway
    {
        [OperationContract(Action = "http://paysvc.example/IUChargeTransaction/DoTransaction", ReplyAction = "http://paysvc.example/IUChargeTransaction/DoTransactionResponse")]
        UCResponse DoTransaction(UCRequest ucCR);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class UChargeGateway : IUChargeGateway, IDisposable
    {
        private readonly string m_UserId, m_Password;
        private readonly Dictionary<string, long> m_Open = new Dictionary<string, long>();
        private readonly ServiceHost m_Host;
        private int m_Seq, m_Batch;

        /// <param name="address">The address the add-in's config names, e.g. http://127.0.0.1:5072/UChargeTransaction</param>
        public UChargeGateway(string address, string userId, string password, long limitCents)
        {
            m_UserId = userId;
            m_Password = password;
            LimitCents = limitCents;
            m_Host = new ServiceHost(this, new Uri(address));
            m_Host.AddServiceEndpoint(typeof(IUChargeGateway), new BasicHttpBinding(), "");
        }

        /// <summary>The largest amount approved, in cents.</summary>
        public long LimitCents { get; }

        public void Start() { OnOwnThread(m_Host.Open); }

        public void Dispose() { OnOwnThread(m_Host.Close); }

        /// <summary>Mono's ServiceHost leaves a transaction scope on the thread that opens or closes it: not the caller's.</summary>
        private static void OnOwnThread(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
            thread.Start();
            thread.Join();
            if (error != null) throw error;
        }

        public UCResponse DoTransaction(UCRequest req)
        {
            var resp = new UCResponse
            {
                LocalTransactionDateAndTime = DateTime.Now.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture),
                Amount1 = req.Amount1 ?? "000",
                UCRefCode = req.UCRefCode
            };
            if (req.UCUserId != m_UserId || req.UCPassword != m_Password)
                return Answer(resp, "", "Invalid user or password");

            long amount;
            long.TryParse(req.Amount1, NumberStyles.None, CultureInfo.InvariantCulture, out amount);
            switch (req.TransactionType)
            {
                case "CreditPurchase":
                case "CreditForce":
                case "CreditReturn":
                case "CreditPreAuthorization":
                case "CreditPreAuthorizationCompletion":
                case "DebitPurchase":
                case "DebitReturn":
                    if (amount > LimitCents)
                        return Answer(resp, "051", "DECLINED");
                    resp.UCRefCode = (++m_Seq).ToString("D10", CultureInfo.InvariantCulture);
                    resp.ApprovalCode = (100000 + m_Seq).ToString(CultureInfo.InvariantCulture);
                    resp.AVSResultCode = string.IsNullOrEmpty(req.ZipCode) ? "" : "Y";
                    m_Open[resp.UCRefCode] = amount;
                    return Answer(resp, "000", "APPROVED");
                case "CreditVoid":
                case "CreditReversal":
                    if (req.UCRefCode == null || !m_Open.Remove(req.UCRefCode))
                        return Answer(resp, "012", "INVALID TRANSACTION");
                    return Answer(resp, "000", "VOIDED");
                case "CreditAdjustment":
                    if (req.UCRefCode == null || !m_Open.ContainsKey(req.UCRefCode))
                        return Answer(resp, "012", "INVALID TRANSACTION");
                    long tip;
                    long.TryParse(req.Amount2, NumberStyles.None, CultureInfo.InvariantCulture, out tip);
                    m_Open[req.UCRefCode] = amount + tip;
                    resp.Amount1 = (amount + tip).ToString("000", CultureInfo.InvariantCulture);
                    return Answer(resp, "000", "ADJUSTED");
                case "SettlementHost":
                    resp.BatchNumber = (++m_Batch).ToString(CultureInfo.InvariantCulture);
                    m_Open.Clear();
                    return Answer(resp, "000", "BATCH SETTLED");
                default:
                    return Answer(resp, "012", "Unsupported transaction type " + req.TransactionType);
            }
        }

        private static UCResponse Answer(UCResponse resp, string actionCode, string verbiage)
        {
            resp.ActionCode = actionCode;
            resp.Verbiage = verbiage;
            if (actionCode != "000") resp.ErrorMessage = verbiage;
            return resp;
        }
    }
}
