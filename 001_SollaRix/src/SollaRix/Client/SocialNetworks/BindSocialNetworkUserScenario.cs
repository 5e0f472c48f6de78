/*
 * Binds a social network account to the current player on the server and reports the outcome to a
 * callback supplied by the caller. Start copies the scenario's properties and the force flag into
 * a request, subscribes to the identity response event, sends the request reliably and in order on
 * the identity channel, and stores the callback. The response handler unsubscribes, logs according
 * to the operation result, hands the result type and the player id and name to the callback, then
 * drops it.
 */
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using UnityEngine;
using Channels = SollaRix.Services.Enums.Network.Channels;

namespace SollaRix.Client.SocialNetworks
{
    /// <summary>
    /// Сценарий установки социальной сети для текущего пользователя (запрос на сервер).
    /// Используется для устранения конфликтов при migration.
    /// </summary>
    public sealed class BindSocialNetworkUserScenario
    {
        /// <summary>
        /// Holds the callback from Start until the response arrives. A second Start before then
        /// replaces it, so only the latest callback is called.
        /// </summary>
        private System.Action<BindSocialNetworkUserScenarioResult> _finished;

        /// <summary>
        /// Создание нового объекта типа <see cref="BindSocialNetworkUserScenario"/>.
        /// </summary>
        public BindSocialNetworkUserScenario()
        {
        }

        /// <summary>
        /// Тип социальной сети (для которой привязывается пользователь).
        /// </summary>
        /// <value>
        /// Тип социальной сети.
        /// </value>
        public SollaRix.Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; set; }

        /// <summary>
        /// Уникальный идентификатор пользователя.
        /// </summary>
        /// <value>
        /// Уникальный идентификатор пользователя.
        /// </value>
        public string SocialNetworkUserId { get; set; }

        /// <summary>
        /// Уникальный идентификатор устройства.
        /// </summary>
        /// <value>
        /// Уникальный идентификатор устройства.
        /// </value>
        /// <remarks>
        /// Веб-клиенты идентифоцируется по пустому <c>DeviceId</c>.
        /// </remarks>
        public string DeviceId { get; set; }

        /// <summary>
        /// Запуск сценария.
        /// </summary>
        /// <param name="finished">Обработчик события завершения сценария.</param>
        /// <param name="isForceBind">Параметр флага приоритетности (для разработчика)</param>
        public void Start(System.Action<BindSocialNetworkUserScenarioResult> finished, bool isForceBind = false)
        {
            // Property values are copied into the request here, so changing them after Start does
            // not alter what is sent.
            var request = new SetSocialNetworkIdRequestContainer
                          {
                              SocialNetwork = SocialNetworkType,
                              SocialNetworkId = SocialNetworkUserId,
                              DeviceId = DeviceId,
                              IsForceBind = isForceBind
                          };

            // The handler is subscribed before the send so that it is attached by the time the
            // response event is raised.
            NetworkLogic.Instance.Identity.SetSocialNetworkIdResponse += OnSetSocialNetworkIdResponse;
            NetworkLogic.SendToServer(Lidgren.Network.NetDeliveryMethod.ReliableOrdered,
                                      (byte)Requests.PlayerIdentity, (byte)IdentityOpType.SetSocialNetworkId,
                                      request, Channels.Identity);

            _finished = finished;
        }

        private void OnSetSocialNetworkIdResponse(SetSocialNetworkIdResponseContainer container)
        {
            NetworkLogic.Instance.Identity.SetSocialNetworkIdResponse -= OnSetSocialNetworkIdResponse;

            // The switch only logs. An OpResult outside these four cases logs nothing, and every
            // result still reaches the callback below.
            switch (container.OpResult)
            {
                case OperationResult.Ok:
                    Debug.Log(string.Format("User {0} successfully binded his {1}.", container.PlayerName,
                                            container.SocialNetwork));
                    break;
                case OperationResult.Error:
                    Debug.Log(string.Format("User {0} failed to bind his {1} account with id: {2}", container.PlayerName,
                                            container.SocialNetwork, container.PlayerId));
                    Debug.Log(container.DebugMessage);
                    break;
                case OperationResult.Nop:
                    Debug.Log(
                        string.Format("Received Nop for {0} with id: {1}", container.PlayerName, container.PlayerId));
                    Debug.Log(container.DebugMessage);
                    break;
                case OperationResult.Warning:
                    Debug.Log(string.Format("Received Warning for {0} with id: {1}", container.PlayerName,
                                            container.PlayerId));
                    Debug.Log(container.DebugMessage);
                    break;
            }

            // ResponseType takes the response's Result, not OpResult. The player id and name
            // reported by the server become the migration user, and these are the same values
            // logged above.
            _finished.SafeInvoke(new BindSocialNetworkUserScenarioResult
                                 {
                                     ResponseType = container.Result,
                                     MigrationUserId = container.PlayerId,
                                     MigrationUserName = container.PlayerName
                                 });
            // Clearing the field releases the callback once it has been called.
            _finished = null;
        }
    }
}
