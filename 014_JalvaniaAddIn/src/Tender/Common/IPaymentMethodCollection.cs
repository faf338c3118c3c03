/*
 * Enumerable collection of one payment-method type that also allows adding items.
 */
using System.Collections.Generic;


namespace Jalvania.AddIn.Tender.Common
{
    public interface IPaymentMethodCollection<T> : IEnumerable<T> where T : IPaymentMethod
    {
        void Add(T paymentMethod);
    }
}
