/*
 * Receives notices when an endpoint is found, with its details, or lost, by id.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener {
        void OnEndpointFound (EndpointDetails discoveredEndpoint);
        void OnEndpointLost (string lostEndpointId);
    }
}
