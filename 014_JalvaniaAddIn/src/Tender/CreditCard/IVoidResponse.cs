/*
 * Outcome of voiding an earlier authorization: a success flag, error and response messages, and
 * the reference number.
 */
namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface IVoidResponse
    {
        string ErrorMessage
        {
            get;
        }

        bool VoidSuccessful
        {
            get;
        }

        string ResponseMessage
        {
            get;
        }

        string RefNumber
        {
            get;
        }

    }
}
