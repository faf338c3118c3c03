/*
 * PIN pad output: an encrypted PIN and additional data, both as strings.
 */
namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface IPinpadDeviceData
    {
        string AdditionalData { get; }
        string EncryptedPin { get; }
    }
}
