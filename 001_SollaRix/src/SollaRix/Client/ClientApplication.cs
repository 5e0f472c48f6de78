/*
 * Static facts about the running client: a fixed version string and platform, and the device id
 * from ApplicationInfoService.Provider. It also gives the base address for fetching game server
 * details, taken from the current server settings of the ApplicationSettingsAsset singleton.
 */
using SollaRix.Client.ApplicationInfo;
using SollaRix.Services.Enums;
using SollaRix.Client.Assets;

namespace SollaRix.Client
{
    public sealed class ClientApplication
    {
        #region Properties

        public static string Version
        {
            get
            {
                return "0.50";
            }
        }

        public static string DeviceId
        {
            get
            {
                return ApplicationInfoService.Provider.UniqueDeviceIdentifier;
            }
        }

        public static Platform Platform
        {
            get { return Platform.Android; }
        }

        /// <summary>
        /// Предоставляет базовый путь для обращения к серверу, предоставляющему информацию о сервере игры
        /// </summary>
        public static string ConnectionDetailsRequestUrlBase
        {
            get
            {
                var serverSettings = SingletonResourcesAsset<ApplicationSettingsAsset>.Instance.CurrentServerSettings;
                // Returns an empty string when no server settings are selected, so callers check
                // for that before building a request.
                return serverSettings != null ? serverSettings.ConnectionDetailsRequestUrlBase : string.Empty;
            }
        }

        #endregion
    }
}
