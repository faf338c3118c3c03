/*
 * Enumerable collection of one payment type that also allows adding items.
 */
using System.Collections.Generic;

namespace Jalvania.AddIn.Tender.Common
{
    public interface IPaymentCollection<T> : IEnumerable<T> where T : IPayment
    {
        void Add(T payment);
    }
}
