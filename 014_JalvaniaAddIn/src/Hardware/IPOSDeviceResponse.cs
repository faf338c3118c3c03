/*
 * Internal contract for a device reply: whether it responded, plus extra data.
 */
namespace Jalvania.AddIn.Hardware
{
    internal interface IPOSDeviceResponse
    {
        bool Responded { get; }
        IPOSDeviceData ResponseExtraData { get; }
    }
}
