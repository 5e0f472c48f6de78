/*
 * Holds the client-side state of one tavern and the champion it prepares: the champion id, the
 * transaction guid and the elapsed and remaining timer. Start, stop, release and instant finish
 * update these fields, pass the change to TavernsManager, the player's champion list or the
 * network champions service, and then refresh ChampionsAvailabilityManager unless they returned
 * early with an error. The champion record itself is not stored here; each call finds it again by
 * matching ChampionId and ClientId, so those two fields must stay in step with the player's
 * champion list.
 */
using System;
using System.Linq;
using SollaRix.Client.GameMap;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Taverns
{
    public sealed class TavernAvatar
    {
        /// <summary>
        /// ClientId identifies this tavern instance. CatalogId is its building's catalog id, which
        /// is sent as TowerBuildingId when preparation starts.
        /// </summary>
        public int ClientId;
        public int CatalogId;

        /// <summary>
        /// -1 marks an idle tavern; any value of zero or more counts as preparing.
        /// </summary>
        public int ChampionId = -1;
        public Guid PreparationGuid;
        public TimeSpan PreparationTimeElapsed = TimeSpan.Zero;
        /// <summary>
        /// MaxValue keeps a fresh avatar from counting as finished, because PreparationFinished
        /// only tests Remains &lt;= zero.
        /// </summary>
        public TimeSpan PreparationTimeRemains = TimeSpan.MaxValue;

        public TavernAvatar()
        {
        }

        public bool IsUpgrading
        {
            get { return !BuildingsManager.Instance.IsBuildFinished(ClientId); }
        }

        public bool IsBoosted
        {
            get { return BoostProcessScenario.Instance.IsBoosted(ClientId); }
        }

        public bool IsPreparingCharacter
        {
            get { return ChampionId >= 0; }
        }

        public bool PreparationFinished
        {
            get { return PreparationTimeRemains <= TimeSpan.Zero; }
        }

        /// <summary>
        /// Returns null when no player champion has this catalog id with this tavern as its
        /// PreparationTavern.
        /// </summary>
        public PlayerChampionContainer GetChampionContainer()
        {
            var playerChampions = PlayerIdentityScenario.Instance.PlayerChampions;
            return playerChampions.FirstOrDefault(c => c.CatalogId == ChampionId && c.PreparationTavern == ClientId);
        }

        public ChampionsCatalogEntryContainer GetChampionsCatalogEntryContainer()
        {
            var containerCopy = GetChampionContainer();
            if (containerCopy == null)
                return null;

            return ReferenceDataScenario.Instance.GetChampionsCatalogEntry(containerCopy.CatalogId);
        }

        public PlayerChampionBuildingContainer[] GetAvailableChampions()
        {
            return TavernsManager.Instance.GetAvailableChampions(ClientId);
        }

        /// <summary>
        /// Resets the local timer to the catalog's full PreparationTime. A fresh guid becomes the
        /// record's TransactionId, and StopChampionPreparation later sends that guid to cancel. The
        /// manager adds the record to the player's list and sends the request.
        /// </summary>
        public void StartChampionPreparation(int championId, bool replenishResources = false, bool instant = false)
        {
            var updateContainer = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championId);

            ChampionId = championId;
            PreparationTimeElapsed = TimeSpan.Zero;
            PreparationTimeRemains = updateContainer.PreparationTime;
            PreparationGuid = Guid.NewGuid();

            var container = new PlayerChampionContainer
            {
                CatalogId = championId,
                PreparationTavern = ClientId,
                TowerBuildingId = CatalogId,
                TransactionId = PreparationGuid,
                TopUpMissingResources = replenishResources,
                InstantlyReady = instant,
                PreparationTimeElapsed = TimeSpan.Zero,
                PreparationTimeRemains = updateContainer.PreparationTime
            };

            TavernsManager.Instance.StartChampionPreparation(container);
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
        }

        public void InstantFinishChampionPreparation()
        {
            TavernsManager.Instance.InstantFinishChampionPreparation(this);
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
        }

        public void StopChampionPreparation()
        {
            var container = GetChampionsCatalogEntryContainer();
            if (container == null)
            {
                Debug.LogError("Catalog item not found");
                return;
            }

            var ser = GetChampionContainer();
            PlayerIdentityScenario.Instance.PlayerChampions.Remove(ser);
            ChampionId = -1;
            PreparationTimeElapsed = TimeSpan.MinValue;
            NetworkLogic.Instance.Champions.CancelChampionPreparation(PreparationGuid);
            PlayerIdentityScenario.Instance.UpdateChampions();
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
        }

        /// <summary>
        /// The catalog entry is read before ChampionId is cleared, because the lookup goes through
        /// ChampionId; the entry's Id is what the release request sends.
        /// </summary>
        public void ReleaseChampion()
        {
            var container = GetChampionsCatalogEntryContainer();
            if (container == null)
            {
                Debug.LogError(string.Format("Not found champions catalog entry for " + ChampionId));
                return;
            }

            var ser = GetChampionContainer();
            PlayerIdentityScenario.Instance.PlayerChampions.Remove(ser);
            ChampionId = -1;
            PreparationTimeElapsed = TimeSpan.MinValue;
            NetworkLogic.Instance.Champions.ReleaseChampion(ClientId, container.Id);
            PlayerIdentityScenario.Instance.UpdateChampions();
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
        }
    }
}
