/*
 * Builds an MRA e-invoice from a POSH sale, submits it, and records the outcome on the sale's
 * POSH_EINVOICE row. PushEInvoice works on the object returned by CopyObject and converts it
 * through ConvertPOSHToMRAInvoie. It then sends the invoice with RepeatSubmission, writes the IRN,
 * QR code, statuses and errors back, and saves the row through DLPOSH_EINVOICE.
 * ConvertPOSHToMRAInvoie maps the store, customer, lines, payments and totals, and uses
 * RemoveMinus so that refund amounts are sent as positive values. Failures are either logged or
 * rethrown, depending on handelExeption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelveTro.Base;
using VelveTro.MRA.Models;
using Item = VelveTro.MRA.Models.Item;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer.Commincations
{
    public class BLPOSH_EINVOICE
    {
        /// <summary>
        /// Uses the API held by LoginMRA.Instance. dataParams[0] must be the Store that is used as
        /// the seller.
        /// </summary>
        public static async Task<POSH> PushEInvoice(POSH pOSHOriginal, bool handelExeption, params object[] dataParams)
        {
            return await PushEInvoice(pOSHOriginal, LoginMRA.Instance.API, handelExeption, dataParams);
        }

        public static async Task<POSH> PushEInvoice(POSH pOSHOriginal, MRA_ServiceProvider API, bool handelExeption, params object[] dataParams)
        {
            // Everything below changes and returns the object produced by CopyObject, not
            // pOSHOriginal. POSH_EINVOICE must be non-null, because this check sits outside the
            // try.
            POSH pOSH = (POSH)ObjectUtil.Instance.CopyObject(pOSHOriginal);
            if (!(string.IsNullOrWhiteSpace(pOSH.POSH_EINVOICE.COUNTRY_CODE)))
            {
                try
                {
                    // Only the MRA country code is submitted. Any other non-blank code returns the
                    // copy with no change.
                    if (pOSH.POSH_EINVOICE.COUNTRY_CODE == "MRA")
                    {
                        // A bad dataParams[0], a missing MUR currency entry or a failed submission
                        // all surface here and reach the catch below.
                        InvoiceResponse invoiceResponse = await API.RepeatSubmission(BLPOSH_EINVOICE.ConvertPOSHToMRAInvoie(pOSH, (Store)dataParams[0]), 10);
                        // A null response leaves the row unchanged and unsaved.
                        if (invoiceResponse != null)
                        {
                            string errors = null;
                            // Success is judged only from the first fiscalised invoice. A missing
                            // list, entry or status counts as failure.
                            if (invoiceResponse.FiscalisedInvoices?.FirstOrDefault()?.status?.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase) ?? false)
                            {
                                pOSH.POSH_EINVOICE.IRN = invoiceResponse.FiscalisedInvoices[0]?.IRN;
                                pOSH.POSH_EINVOICE.QR = invoiceResponse.FiscalisedInvoices[0]?.QRCode;
                                pOSH.POSH_EINVOICE.ReportStatus = "1";
                                pOSH.POSH_EINVOICE.Status = "1";
                            }
                            else
                            {
                                // On failure, ReportStatus is set to 2 and Status to 0, and every
                                // error message is kept, one per line.
                                errors = string.Join("\n", InvoiceResponse.GetErrorMessagesIfExists(invoiceResponse));
                                pOSH.POSH_EINVOICE.ReportStatus = "2";
                                pOSH.POSH_EINVOICE.Status = "0";
                            }
                            // This stays null on success, so errors from an earlier attempt are
                            // cleared when the row is saved.
                            pOSH.POSH_EINVOICE.Errors = errors;

                            pOSH.POSH_EINVOICE.RowState = Object.E_RowState.Modified;
                            new DLPOSH_EINVOICE(LoginPOS.Instance.GetAccessLayer()).SaveData(pOSH.POSH_EINVOICE);
                        }
                    }
                }
                catch (Exception e)
                {
                    // When handelExeption is true, errors are only logged and the copy is still
                    // returned. Otherwise they propagate to the caller.
                    if (handelExeption)
                    {
                        LoginSystem.Instance.WriteErrorLog(e);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }

            return pOSH;
        }

        /// <summary>
        /// Returns the absolute value as text: -12.5 becomes "12.5". A non-negative value is
        /// returned through its own ToString unchanged, so "3.00" stays "3.00".
        /// </summary>
        public static string RemoveMinus(object val)
        {
            return ConvertUtil.Instance.ToDecimal(val) < 0 ? ((ConvertUtil.Instance.ToDecimal(val) * -1).ToString()) : val.ToString();
        }

        /// <summary>
        /// Maps a sale to the MRA Invoice model. Throws when the default currency is not MUR and no
        /// CA entry has Field6 equal to MUR.
        /// </summary>
        public static Invoice ConvertPOSHToMRAInvoie(POSH pOSH, Store store)
        {
            Seller seller = new Seller()
            {
                CashierID = pOSH.Reg_Employee,
                EBSCounterNo = pOSH.POS_CODE,
                BRN = store.MRA_BRN,
                BusinessAddress = store.Address1,
                BusinessPhoneNo = store.Phone,
                Name = store.CEOName,
                TradeName = store.Name,
                TAN = store.TaxID,
            };


            Buyer buyer = new Buyer();

            // For the general member code, the buyer is sent with no name, TAN or address.
            if (pOSH.Customer_CODE != LoginSystem.Instance.GeneralMemberCode)
            {
                buyer.Name = pOSH.Customer.Name;
                buyer.TAN = pOSH.Customer.TaxID;
                buyer.BusinessAddress = pOSH.Customer.Address;
            }


            string currency = VarObject.g_BasInfo.GetBASD(LoginSystem.Instance.DefaultCurrencyBAS).Field6;

            if (currency != "MUR")
            {
                if (VarObject.g_BasInfo.GetBASDList("CA").Any(B => B.Field6 == "MUR") == false)
                {
                    throw new Exception("MUR currencey is not defined");
                }
            }

            // This lookup also runs for MUR sales, so a CA entry with Field6 MUR must exist in
            // every case. Amounts are multiplied by 1 / rate: with a Field3 of 40, an amount of
            // 400 gives 10.
            decimal exchangeRate = ConvertUtil.Instance.ToDecimal(VarObject.g_BasInfo.GetBASDList("CA").First(B => B.Field6 == "MUR").Field3);

            // A zero rate would make 1 / exchangeRate divide by zero, so it falls back to 1.
            if (exchangeRate == 0)
            {
                exchangeRate = 1;
            }



            // Creates one Item per POSD line, with every amount made positive and rounded.
            // AmtWoVatMur is filled only for non-MUR sales. TaxCode comes from the POSTAX entry
            // with the same SNO, or is TC03 when there is none.
            List<Item> items = pOSH.POSDList.Select(D => new Item()
            {
                ItemNo = D.SNO.ToString(),
                ItemDesc = D.Item.ItemName,
                Nature = D.Item.IsService ? VelveTro.MRA.Models.Enums.ItemNature.S.ToString() : VelveTro.MRA.Models.Enums.ItemNature.G.ToString(),
                Quantity = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.Quantity)),
                ProductCodeOwn = D.Item_CODE,
                ProductCodeMra = null,
                UnitPrice = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.DefaultPrice)),
                AmtWoVatCur = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.Amount)),
                AmtWoVatMur = currency == "MUR" ? null : ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(BLPOSH_EINVOICE.RemoveMinus(D.Amount))*((decimal)(1 / exchangeRate))),
                TotalPrice = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.SalesFullPrice)),
                VatAmt = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.Tax)),
                Discount = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.DiscountAmount)),
                DiscountedValue = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(D.Amount)),
                TaxCode = pOSH.POSTAXList.FirstOrDefault(t => t.SNO == D.SNO)?.MRATaxType ?? "TC03",

            }).ToList();

            // Only the first payment decides the transaction type. With no payments it falls back
            // to cash, and any type not matched below is also sent as CASH.
            string tradeType = pOSH.POSACList.FirstOrDefault()?.PaymentType ?? POSAC.UnitCodePaymentType.Cash.Value;

            if (tradeType == POSAC.UnitCodePaymentType.CreditCard.Value || tradeType == POSAC.UnitCodePaymentType.DebitCard.Value || tradeType == POSAC.UnitCodePaymentType.InputCreditCard.Value)
            {
                tradeType = "CARD";
            }
            else if (tradeType == POSAC.UnitCodePaymentType.Check.Value)
            {
                tradeType = "CHEQUE";
            }
            else if (tradeType == POSAC.UnitCodePaymentType.BankTransfer.Value)
            {
                tradeType = "BNKTRANSFER";
            }
            else if (tradeType == POSAC.UnitCodePaymentType.Credit.Value)
            {
                tradeType = "CREDIT";
            }
            else
            {
                tradeType = "CASH";
            }

            // A single line with a negative quantity makes the whole invoice a CRN with a stated
            // reason.
            bool isRefund = pOSH.POSDList.Any(d => ConvertUtil.Instance.ToDecimal(d.Quantity) < 0);

            string invoiceRefIdentifier = null;

            if (isRefund)
            {
                // The reference is the earliest BillNumber that shares this sale's LINK_ID and has
                // BillType 10. Single quotes are doubled before the value is placed in the SQL
                // text.
                StringBuilder sqlRef = new StringBuilder();
                sqlRef.AppendLine("SELECT TOP(1) BillNumber");
                sqlRef.AppendLine("FROM PB_POSH");
                sqlRef.AppendLine("WHERE LINK_ID = '" + pOSH.LINK_ID?.Replace("'", "''") + "' ");
                sqlRef.AppendLine("AND BillType = 10");
                sqlRef.AppendLine("ORDER BY SaleDate ASC");

                // Uses the POS access layer when it is set, otherwise the back office one. A
                // missing row or a non-string result leaves the reference null.
                invoiceRefIdentifier = new DLSqlExcute(VarDataLayer.AccessPOS ?? VarDataLayer.AccessBackoffice).ExecuteScalar(sqlRef.ToString()) as string;
            }

            // The issue date falls back to Reg_Date when SaleDate is blank, and PersonType is VATR
            // only when the store has a TaxID. PreviousNoteHash stays "0" for the literal "0";
            // otherwise it is the Base64 SHA-256 of the UTF-8 bytes of PreviousInvoiceData, a
            // 44-character string.
            Invoice mraInvoice = new Invoice()
            {
                Seller = seller,
                Buyer = buyer,
                Currency = currency,
                ItemList = items,
                DateTimeInvoiceIssued = ConvertUtil.Instance.ToDateTime(string.IsNullOrWhiteSpace(pOSH.SaleDate) ? pOSH.Reg_Date : pOSH.SaleDate).ToString("yyyyMMdd HH:mm:ss"),
                InvoiceIdentifier = pOSH.BillNumber,
                InvoiceRefIdentifier = invoiceRefIdentifier,
                InvoiceTypeDesc = isRefund ? "CRN" : "STD",
                PersonType = !string.IsNullOrWhiteSpace(seller.TAN) ? "VATR" : "NVTR",
                SalesTransactionType = tradeType,
                InvoiceCounter = pOSH.POSH_EINVOICE.POS_Counter,
                PreviousNoteHash = pOSH.POSH_EINVOICE.PreviousInvoiceData == "0" ? "0" : Convert.ToBase64String(System.Security.Cryptography.SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(pOSH.POSH_EINVOICE.PreviousInvoiceData))),
                ReasonStated = isRefund ? "Refund Invoice" : null,
                TotalAmtPaid = ConvertUtil.Instance.RoundAmount(pOSH.POSACList.Sum(m => ConvertUtil.Instance.ToDecimal(RemoveMinus(RemoveMinus(m.PayAmount))))),
                TotalAmtWoVatCur = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(pOSH.Amount)),
                TotalAmtWoVatMur = currency == "MUR" ? null : ConvertUtil.Instance.RoundAmount(ConvertUtil.Instance.ToDecimal(BLPOSH_EINVOICE.RemoveMinus(pOSH.Amount)) * ((decimal)(1 / exchangeRate))),
                TotalVatAmount = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(pOSH.Tax)),
                TransactionType = "B2C",
                InvoiceTotal = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(pOSH.Total)),
                DiscountTotalAmount = ConvertUtil.Instance.RoundAmount(BLPOSH_EINVOICE.RemoveMinus(pOSH.DiscountAmount))
            };

            return mraInvoice;
        }
    }
}
