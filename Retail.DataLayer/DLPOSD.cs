using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The lines of the bills (PB_POSD).</summary>
    public class DLPOSD : DLBase<POSD>
    {
        public DLPOSD()
        {
        }

        public DLPOSD(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>
        /// The bill line that sells a voucher: one of the voucher, at its issue amount, without tax.
        /// The caller sets the line's SNO (and with it the entry's SerialNo) when adding it.
        /// </summary>
        public POSD MakePOSDByVoucherEntry(VoucherEntry voucherEntry)
        {
            POSD posd = new POSD
            {
                Item_CODE = voucherEntry.Voucher_CODE,
                ItemName = voucherEntry.Note,
                ItemKind = POSD.E_ItemKind.Voucher,
                Quantity = "1",
                DefaultPrice = voucherEntry.IssueAmount,
                SalesPrice = voucherEntry.IssueAmount,
                SalesFullPrice = voucherEntry.IssueAmount,
                Amount = voucherEntry.IssueAmount,
                TotalAmount = voucherEntry.IssueAmount,
                Tax = "0",
                DiscountAmount = "0",
                ReturnCHK = voucherEntry.ReturnCHK,
                VoucherEntry = voucherEntry,
                RowState = E_RowState.Added,
            };
            posd.Item.Item_CODE = voucherEntry.Voucher_CODE;
            posd.Item.ItemName = voucherEntry.Note;
            return posd;
        }
    }
}
