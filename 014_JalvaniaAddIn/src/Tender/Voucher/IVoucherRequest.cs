/*
 * Voucher request carrying a reference number and ticket number, plus the voucher lines to
 * process.
 */
using System.Collections.Generic;

namespace Jalvania.AddIn.Tender.Voucher
{
    public interface IVoucherRequest
    {
        string RefNum { get; }

        string POSTicketNumber { get; }

        List<IVoucherInfo> PaymentInfoList { get; }
    }
}
