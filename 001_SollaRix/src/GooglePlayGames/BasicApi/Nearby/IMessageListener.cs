/*
 * Receives message bytes from a remote endpoint id with a reliability flag, and notices when that
 * endpoint disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IMessageListener {
        void OnMessageReceived (string remoteEndpointId, byte[] data, bool isReliableMessage);
        void OnRemoteEndpointDisconnected (string remoteEndpointId);
    }
}
