/*
 * Internal contract that executes requests against one IPOSDevice, exposes the last request and
 * response, and can be reset.
 */
namespace Jalvania.AddIn.Hardware
{
    internal interface IPOSDeviceRequestProcessor
    {
        IPOSDeviceRequest LastDeviceRequest { get; }

        IPOSDeviceResponse LastDeviceResponse { get; }

        IPOSDevice Device { get; }

        void Reset();

        IPOSDeviceResponse Execute(IPOSDeviceRequest DeviceRequest);
    }
}
