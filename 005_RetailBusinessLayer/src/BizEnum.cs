/*
 * Declares a response status enum for this layer and a receipt printing contract that takes a
 * label layout and a print count.
 */
namespace Retail.BusinessLayer
{
    using System;

    internal enum E_ResponseStatus
    {
        NotValidResponse = 0,
        Approve = 1,
        Decline = 2,
        NotListedCode = 3
    }
}

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 30/80 Paper Receipt Format 
    /// </summary>
    public interface IReceiptFormatData
    {
        void ConvertAndPrint(Retail.Object.ReceiptLabelLayout receiptlayout, int printcount);

        void CleareThermalPrinter();
    }
}
