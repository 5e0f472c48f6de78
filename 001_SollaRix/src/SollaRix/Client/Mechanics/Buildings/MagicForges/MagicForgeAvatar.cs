/*
 * Tracks one forge building's champion upgrade on the client: which champion is being prepared,
 * the transaction id, and the elapsed and remaining time. Reference data is walked level by level
 * to find which tower level unlocks a champion, or the next-level champion of a given type.
 * Starting an upgrade builds a PlayerChampionContainer and hands it to MagicForgesManager;
 * finishing and cancelling also go through the manager, after any local refund. The manager calls
 * Tick each frame and pushes server state in through UpdateState and ResetTime. A ChampionId of -1
 * means no champion is in progress.
 */
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Enums;
using System;
using System.Linq;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.MagicForges
{
    public sealed class MagicForgeAvatar
    {
        /// <summary>
        /// Client-side building id. Champion containers match it through PreparationTavern and
        /// champion buildings through PlayerTbClientId, and the manager looks avatars up by it.
        /// </summary>
        public int ClientId;
        /// <summary>
        /// Tower building catalog id for the forge's current level, refreshed by the manager
        /// whenever building data reloads.
        /// </summary>
        public int CatalogId;
        public Guid TransactionGuid;
        /// <summary>
        /// Catalog id of the champion being prepared, or -1 when none; IsUpgradingCharacter needs
        /// it to be zero or more.
        /// </summary>
        public int ChampionId = -1;

        /// <summary>
        /// Read once when the avatar is constructed; CancelChampionUpgrade skips the gold refund
        /// when it is null.
        /// </summary>
        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

        public bool IsUpgradingCharacter
        {
            // The manager ticks only avatars for which this holds, so an avatar with ChampionId -1
            // keeps its timers frozen.
            get { return ChampionId >= 0 && UpgradeTimeRemains > TimeSpan.Zero; }
        }

        public bool IsFree
        {
            get { return UpgradeTimeRemains <= TimeSpan.Zero; }
        }

        public bool IsCharacterUpgradeFinished
        {
            get { return UpgradeTimeRemains <= TimeSpan.Zero; }
        }

        public bool HaveAnyAvailableUpgrades
        {
            // Rebuilds the filtered array on every read.
            get { return GetAvailableChampions().Length > 0;   }
        }

        public TimeSpan UpgradeTimeElapsed { get; private set; }
        public TimeSpan UpgradeTimeRemains { get; private set; }

        public PlayerChampionContainer GetChampionContainer()
        {
            var list = PlayerIdentityScenario.Instance.PlayerChampions;
            // Matches on both the champion id and this forge's ClientId, so the same champion
            // prepared in another building is not returned; null when nothing matches.
            return list.FirstOrDefault(c => c.CatalogId == ChampionId && c.PreparationTavern == ClientId);
        }

        public ChampionsCatalogEntryContainer GetChampionCatalogEntryContainer()
        {
            var championContainer = GetChampionContainer();
            // Null when the player holds no matching champion container.
            return championContainer == null ? null : ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championContainer.CatalogId);
        }

        public PlayerChampionBuildingContainer[] GetAvailableChampions()
        {
            var all = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            var available = new System.Collections.Generic.List<PlayerChampionBuildingContainer>();
            for (int i = 0; i < all.Count; i++)
            {
                var championContainer = all[i];
                if(championContainer.PlayerTbClientId == ClientId)
                {
                    available.Add(championContainer);
                }
            }
            return available.ToArray();
        }

        /// <summary>
        /// Advances along the NextLevelId chain before checking, so the starting level itself is
        /// never tested. It returns the Level of the first higher level whose char items include
        /// charId, or -1 if the chain ends first. For example, starting at level 1 with charId
        /// first listed at level 3, it checks level 2, then returns 3.
        /// </summary>
        public int GetRequiredUpgradeLevel(int catalogId, int charId)
        {
            var entry = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            while (entry.NextLevelId >= 0)
            {
                entry = ReferenceDataScenario.Instance.GetCatalogItem(entry.NextLevelId);
                var nextLevelChampions =
                    ReferenceDataScenario.Instance.CharItems.Where(x => x.TowerBuilingId == entry.TowerBuildingId).ToArray();

                if (nextLevelChampions.Any(x => x.CharId == charId))
                {
                    return entry.Level;
                }
            }
            return -1;
        }

        /// <summary>
        /// At each step up the level chain, takes the champions newly added at the next level
        /// (absent at the current one) and returns the first whose catalog Type equals
        /// championType. Returns null when the chain ends without a match; missing catalog entries
        /// are logged and skipped.
        /// </summary>
        public ChampionsCatalogEntryContainer GetNextLevelChampion(int catalogId, string championType)
        {
            var entry = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            while (entry.NextLevelId >= 0)
            {
                // Read before entry advances, so this holds the current level's champions.
                var currentLevelChampions =
                    ReferenceDataScenario.Instance.CharItems.Where(x => x.TowerBuilingId == entry.TowerBuildingId).ToArray();

                entry = ReferenceDataScenario.Instance.GetCatalogItem(entry.NextLevelId);
                var nextLevelChampions =
                    ReferenceDataScenario.Instance.CharItems.Where(x => x.TowerBuilingId == entry.TowerBuildingId).ToArray();
                var applicableChampions = nextLevelChampions.Where(x => currentLevelChampions.All(y => x.CharId != y.CharId));
                foreach (var towerBuildingCharItemContainer in applicableChampions)
                {
                    var championEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(towerBuildingCharItemContainer.CharId);
                    if (championEntry == null)
                    {
                        Debug.LogError("Unable to find ChampionCatalogEntry for: " + towerBuildingCharItemContainer.CharId);
                        continue;
                    }
                    if(championEntry.Type == championType)
                    {
                        return championEntry;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Each start makes a new TransactionGuid. An instant start leaves ChampionId at -1, sets
        /// remaining time to zero and elapsed time to the full UpgradeTime, so the avatar is at
        /// once free and not ticked. A normal start sets the full catalog UpgradeTime as the
        /// remaining time.
        /// </summary>
        public void StartChampionUpgrade(int championCatalogId, bool replenishResources = false, bool instant = false)
        {
            var entry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championCatalogId);
            TransactionGuid = Guid.NewGuid();

            if (instant)
            {
                ChampionId = -1;
                UpgradeTimeElapsed = entry.UpgradeTime;
                UpgradeTimeRemains = TimeSpan.Zero;
            }
            else
            {
                ChampionId = championCatalogId;
                UpgradeTimeElapsed = TimeSpan.Zero;
                UpgradeTimeRemains = entry.UpgradeTime;
            }
            // Id and CatalogId both get the champion catalog id. The timers copied here are the
            // ones just set above.
            var container = new PlayerChampionContainer
            {
                Id = championCatalogId,
                CatalogId = championCatalogId,
                PreparationTavern = ClientId,
                TowerBuildingId = CatalogId,
                TransactionId = TransactionGuid,
                TopUpMissingResources = replenishResources,
                InstantlyReady = instant,
                PreparationTimeElapsed = UpgradeTimeElapsed,
                PreparationTimeRemains = UpgradeTimeRemains
            };

            BuildingsManager.Instance.UpdatePlayerData(BuildingProcessScenario.Instance.Finished, BuildingProcessScenario.Instance.Progress, BuildingProcessScenario.Instance.Damaged, PlayerIdentityScenario.Instance.ChampionGraves);
            MagicForgesManager.Instance.StartChampionUpdate(container);
        }

        public void FinishChampionUpgradeInstantly()
        {
            MagicForgesManager.Instance.FinishChampionUpgradeInstantly(this);
        }

        /// <summary>
        /// Refunds half the catalog UpgradePrice in gold, truncated, so a price of 125 gives 62.
        /// The refund and data refresh run only when the champion's catalog entry is found; the
        /// manager call always runs.
        /// </summary>
        public void CancelChampionUpgrade()
        {
            var entry = GetChampionCatalogEntryContainer();
            if (entry != null)
            {
                if(resources != null)
                {
                    resources.Add(ResourceTypes.Gold, (int) (entry.UpgradePrice/2.0f));
                }
                BuildingsManager.Instance.UpdatePlayerData(BuildingProcessScenario.Instance.Finished, BuildingProcessScenario.Instance.Progress, BuildingProcessScenario.Instance.Damaged, PlayerIdentityScenario.Instance.ChampionGraves);
            }
            MagicForgesManager.Instance.CancelChampionUpgrade(this);
        }

        /// <summary>
        /// Moves both timers by deltaTime and mirrors them into the player's champion container.
        /// When time runs out, it clears ChampionId and notifies the champions scenario and the
        /// availability manager.
        /// </summary>
        internal void Tick(TimeSpan deltaTime)
        {
            UpgradeTimeElapsed += deltaTime;
            UpgradeTimeRemains -= deltaTime;

            var container = GetChampionContainer();
            if (container != null)
            {
                container.PreparationTimeElapsed = UpgradeTimeElapsed;
                container.PreparationTimeRemains = UpgradeTimeRemains;
            }
            if (UpgradeTimeRemains <= TimeSpan.Zero)
            {
                ChampionId = -1;
                PlayerIdentityScenario.Instance.UpdateChampions();
                ChampionsAvailabilityManager.Instance.ChampionUpgradeFinished(this);
            }
        }

        /// <summary>
        /// Marks the avatar as done: no time left, and elapsed set to the entry's full UpgradeTime,
        /// or to TimeSpan.MaxValue when no entry is given.
        /// </summary>
        internal void ResetTime(ChampionsCatalogEntryContainer entry)
        {
            UpgradeTimeRemains = TimeSpan.Zero;
            UpgradeTimeElapsed = entry != null ? entry.UpgradeTime : TimeSpan.MaxValue;
        }

        /// <summary>
        /// Overwrites local state from a champion container, including ChampionId. A container with
        /// time left therefore makes the avatar count as upgrading again.
        /// </summary>
        internal void UpdateState(PlayerChampionContainer container)
        {
            ChampionId = container.CatalogId;
            TransactionGuid = container.TransactionId;
            UpgradeTimeElapsed = container.PreparationTimeElapsed;
            UpgradeTimeRemains = container.PreparationTimeRemains;
        }
    }
}
