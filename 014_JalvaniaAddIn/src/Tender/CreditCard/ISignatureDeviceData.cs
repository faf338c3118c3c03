namespace Jalvania.AddIn.Tender.CreditCard
{
    /// <summary>
    /// Raw signature image bytes from the pad.
    /// </summary>
    public interface ISignatureDeviceData
    {
        byte[] ImageData { get; }
    }
}
