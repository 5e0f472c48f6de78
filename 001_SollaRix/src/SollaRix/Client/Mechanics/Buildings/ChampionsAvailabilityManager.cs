/*
 * Keeps the player's champion-building list in step with taverns and magic forges; each entry ties
 * a building's client id to a champion that building currently offers. UpdateTaverns and
 * UpdateMagicForges walk those buildings. A busy building has its entries cleared. An idle one has
 * its entries cleared and rebuilt from the champions its catalog item makes available, filtered
 * against the champions the player already holds. Start subscribes to seven champion network
 * responses and Stop removes the same seven; each successful response restarts the player identity
 * scenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.Mechanics.Buildings
{
    public sealed class ChampionsAvailabilityManager : IGameLogicActivity
    {
        #region Constructors

        public ChampionsAvailabilityManager()
        {
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// A public static instance. The public constructor still allows other instances, and
        /// Destroy leaves this one in place.
        /// </summary>
        public static readonly ChampionsAvailabilityManager Instance = new ChampionsAvailabilityManager();

        #endregion Fields

        #region IGameLogicActivity implementation

        void IGameLogicActivity.Start()
        {
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse += OnCancelChampionPreparationResponse;
            NetworkLogic.Instance.Champions.CancelChampionUpgradeResponse += OnCancelChampionUpgradeResponse;
            NetworkLogic.Instance.Champions.FinishChampionPreparationResponse += OnFinishChampionPreparationResponse;
            NetworkLogic.Instance.Champions.FinishChampionUpgradeResponse += OnFinishChampionUpgradeResponse;
            NetworkLogic.Instance.Champions.ReleaseChampionResponse += OnReleaseChampionResponse;
            NetworkLogic.Instance.Champions.StartChampionPreparationResponse += OnStartChampionPreparationResponse;
            NetworkLogic.Instance.Champions.StartChampionUpgradeResponse += OnStartChampionUpgradeResponse;
        }

        void IGameLogicActivity.Update() { }

        void IGameLogicActivity.Stop()
        {
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse -= OnCancelChampionPreparationResponse;
            NetworkLogic.Instance.Champions.CancelChampionUpgradeResponse -= OnCancelChampionUpgradeResponse;
            NetworkLogic.Instance.Champions.FinishChampionPreparationResponse -= OnFinishChampionPreparationResponse;
            NetworkLogic.Instance.Champions.FinishChampionUpgradeResponse -= OnFinishChampionUpgradeResponse;
            NetworkLogic.Instance.Champions.ReleaseChampionResponse -= OnReleaseChampionResponse;
            NetworkLogic.Instance.Champions.StartChampionPreparationResponse -= OnStartChampionPreparationResponse;
            NetworkLogic.Instance.Champions.StartChampionUpgradeResponse -= OnStartChampionUpgradeResponse;
        }

        void IGameLogicActivity.Destroy()
        {
        }

        #endregion IGameLogicActivity implementation

        #region Methods

        /// <summary>
        /// A tavern that is preparing a champion offers nothing, so its entries are only removed.
        /// </summary>
        private void StartChampionPreparation(TavernAvatar tavern)
        {
            var playerBuildings = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            ClearEntries(playerBuildings, tavern.ClientId);
        }

        private void StopChampionPreparation(TavernAvatar tavern)
        {
            var availableChars = ReferenceDataScenario.Instance.GetAvailableCharItems(tavern.CatalogId);
            var playerBuildings = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            var playerChampions = PlayerIdentityScenario.Instance.PlayerChampions;
            // Collects the champion types left after filtering; one entry is made per type.
            var types = new HashSet<string>();

            ClearEntries(playerBuildings, tavern.ClientId);

            for (var i = 0; i < playerChampions.Count; i++)
            {
                var playerChampion = playerChampions[i];

                // Only champions held at a tavern and prepared at a different tavern narrow the
                // choice. Champions prepared at this tavern, or held at non-tavern buildings, are
                // skipped.
                if (!IsTavern(playerChampion.TowerBuildingId) || playerChampion.PreparationTavern == tavern.ClientId)
                    continue;

                var container = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(playerChampion.CatalogId);

                // Removes every available char of the same type as that champion. j advances only
                // when nothing is removed, so adjacent matches are not skipped. For example, if
                // another tavern is preparing a type-A champion, all type-A chars drop out here.
                for (var j = 0; j < availableChars.Count;)
                {
                    var item = availableChars[j];
                    var itemContainer = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(item.CharId);

                    if (itemContainer.Type == container.Type)
                    {
                        availableChars.RemoveAt(j);
                        continue;
                    }

                    j++;
                }
            }

            for (var i = 0; i < availableChars.Count; i++)
            {
                var item = availableChars[i];
                var container = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(item.CharId);

                if (!types.Contains(container.Type))
                    types.Add(container.Type);
            }

            // For each remaining type, the offer is the best ready champion from a magic forge, or
            // else the level-1 catalog entry. A type with neither gets no entry.
            foreach (var type in types)
            {
                var champion = GetMaxAvailableLevel(playerChampions, type);

                if (champion != null)
                {
                    // Tavern entries record the tavern's catalog id in PlayerTbId.
                    playerBuildings.Add(new PlayerChampionBuildingContainer
                    {
                        CharId = champion.Id,
                        PlayerTbClientId = tavern.ClientId,
                        PlayerTbId = tavern.CatalogId
                    });
                }
            }
        }

        /// <summary>
        /// Rebuilds each tavern's entries from current state. An idle tavern's entries are fully
        /// replaced rather than appended to.
        /// </summary>
        public void UpdateTaverns()
        {
            var taverns = TavernsManager.Instance.Taverns;

            foreach (var tavern in taverns)
            {
                if (!tavern.IsPreparingCharacter)
                    StopChampionPreparation(tavern);
                else
                    StartChampionPreparation(tavern);
            }
        }

        public void StartChampionUpgrade(MagicForgeAvatar magicForge)
        {
            var playerBuildings = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            ClearEntries(playerBuildings, magicForge.ClientId);
        }

        /// <summary>
        /// Unlike the tavern case, this works per char rather than per type. Every available char
        /// is offered unless the player already has a champion with that exact catalog id in any
        /// magic forge, not only this one.
        /// </summary>
        public void StopChampionUpgrade(MagicForgeAvatar magicForge)
        {
            var availableChars = ReferenceDataScenario.Instance.GetAvailableCharItems(magicForge.CatalogId);
            var playerBuildings = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            var playerChampions = PlayerIdentityScenario.Instance.PlayerChampions;

            ClearEntries(playerBuildings, magicForge.ClientId);

            for (var i = 0; i < availableChars.Count; i++)
            {
                var availableChar = availableChars[i];
                var hasFree = true;

                for (var j = 0; j < playerChampions.Count; j++)
                {
                    var playerChampion = playerChampions[j];

                    if (playerChampion.CatalogId == availableChar.CharId && IsMagicForge(playerChampion.TowerBuildingId))
                    {
                        hasFree = false;
                        break;
                    }
                }

                if (hasFree)
                {
                    // Forge entries record the forge's catalog id in TbCatalogId.
                    playerBuildings.Add(new PlayerChampionBuildingContainer
                    {
                        CharId = availableChar.CharId,
                        PlayerTbClientId = magicForge.ClientId,
                        TbCatalogId = magicForge.CatalogId
                    });
                }
            }
        }

        /// <summary>
        /// A finished upgrade frees the forge, so its offers are rebuilt as for an idle forge.
        /// </summary>
        public void ChampionUpgradeFinished(MagicForgeAvatar magicForge)
        {
            StopChampionUpgrade(magicForge);
        }

        public void UpdateMagicForges()
        {
            var magicForges = MagicForgesManager.Instance.MagicForges;

            foreach (var magicForge in magicForges)
            {
                if (!magicForge.IsUpgradingCharacter)
                    StopChampionUpgrade(magicForge);
                else
                    StartChampionUpgrade(magicForge);
            }
        }

        #endregion Methods

        #region Methods (Static)

        private static bool IsMagicForge(int catalogId)
        {
            var container = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            // A catalog lookup that returns null counts as not a forge; IsTavern below follows the
            // same rule.
            return container != null && container.TowerBuildingType == TbTypes.Forge;
        }

        private static bool IsTavern(int catalogId)
        {

            var container = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);
            return container != null && container.TowerBuildingType == TbTypes.Tavern;
        }

        /// <summary>
        /// Among the player's champions held in a magic forge with no preparation time left, picks
        /// the catalog entry of the given type with the highest level. Ties keep the first found,
        /// and since maxLevel starts at 0, only levels above 0 qualify. Ready forge champions of
        /// that type at levels 2 and 3 give the level 3 entry.
        /// </summary>
        private static ChampionsCatalogEntryContainer GetMaxAvailableLevel(IList<PlayerChampionContainer> champions, string championType)
        {
            var maxLevel = 0;
            ChampionsCatalogEntryContainer championCatalogContainer = null;

            for (var i = 0; i < champions.Count; i++)
            {
                var champion = champions[i];

                if (IsMagicForge(champion.TowerBuildingId))
                {
                    var championCatalogItem = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(champion.CatalogId);

                    if (championCatalogItem.Type == championType && maxLevel < championCatalogItem.Level && champion.PreparationTimeRemains <= TimeSpan.Zero)
                    {
                        maxLevel = championCatalogItem.Level;
                        championCatalogContainer = championCatalogItem;
                    }
                }
            }

            // With no ready forge champion of the type, falls back to the first catalog entry of
            // that type at level 1, or null if there is none.
            if (championCatalogContainer == null)
            {
                var catalog = ReferenceDataScenario.Instance.ChampionsCatalog;

                for (var i = 0; i < catalog.Length; i++)
                {
                    var item = catalog[i];

                    if (item.Type == championType && item.Level == 1)
                    {
                        championCatalogContainer = item;
                        break;
                    }
                }
            }

            return championCatalogContainer;
        }

        private static void ClearEntries(IList<PlayerChampionBuildingContainer> buildings, int buildingClientId)
        {
            // Removes every entry for the building in place. i advances only when the current
            // entry is kept, so the element that shifts into a removed slot is still checked.
            for (var i = 0; i < buildings.Count;)
            {
                var building = buildings[i];

                if (building.PlayerTbClientId == buildingClientId)
                {
                    buildings.RemoveAt(i);
                    continue;
                }

                i++;
            }
        }

        #endregion Methods (Static)

        #region Methods (Event handlers)

        /// <summary>
        /// Each response handler acts only on an Ok result and then restarts the player identity
        /// scenario; any other result is ignored.
        /// </summary>
        private void OnStartChampionUpgradeResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnStartChampionPreparationResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnReleaseChampionResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnFinishChampionUpgradeResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnFinishChampionPreparationResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnCancelChampionUpgradeResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        private void OnCancelChampionPreparationResponse(PlayerChampionContainer container)
        {
            if (container.OpResult == OperationResult.Ok)
                PlayerIdentityScenario.Instance.Restart();
        }

        #endregion Methods (Event handlers)
    }
}
