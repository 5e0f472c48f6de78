/*
 * Builds a three-line text summary for debugging. It gives the Unity version and operating system,
 * then the server endpoint, player id and device id, then a shortened commit id.
 */
using System.Text;
using Assets.Scripts.DebugTools;
using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Scripts;
using SollaRix.Services.Containers.Credentials;
using UnityEngine;
using Object = System.Object;

namespace SollaRix.DebugTools
{
    public static class ApplicationServiceInfoFormatter
    {
        public static string GetApplicationServiceDescription()
        {
            // Placeholder kept when no player identity is available.
            var playerId = "Unavailble";
            PlayerContainer player = PlayerIdentityScenario.Instance.Player;
            if (player != null)
            {
                playerId = player.Id.ToString();
            }

            var serverEndpoint = "Unavailble";
            var connectionScenario = ConnectionScenario.Instance;
            // Formatted as host:port, e.g. port 1234 gives "<host>:1234"; the placeholder stays
            // when there is no scenario or no server parameters.
            if (connectionScenario != null && connectionScenario.ServerParamsAvailable)
            {
                serverEndpoint = string.Format("{0}:{1}", connectionScenario.Host, connectionScenario.Port);
            }

            var result = new StringBuilder();
            result.AppendFormat("Unity editor {0}, {1}", Application.unityVersion, SystemInfo.operatingSystem).AppendLine();
            result.AppendFormat("Server: {0}, PlayerId: {1}, DeviceId: {2}", serverEndpoint, playerId, ApplicationInfoService.Provider.UniqueDeviceIdentifier).AppendLine();
            // Only the first 8 characters of the commit id are shown; Substring requires the
            // constant to be at least that long.
            result.AppendFormat("CommitId: {0}", CommitIdInfo.CommitId.Substring(0, 8));
            return result.ToString();
        }
    }
}
