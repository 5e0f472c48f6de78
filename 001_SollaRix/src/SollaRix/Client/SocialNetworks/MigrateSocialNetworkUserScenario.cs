/*
 * Sends a request to migrate by social network id to the player given by MigrationTargetPlayerId,
 * and reports the server's result type to a callback. Start builds the request from the three
 * properties, subscribes to the migration response event, sends on the identity channel with
 * reliable ordered delivery, then stores the callback. The handler unsubscribes, logs by operation
 * result and passes the result type on before clearing the callback.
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
    /// Сценарий регистрации пользователя, вошедшего через социальную сеть, на сервере.
    /// </summary>
    public sealed class MigrateSocialNetworkUserScenario
    {
        /// <summary>
        /// Holds the callback between Start and the response. It is set after the send and set back
        /// to null once invoked.
        /// </summary>
        private System.Action<MigratePlayerResponseType> _finished;

        /// <summary>
        /// Создание нового объекта типа <see cref="MigrateSocialNetworkUserScenario"/>.
        /// </summary>
        public MigrateSocialNetworkUserScenario()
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
        /// Идентификатор целевого игрока для выполнения миграции.
        /// </summary>
        /// <value>
        /// Идентификатор целевого игрока для выполнения миграции.
        /// </value>
        public int MigrationTargetPlayerId { get; set; }

        /// <summary>
        /// Запуск сценария.
        /// </summary>
        /// <param name="finished">Обработчик события завершения сценария.</param>
        public void Start(System.Action<MigratePlayerResponseType> finished)
        {
            // ToPlayerId takes MigrationTargetPlayerId, which is 0 if the property was never set.
            var request = new MigratePlayerBySocialNetworkIdRequestContainer
                          {
                              SocialNetwork = SocialNetworkType,
                              SocialNetworkId = SocialNetworkUserId,
                              ToPlayerId = MigrationTargetPlayerId
                          };

            NetworkLogic.Instance.Identity.MigratePlayerBySocialNetworkIdResponse +=
                OnMigratePlayerBySocialNetworkIdResponse;
            NetworkLogic.SendToServer(Lidgren.Network.NetDeliveryMethod.ReliableOrdered,
                                      (byte)Requests.PlayerIdentity,
                                      (byte)IdentityOpType.MigratePlayerBySocialNetworkId, request, Channels.Identity);

            _finished = finished;
        }

        private void OnMigratePlayerBySocialNetworkIdResponse(
            MigratePlayerBySocialNetworkIdResponseContainer container)
        {
            // Unsubscribing on entry means later migration responses are not routed to this
            // instance unless Start runs again.
            NetworkLogic.Instance.Identity.MigratePlayerBySocialNetworkIdResponse -=
                OnMigratePlayerBySocialNetworkIdResponse;

            // Only the log output depends on OpResult. Values outside these four cases are not
            // logged, but the flow still continues to the callback.
            switch (container.OpResult)
            {
                case OperationResult.Ok:
                    Debug.Log(string.Format("User was successfully migrated with {0}", container.SocialNetwork));
                    break;
                case OperationResult.Error:
                    Debug.Log(string.Format("User failed to migrate with {0}", container.SocialNetwork));
                    Debug.Log(container.DebugMessage);
                    break;
                case OperationResult.Nop:
                    Debug.Log(string.Format("Received Nop for migration with {0}", container.SocialNetwork));
                    Debug.Log(container.DebugMessage);
                    break;
                case OperationResult.Warning:
                    Debug.Log(string.Format("Received Warning for migration with {0}", container.SocialNetwork));
                    Debug.Log(container.DebugMessage);
                    break;
            }

            // The callback receives container.Result, the migration response type, whatever
            // OpResult was.
            _finished.SafeInvoke(container.Result);
            // Reset so the callback is not held past this response.
            _finished = null;
        }
    }
}
