// Stand-in for the maker's POPsServiceClient library: the receiver that the socket listener and
// the SignalR hub client hand each incoming command to; what it returns is the answer sent back.
namespace POPsServiceClient
{
    public interface ICommandReceiver
    {
        object CommandReceived(string commandName, object[] commandData, string commandTag, SenderType senderType, string senderConnectionAddress);
    }

    /// <summary>Where a command came from.</summary>
    public enum SenderType
    {
        Socket = 0,
        SignalR = 1,
    }
}
