/*
 * Common device contract: identity strings, open and close, and showing or clearing a message.
 */
namespace Jalvania.AddIn.Hardware
{
    public interface IPOSDevice
    {
        string Description { get; }
        string DeviceName { get; }

        void  Open();
        void Close();
        void  DisplayMessage(string message);
        void ClearMessage();
    }
}
