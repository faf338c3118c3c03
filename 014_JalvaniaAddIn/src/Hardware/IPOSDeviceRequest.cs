/*
 * Internal contract for a device request, exposing its command data as a string.
 */
namespace Jalvania.AddIn.Hardware
{
    internal interface IPOSDeviceRequest
    {
        string DeviceCommandData { get; }
    }
}
