/*
 * Contract for turning raw swipe text into IMSRDeviceData. It is configured by a start sentinel, a
 * field separator and an end sentinel for each track, and it is also an IPOSDevice.
 */
namespace Jalvania.AddIn.Hardware
{
    public interface IMSRParser : IPOSDevice
    {
        string Track1SS { get; }
        string Track1FS { get; }
        string Track1ES { get; }
        string Track2SS { get; }
        string Track2FS { get; }
        string Track2ES { get; }
        string Track3SS { get; }
        string Track3FS { get; }
        string Track3ES { get; }

        IMSRDeviceData ParseTrackData(string trackData);
    }
}
