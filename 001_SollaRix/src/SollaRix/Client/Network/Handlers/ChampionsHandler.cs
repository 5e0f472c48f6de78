/*
 * Turns champion-related server replies into typed events and sends the matching champion requests
 * under OperationTypes.Champions. Each incoming message starts with a sub-op byte that picks the
 * container type to deserialize. The reply is then passed to ValidateOpResult, in some cases
 * released from the Proxy, and raised on its event. Requests that gate on the Proxy call Push with
 * an op byte and a comparer, and send only if it returns true. Their reply branch calls Pull with
 * the same op byte and comparer, so the two sides must be changed together. The remaining requests
 * are sent straight away with no Proxy bookkeeping.
 */
using System;
using Lidgren.Network;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Proxy;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums.Chars;
using SollaRix.Services.Enums.Network;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
    /// <summary>
    /// Receives champion responses and sends champion requests for OperationTypes.Champions.
    /// Requests that go through Proxy.Push are only sent when Push returns true, and the matching
    /// response calls Proxy.Pull with the same op byte and comparer.
    /// </summary>
    public sealed class ChampionsHandler : INetworkHandler
    {
        /// <summary>
        /// Each event carries the deserialized reply for one sub-op, chosen in OperationResponse's
        /// switch; several sub-ops share PlayerChampionContainer as their payload type.
        /// </summary>
        public event Action<ChampionsCatalogContainer> GetChampionsCatalogResponse;
        public event Action<PlayerChampionsContainer> GetPlayerChampionsResponse;
        public event Action<PlayerChampionContainer> StartChampionPreparationResponse;
        public event Action<PlayerChampionContainer> FinishChampionPreparationResponse;
        public event Action<PlayerChampionContainer> CancelChampionPreparationResponse;
        public event Action<PlayerChampionsBuildingsContainer> GetChampionsForBuildingsResponse;
        public event Action<PlayerChampionContainer> ReleaseChampionResponse;
        public event Action<ChampionTypesListContainer> GetChampionTypesResponse;
        public event Action<PlayerChampionContainer> StartChampionUpgradeResponse;
        public event Action<PlayerChampionContainer> FinishChampionUpgradeResponse;
        public event Action<PlayerChampionContainer> CancelChampionUpgradeResponse;
        public event Action<ChampionGraveLocationsListContainer> GetChampionGraveLocationsResponse;
        public event Action<ChampionGravesHarvestContainer> HarvestChampionGravesResponse;

        OperationTypes INetworkHandler.OperationType
        {
            get { return OperationTypes.Champions; }
        }

        void INetworkHandler.OperationResponse(NetIncomingMessage inc)
        {
            // The sub-op byte is read before the try block, so a failure reading it is not caught
            // by this handler; every later step runs inside the try and is reported through
            // HandlerException together with that op.
            var opType = (CharOpTypes) inc.ReadByte();
            try
            {
                // Case order has no effect here: the default label sits mid-switch but only
                // receives values that match none of the other cases.
                switch (opType)
                {
                    case CharOpTypes.GetChampions:
                        var resGetStats = NetworkLogic.GetObject<PlayerChampionsContainer>(inc);
                        // The return value of ValidateOpResult is discarded in every case, so each
                        // event is raised with whatever container GetObject produced.
                        NetworkLog.ValidateOpResult(resGetStats, opType);
                        // Pulled with no container because GetPlayerChampions pushed with only the
                        // op byte. If GetObject throws first, control jumps to the catch and this
                        // Pull is not reached.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte) CharOpTypes.GetChampions);
                        GetPlayerChampionsResponse.SafeInvoke(resGetStats);
                        break;
                    default:
                        // Unknown sub-ops are logged and the rest of the message body is left
                        // unread.
                        Debug.LogError("Unhandled CharOpTypes." + opType);
                        break;
                    case CharOpTypes.GetChampionsCatalog:
                        // The catalog, champion types, upgrade start, grave harvest and grave
                        // location replies raise their events without any Proxy call, matching
                        // request methods that send without Push.
                        var getChampionsCatalogResponse = NetworkLogic.GetObject<ChampionsCatalogContainer>(inc);
                        NetworkLog.ValidateOpResult(getChampionsCatalogResponse, opType);
                        GetChampionsCatalogResponse.SafeInvoke(getChampionsCatalogResponse);
                        break;
                    case CharOpTypes.PreparationCancel:
                        var cancelChampionPreparationReponse = NetworkLogic.GetObject<PlayerChampionContainer>(inc);
                        NetworkLog.ValidateOpResult(cancelChampionPreparationReponse, opType);
                        // Passes the reply with ComparingPreparationCancel, the same comparer both
                        // cancel requests pushed with, so the comparison rests on TransactionId
                        // alone.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte) CharOpTypes.PreparationCancel, cancelChampionPreparationReponse, ComparingPreparationCancel);
                        CancelChampionPreparationResponse.SafeInvoke(cancelChampionPreparationReponse);
                        break;
                    case CharOpTypes.PreparationFinish:
                        var finishChampionPreparationResponse = NetworkLogic.GetObject<PlayerChampionContainer>(inc);
                        NetworkLog.ValidateOpResult(finishChampionPreparationResponse, opType);
                        // ComparingInstantFinish is the comparer both instant-finish methods
                        // pushed with, so the reply is compared on CatalogId, PreparationTavern
                        // and TransactionId.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte) CharOpTypes.PreparationFinish, finishChampionPreparationResponse, ComparingInstantFinish);
                        FinishChampionPreparationResponse.SafeInvoke(finishChampionPreparationResponse);
                        break;
                    case CharOpTypes.PreparationStart:
                        var startChampionPreparationRes = NetworkLogic.GetObject<PlayerChampionContainer>(inc);
                        NetworkLog.ValidateOpResult(startChampionPreparationRes, opType);
                        // ComparingPreparationStart compares six fields, including TowerBuildingId
                        // and the two flags, with the container that StartChampionPreparation
                        // pushed.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte) CharOpTypes.PreparationStart, startChampionPreparationRes, ComparingPreparationStart);
                            StartChampionPreparationResponse.SafeInvoke(startChampionPreparationRes);
                        break;
                    case CharOpTypes.UpgradeStart:
                        // StartChampionUpgrade sends without Push, so this reply raises its event
                        // with no Pull.
                        var startChampionUpgradeRes = NetworkLogic.GetObject<PlayerChampionContainer>(inc);
                        NetworkLog.ValidateOpResult(startChampionUpgradeRes, opType);
                        StartChampionUpgradeResponse.SafeInvoke(startChampionUpgradeRes);
                        break;
                    case CharOpTypes.GetChampionsForBuildings:
                        var getChampionsBuildingsResponse = NetworkLogic.GetObject<PlayerChampionsBuildingsContainer>(inc);
                        NetworkLog.ValidateOpResult(getChampionsBuildingsResponse, opType);
                        // The pair for GetChampionsForBuildings' op-byte-only Push, so it is also
                        // pulled without a container.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte)CharOpTypes.GetChampionsForBuildings);
                        GetChampionsForBuildingsResponse.SafeInvoke(getChampionsBuildingsResponse);
                        break;
                    case CharOpTypes.GetChampionTypes:
                        var getChampionTypes = NetworkLogic.GetObject<ChampionTypesListContainer>(inc);
                        NetworkLog.ValidateOpResult(getChampionTypes, opType);
                        GetChampionTypesResponse.SafeInvoke(getChampionTypes);
                        break;
                    case CharOpTypes.ReleaseChampion:
                        var releaseChampionRes = NetworkLogic.GetObject<PlayerChampionContainer>(inc);
                        NetworkLog.ValidateOpResult(releaseChampionRes, opType);
                        // ComparingRelease looks only at CatalogId and PreparationTavern, the two
                        // fields that ReleaseChampion fills in.
                        NetworkLogic.Proxy.Pull(OperationTypes.Champions, (byte) CharOpTypes.ReleaseChampion, releaseChampionRes, ComparingRelease);
                        ReleaseChampionResponse.SafeInvoke(releaseChampionRes);
                        break;
                    case CharOpTypes.HarvestChampionGraves:
                        var harvestChampionGravesResponse = NetworkLogic.GetObject<ChampionGravesHarvestContainer>(inc);
                        NetworkLog.ValidateOpResult(harvestChampionGravesResponse, opType);
                        HarvestChampionGravesResponse.SafeInvoke(harvestChampionGravesResponse);
                        break;
                    case CharOpTypes.GetChampionGravesLocations:
                        var getChampionGraveLocationsResponse = NetworkLogic.GetObject<ChampionGraveLocationsListContainer>(inc);
                        NetworkLog.ValidateOpResult(getChampionGraveLocationsResponse, opType);
                        GetChampionGraveLocationsResponse.SafeInvoke(getChampionGraveLocationsResponse);
                        break;
                }
            }
            catch (Exception ex)
            {
                // opType is in scope here because it was read before the try.
                NetworkLog.HandlerException(opType, ex);
            }
        }

        public void GetChampionTypes()
        {
            // Like every request in this class it uses ReliableOrdered on Channels.Main; this one
            // and the catalog and grave-location requests carry no container body.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Champions, (byte) CharOpTypes.GetChampionTypes, Channels.Main);
        }

        public void GetChampionsCatalog()
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Champions, (byte) CharOpTypes.GetChampionsCatalog, Channels.Main);
        }

        public void GetPlayerChampions()
        {
            // Pushes with only the op byte; when Push returns false nothing is sent, and the
            // reply's argument-free Pull is what pairs with this call.
            if (NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte)CharOpTypes.GetChampions))
				NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.GetChampions, Channels.Main);
        }

        public void GetChampionsForBuildings()
        {
            if (NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte)CharOpTypes.GetChampionsForBuildings))
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.GetChampionsForBuildings, Channels.Main);
        }

        public void StartChampionPreparation(PlayerChampionContainer container)
        {
            // The caller's container is pushed and sent unchanged, and the reply is later compared
            // with it by ComparingPreparationStart.
            if(NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte)CharOpTypes.PreparationStart, container, ComparingPreparationStart))
				NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.PreparationStart, container,Channels.Main);
        }

        public void CancelChampionPreparation(Guid transactionId)
        {
            // Only TransactionId is set, which is also the only field ComparingPreparationCancel
            // compares.
            var container = new PlayerChampionContainer { TransactionId = transactionId };
            if(NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte) CharOpTypes.PreparationCancel, container, ComparingPreparationCancel))
				NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.PreparationCancel, container,Channels.Main);
        }

        public void InstantFinishChampionPreparation(PlayerChampionContainer container)
        {
            // Passes the caller's container through unchanged; ComparingInstantFinish names the
            // three fields that identify it.
            if (NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte) CharOpTypes.PreparationFinish, container, ComparingInstantFinish))
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Champions, (byte) CharOpTypes.PreparationFinish, container, Channels.Main);
        }

        public void InstantFinishChampionUpgrade(PlayerChampionContainer container)
        {
            // Uses the preparation finish op byte and comparer, so the response arrives as
            // PreparationFinish rather than as an upgrade event.
            if (NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte) CharOpTypes.PreparationFinish, container, ComparingInstantFinish))
                NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte) OperationTypes.Champions, (byte) CharOpTypes.PreparationFinish, container, Channels.Main);
        }

        public void ReleaseChampion(int clientTavernId, int championCatalogId)
        {
			// The tavern id goes into PreparationTavern. For example, ReleaseChampion(3, 42)
			// pushes CatalogId 42 with PreparationTavern 3, the pair that ComparingRelease
			// compares.
			var container = new PlayerChampionContainer { CatalogId = championCatalogId, PreparationTavern = clientTavernId };
			if(NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte) CharOpTypes.ReleaseChampion, container, ComparingRelease))
				NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.ReleaseChampion, container,Channels.Main);
        }

        public void StartChampionUpgrade(int championCatalogId, int clientMagicForgeId, Guid transactionId, bool replenishResources = false, bool instantFinish = false)
        {
            // The magic forge id is stored in PreparationTavern, the same field that taverns use
            // in ReleaseChampion.
            var container = new PlayerChampionContainer
            {
                CatalogId = championCatalogId,
                PreparationTavern = clientMagicForgeId,
                TransactionId = transactionId,
                TopUpMissingResources = replenishResources,
                InstantlyReady = instantFinish
            };

            StartChampionUpgrade(container);
        }

        public void StartChampionUpgrade(PlayerChampionContainer container)
        {
            // Sends directly with no Push, so each call sends its own request regardless of any
            // earlier upgrade start still awaiting a reply.
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.UpgradeStart, container, Channels.Main);
        }

        public void CancelChampionUpgrade(Guid transactionId)
        {
            var container = new PlayerChampionContainer { TransactionId = transactionId };
            // Pushes under the preparation cancel op byte and comparer, so its response raises
            // PreparationCancel.
            if(NetworkLogic.Proxy.Push(OperationTypes.Champions, (byte) CharOpTypes.PreparationCancel, container, ComparingPreparationCancel))
				NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.PreparationCancel, container,Channels.Main);
        }

        public void HarvestChampionGraves(int[] graveIds)
        {
            // The id array goes into the container as given; no Push is made, so every call sends.
            var container = new ChampionGravesHarvestContainer { CollectGravesIds = graveIds };
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.HarvestChampionGraves, container, Channels.Main);
        }

        public void HarvestChampionGrave(int graveId)
        {
            // Wraps a single id in a one-element array, so an id of 7 is sent as { 7 }.
            HarvestChampionGraves(new[] { graveId});
        }

        public void GetChampionGraveLocations()
        {
            NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Champions, (byte)CharOpTypes.GetChampionGravesLocations, Channels.Main);
        }

        private static bool ComparingPreparationStart(PlayerChampionContainer c1, PlayerChampionContainer c2)
        {
            // The containers match only if all six fields are equal, so a difference in
            // TopUpMissingResources or InstantlyReady alone is enough for a mismatch.
            return c1.CatalogId == c2.CatalogId &&
                   c1.PreparationTavern == c2.PreparationTavern &&
                   c1.TowerBuildingId == c2.TowerBuildingId &&
                   c1.TransactionId == c2.TransactionId &&
                   c1.TopUpMissingResources == c2.TopUpMissingResources &&
                   c1.InstantlyReady == c2.InstantlyReady;
        }

        private static bool ComparingPreparationCancel(PlayerChampionContainer c1, PlayerChampionContainer c2)
        {
            // Every other field is ignored, so two cancels with the same transaction compare equal
            // whether they came from CancelChampionPreparation or CancelChampionUpgrade.
            return c1.TransactionId == c2.TransactionId;
        }

        private static bool ComparingInstantFinish(PlayerChampionContainer c1, PlayerChampionContainer c2)
        {
            // Leaves out TowerBuildingId and both flags, unlike ComparingPreparationStart.
            return c1.CatalogId == c2.CatalogId &&
                   c1.PreparationTavern == c2.PreparationTavern &&
                   c1.TransactionId == c2.TransactionId;
        }
        private static bool ComparingRelease(PlayerChampionContainer c1, PlayerChampionContainer c2)
        {
            // TransactionId is not compared, so two releases are told apart only by champion and
            // tavern.
            return c1.CatalogId == c2.CatalogId &&
                   c1.PreparationTavern == c2.PreparationTavern;
        }
        private static bool ComparingUpgrade(PlayerChampionContainer c1, PlayerChampionContainer c2)
        {
            // Compares the same fields as ComparingPreparationStart except TowerBuildingId.
            return c1.CatalogId == c2.CatalogId &&
                   c1.PreparationTavern == c2.PreparationTavern &&
                   c1.TransactionId == c2.TransactionId &&
                   c1.TopUpMissingResources == c2.TopUpMissingResources &&
                   c1.InstantlyReady == c2.InstantlyReady;
        }
    }
}
