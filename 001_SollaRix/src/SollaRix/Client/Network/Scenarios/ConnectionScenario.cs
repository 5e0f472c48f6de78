/*
 * Drives the client's connection to the game server: it fetches connection settings over HTTP when
 * no host is known, connects to the game host, asks for the encryption config, and connects chat
 * after the login reply. The host, port and chat endpoint sit in static fields filled by
 * DeserializeConnectionParams and reused by Start and Reconnect, so a later connection skips the
 * settings request. Connected is raised after the encryption config reply rather than when the
 * transport connects, and Disconnected is raised both for real disconnects and for failed settings
 * requests. A maintenance status raises ServerOnMaintenance and stops before connecting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Client.Network;
using Facebook.MiniJSON;
using SollaRix.Client.Extensions;
using UnityEngine;
using Assets.Scripts.Client.Network.Chat;

namespace SollaRix.Client.Network.Scenarios
{
    public sealed class ConnectionScenario : INetworkScenario
    {
        private int reconnectAttempts = 0;
        private int maxReconnectAttempts = 1;

        private ConnectionScenario()
        {
        }

        public static readonly ConnectionScenario Instance = new ConnectionScenario();

        public event Action Connected;
        public event Action Disconnected;
        public event Action<string> ServerOnMaintenance;

        void INetworkScenario.Start()
        {
            NetworkLogic.Instance.ConnectionStatusChanged += NetworkLogicOnConnectionStatusChanged;

            // An empty host means no settings have been parsed yet, so the settings coroutine runs
            // first and connects once it succeeds.
            if (string.IsNullOrEmpty(_host))
				GameLogic.Instance.StartCoroutine(GetServerParams());
            else
                NetworkLogic.Connect(_host, _port);
        }

        void INetworkScenario.Stop()
        {
            NetworkLogic.Instance.ConnectionStatusChanged -= NetworkLogicOnConnectionStatusChanged;
            NetworkLogic.Instance.Encryption.GetEncryptionConfigResponse -= OnGetEncryptionConfigResponse;
            NetworkLogic.Instance.Identity.LoginResponse -= OnLoginResponse;

            // Connected and Disconnected lose every subscriber here, so listeners must subscribe
            // again after a restart; ServerOnMaintenance keeps its subscribers.
            Connected = null;
            Disconnected = null;
        }

        /// <summary>
        /// Reset to false at the start of every settings parse and set only when the status reads
        /// Maintenance.
        /// </summary>
        public bool IsServerOnMaintenance { get; private set; }

        /// <summary>
        /// Reuses the stored host and port; without them (the settings failed or said maintenance)
        /// it asks for the settings again, as Start does.
        /// </summary>
        public void Reconnect()
        {
            reconnectAttempts = 0;
            if (string.IsNullOrEmpty(_host))
                GameLogic.Instance.StartCoroutine(GetServerParams());
            else
                NetworkLogic.Connect(_host, _port);
        }

        public bool ServerParamsAvailable { get { return !string.IsNullOrEmpty(_host); } }
        public string Host { get { return _host; } }
        public int Port { get { return _port; } }

        private static string _host;
        private static string _chatHost;
        private static int _port;
        private static int _chatPort;

        private static string FormatUrl()
        {
            // Appends platform and version as query parameters; for example base B, platform P and
            // version V give B?platform=P&version=V.
            var result = string.Format("{0}?platform={1}&version={2}",
                ClientApplication.ConnectionDetailsRequestUrlBase,
                ClientApplication.Platform, ClientApplication.Version);

            return result;
        }

        private void NetworkLogicOnConnectionStatusChanged(Lidgren.Network.NetConnectionStatus status, string reason)
        {
            switch (status)
            {
                case Lidgren.Network.NetConnectionStatus.Connected:

                    // Removing before adding keeps exactly one handler attached even if Connected
                    // is reported again without an encryption reply in between.
                    NetworkLogic.Instance.Encryption.GetEncryptionConfigResponse -= OnGetEncryptionConfigResponse;
                    NetworkLogic.Instance.Encryption.GetEncryptionConfigResponse += OnGetEncryptionConfigResponse;
                    NetworkLogic.Instance.Encryption.GetEncryptionConfig();

                    // Only the login reply is awaited here; OnLoginResponse detaches itself after
                    // the first one, so chat connects once per connection.
                    NetworkLogic.Instance.Identity.LoginResponse -= OnLoginResponse;
                    NetworkLogic.Instance.Identity.LoginResponse += OnLoginResponse;
                    break;

                case Lidgren.Network.NetConnectionStatus.Disconnected:

                    // The encryption token is cleared on every disconnect, so a later connection
                    // does not keep the previous key.
                    NetworkLogic.SetEncryptionToken(string.Empty);

                    Disconnected.SafeInvoke();

                    break;
            }
        }

        private void OnLoginResponse(Services.Containers.Credentials.IdentityContainer identityContainer)
        {
            NetworkLogic.Instance.Identity.LoginResponse -= OnLoginResponse;

            ChatLogic.Instance.Connect(_chatHost, _chatPort);
        }

        private void OnGetEncryptionConfigResponse(Services.Containers.Credentials.EncryptionConfigContainer container)
        {
            NetworkLogic.Instance.Encryption.GetEncryptionConfigResponse -= OnGetEncryptionConfigResponse;

            // With encryption off the token stays as it is, which is empty after any disconnect;
            // Connected fires in both cases.
            if (container.UseEncryption)
            {
                NetworkLogic.SetEncryptionToken(container.EncryptSecretKey);
            }

            Connected.SafeInvoke();
        }

        private IEnumerator GetServerParams()
		{
            var www = new WWW(FormatUrl());

            yield return www;

            var responseText = www.text;

            // An empty body or one with no colon is rejected before parsing; this failure and the
            // parse failure below go through the same Disconnected branch as a real disconnect,
            // clearing the token and raising Disconnected, and the reason text is not read by that
            // handler.
            if (string.IsNullOrEmpty(responseText) || !responseText.Contains(":"))
            {
                Debug.LogErrorFormat("Incorrect server connection settings response: {0}", responseText);
                NetworkLogicOnConnectionStatusChanged(Lidgren.Network.NetConnectionStatus.Disconnected,
                                                      "Server settings request error!");
                yield break;
            }

            Debug.Log(string.Format("Server connection settings response: {0}", responseText));

            if (DeserializeConnectionParams(responseText))
            {
                NetworkLogic.Connect(_host, _port);
            }
            else
            {
                NetworkLogicOnConnectionStatusChanged(Lidgren.Network.NetConnectionStatus.Disconnected,
                                                      "Server settings request error!");
            }

		}

        private bool DeserializeConnectionParams(string text)
        {
            IsServerOnMaintenance = false;

            var json = Json.Deserialize(text) as Dictionary<string, object>;
            if (json == null)
                return false;

            if (!json.ContainsKey("ServerStatus") ||
                !json.ContainsKey("MaintenanceText") ||
                !json.ContainsKey("GameHost") ||
                !json.ContainsKey("ChatHost"))
            {
                return false;
            }

            // ServerStatus must be an integer string; a status outside the three named cases skips
            // the switch and is parsed like Open.
            var status = (ServerStatus)int.Parse(json["ServerStatus"].ToString());

            switch (status)
            {
                case ServerStatus.None:
                    Debug.LogError("Server status is None.");
                    return false;

                case ServerStatus.Open:
                    break;

                // Maintenance returns false after raising its event, so GetServerParams also
                // reports Disconnected; the host stays empty, so the next Reconnect asks for the
                // settings again.
                case ServerStatus.Maintenance:
                    IsServerOnMaintenance = true;
                    Debug.Log("Server is on Maintenance: " + json["MaintenanceText"]);
                    ServerOnMaintenance.SafeInvoke((string)json["MaintenanceText"]);
                    return false;
            }
            
            // Example: "game:5055" splits into game and 5055; ":5055" loses its empty first entry,
            // so the host becomes 5055 and the missing port fails TryParse.
            var paramsArray = ((string)json["GameHost"]).Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var hostValue = paramsArray.Length > 0 ? paramsArray[0] : null;
            var portValue = paramsArray.Length > 1 ? paramsArray[1] : null;

            if (string.IsNullOrEmpty(hostValue))
            {
                Debug.LogErrorFormat("Incorrect game server connection settings response: {0}", text);
                return false;
            }

            int port;

            if (!int.TryParse(portValue, out port))
            {
                Debug.LogErrorFormat("Incorrect server connection settings response: {0}", text);
                return false;
            }
            
            // Game host and port are stored before ChatHost is checked, so a bad chat entry
            // returns false yet leaves _host set, and a later Start or Reconnect connects directly
            // without fetching the settings again.
            _host = hostValue;
            _port = port;

            paramsArray = ((string)json["ChatHost"]).Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            hostValue = paramsArray.Length > 0 ? paramsArray[0] : null;

            if (string.IsNullOrEmpty(hostValue))
            {
                Debug.LogErrorFormat("Incorrect chat server connection settings response: {0}", text);
                return false;
            }
            
            portValue = paramsArray.Length > 1 ? paramsArray[1] : null;

            if (int.TryParse(portValue, out port))
            {
                _chatHost = hostValue;
                _chatPort = port;
            }
            else
            {
                Debug.LogErrorFormat("Incorrect server connection settings response: {0}", text);
                return false;
            }            

            return true;
        }
    }
}
