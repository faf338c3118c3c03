using System;
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>
    /// The saving of a till's bill: the bill, its lines, payments, taxes and vouchers in one
    /// batch. The bill's procedure hands back the HNO and bill number the database gave it, and
    /// the rows after it are saved under that HNO.
    /// </summary>
    public partial class DLPOSH
    {
        /// <summary>
        /// The commands saving the bill (sp_PB_POSH_Save first, then sp_PB_POSD_Save,
        /// sp_PB_POSAC_Save, sp_PB_POSTAX_Save and sp_PB_VoucherEntry_Save for each row). The
        /// bill's command is kept in posh.CommandParameter for SetSaveParam. A bill without a
        /// LINK_ID gets one; a new bill (Added) is sent without HNO, so it is saved as a bill of its own.
        /// </summary>
        public List<CommandParameter> GetSaveParam(POSH posh)
        {
            if (string.IsNullOrEmpty(posh.LINK_ID))
            {
                posh.LINK_ID = Guid.NewGuid().ToString("N");
            }
            List<CommandParameter> list = new List<CommandParameter>();

            CommandParameter cm = new CommandParameter("sp_PB_POSH_Save");
            AddBillKeys(cm, posh);
            cm.AddParameter("@HNO", posh.RowState == E_RowState.Added ? string.Empty : posh.HNO ?? string.Empty, ParameterDirection.InputOutput, SqlDbType.NVarChar, 20);
            cm.AddParameter("@BillNumber", posh.BillNumber ?? string.Empty, ParameterDirection.InputOutput, SqlDbType.NVarChar, 40);
            cm.AddParameter("@Customer_CODE", posh.Customer_CODE);
            cm.AddParameter("@SaleDate", posh.SaleDate);
            cm.AddParameter("@Reg_Employee", posh.Reg_Employee);
            cm.AddParameter("@Status", posh.Status);
            cm.AddParameter("@ReturnCHK", posh.ReturnCHK);
            cm.AddParameter("@Amount", posh.Amount);
            cm.AddParameter("@Tax", posh.Tax);
            cm.AddParameter("@Total", posh.Total);
            cm.AddParameter("@DiscountAmount", posh.DiscountAmount);
            cm.AddParameter("@TenderAmount", posh.TenderAmount);
            cm.AddParameter("@ChangeAmount", posh.ChangeAmount);
            cm.AddParameter("@Deposit", posh.Deposit);
            cm.AddParameter("@CreditAmount", posh.CreditAmount);
            cm.AddParameter("@StoreCreditPayment", posh.StoreCreditPayment);
            cm.AddParameter("@VoucherAmount", posh.VoucherAmount);
            cm.AddParameter("@ShipAmount", posh.ShipAmount);
            cm.AddParameter("@ShipTax", posh.ShipTax);
            cm.AddParameter("@CreatePoint", posh.CreatePoint);
            cm.AddParameter("@CommissionAmount", posh.CommissionAmount);
            cm.AddParameter("@BatchNumber", posh.BatchNumber);
            cm.AddParameter("@Group_CODE", posh.Group_CODE);
            posh.CommandParameter = cm;
            list.Add(cm);

            foreach (POSD posd in posh.POSDList)
            {
                CommandParameter d = new CommandParameter("sp_PB_POSD_Save");
                AddBillKeys(d, posh);
                d.AddParameter("@SNO", posd.SNO);
                d.AddParameter("@Item_CODE", posd.Item_CODE);
                d.AddParameter("@ItemType", posd.ItemType);
                d.AddParameter("@ItemKind", posd.ItemKind.ToString());
                d.AddParameter("@Status", posd.Status);
                d.AddParameter("@ReturnCHK", posd.ReturnCHK);
                d.AddParameter("@Quantity", posd.Quantity);
                d.AddParameter("@DefaultPrice", posd.DefaultPrice);
                d.AddParameter("@SalesPrice", posd.SalesPrice);
                d.AddParameter("@SalesFullPrice", posd.SalesFullPrice);
                d.AddParameter("@Amount", posd.Amount);
                d.AddParameter("@Tax", posd.Tax);
                d.AddParameter("@DiscountAmount", posd.DiscountAmount);
                d.AddParameter("@Cost", posd.Cost);
                d.AddParameter("@TaxSalesH_CODE", posd.TaxSalesH_CODE);
                list.Add(d);
            }
            foreach (POSAC posac in posh.POSACList)
            {
                CommandParameter a = new CommandParameter("sp_PB_POSAC_Save");
                AddBillKeys(a, posh);
                a.AddParameter("@SNO", posac.SNO);
                a.AddParameter("@PaymentType", posac.PaymentType);
                a.AddParameter("@PayAmount", posac.PayAmount);
                a.AddParameter("@ACCOUNT_CODE", posac.ACCOUNT_CODE);
                a.AddParameter("@CurrencyBAS", posac.CurrencyBAS);
                a.AddParameter("@CurrencyAmount", posac.CurrencyAmount);
                a.AddParameter("@ApplyCurrencyRate", posac.ApplyCurrencyRate);
                a.AddParameter("@Appno", posac.Appno);
                a.AddParameter("@AppDate", posac.AppDate);
                a.AddParameter("@AppType", posac.AppType);
                a.AddParameter("@AppAmount", posac.AppAmount);
                a.AddParameter("@IDNo", posac.IDNo);
                a.AddParameter("@IsPaid", posac.IsPaid);
                list.Add(a);
            }
            foreach (POSTAX postax in posh.POSTAXList)
            {
                CommandParameter t = new CommandParameter("sp_PB_POSTAX_Save");
                AddBillKeys(t, posh);
                t.AddParameter("@SNO", postax.SNO);
                t.AddParameter("@INO", postax.INO);
                t.AddParameter("@Tax_Code", postax.Tax_Code);
                t.AddParameter("@Rate", postax.Rate);
                t.AddParameter("@ItemAmountSum", postax.ItemAmountSum);
                list.Add(t);
            }
            foreach (VoucherEntry voucherEntry in posh.VoucherEntryList)
            {
                CommandParameter v = new CommandParameter("sp_PB_VoucherEntry_Save");
                AddBillKeys(v, posh);
                v.AddParameter("@SerialNo", voucherEntry.SerialNo);
                v.AddParameter("@Voucher_CODE", voucherEntry.Voucher_CODE);
                v.AddParameter("@VoucherType", voucherEntry.VoucherType);
                v.AddParameter("@GiftCardType", voucherEntry.GiftCardType);
                v.AddParameter("@ProcessType", voucherEntry.ProcessType);
                v.AddParameter("@IssueAmount", voucherEntry.IssueAmount);
                v.AddParameter("@UseAmount", voucherEntry.UseAmount);
                v.AddParameter("@ExpiryDate", voucherEntry.ExpiryDate);
                v.AddParameter("@Customer_CODE", voucherEntry.Customer_CODE);
                list.Add(v);
            }
            return list;
        }

        /// <summary>
        /// After the batch of GetSaveParam ran: the HNO and bill number the database gave the bill
        /// go into the bill and its lines, and the rows are Unchanged.
        /// </summary>
        public void SetSaveParam(POSH posh)
        {
            CommandParameter cm = posh.CommandParameter;
            if (cm != null)
            {
                object hno = cm["@HNO"];
                object billNumber = cm["@BillNumber"];
                if (hno != null && hno != DBNull.Value) posh.HNO = hno.ToString();
                if (billNumber != null && billNumber != DBNull.Value) posh.BillNumber = billNumber.ToString();
            }
            posh.POSDList.ForEach(p => { p.HNO = posh.HNO; p.RowState = E_RowState.Unchanged; });
            posh.POSACList.ForEach(p => { p.HNO = posh.HNO; p.RowState = E_RowState.Unchanged; });
            posh.POSTAXList.ForEach(p => { p.HNO = posh.HNO; p.RowState = E_RowState.Unchanged; });
            posh.VoucherEntryList.ForEach(p => p.RowState = E_RowState.Unchanged);
            posh.RowState = E_RowState.Unchanged;
        }

        /// <summary>The command updating a saved bill's state and amounts (sp_PB_POSH_Update).</summary>
        public CommandParameter sp_POSH_Update(POSH posh)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSH_Update");
            AddBillKeys(cm, posh);
            cm.AddParameter("@HNO", posh.HNO);
            cm.AddParameter("@Status", posh.Status);
            cm.AddParameter("@Total", posh.Total);
            cm.AddParameter("@Deposit", posh.Deposit);
            cm.AddParameter("@ChangeAmount", posh.ChangeAmount);
            cm.AddParameter("@ShipAmount", posh.ShipAmount);
            return cm;
        }

        /// <summary>Removes what was written of a bill that failed to save, from the till's database (sp_PB_POSH_Delete).</summary>
        public void DeletePOSH(POSH posh, string deleteType)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSH_Delete");
            AddBillKeys(cm, posh);
            cm.AddParameter("@HNO", posh.HNO);
            cm.AddParameter("@DeleteType", deleteType);
            VarDataLayer.AccessPOS.ExecProc(ref cm);
        }

        private static void AddBillKeys(CommandParameter cm, POSH posh)
        {
            cm.AddParameter("@Store_CODE", posh.Store_CODE);
            cm.AddParameter("@POS_CODE", posh.POS_CODE);
            cm.AddParameter("@HDATE", posh.HDATE);
            cm.AddParameter("@BillType", posh.BillType);
            cm.AddParameter("@LINK_ID", posh.LINK_ID);
        }
    }
}
