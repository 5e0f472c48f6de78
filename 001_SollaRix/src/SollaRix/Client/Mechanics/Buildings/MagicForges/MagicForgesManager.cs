/*
 * Keeps the list of forge avatars in step with the player's buildings and champions, and runs
 * their upgrade timers. Start subscribes to building, champion, cancel-response, building-finished
 * and repository-load events, and Stop removes those subscriptions. Avatars are created or updated
 * from finished and in-progress buildings whose catalog type is Forge, and champion containers
 * reach their avatar through PreparationTavern. Start, instant finish and cancel each change the
 * player champion list and call the network layer. They then refresh availability, taverns and
 * champions and raise MagicForgesListUpdated. Each frame, Update ticks the upgrading avatars with
 * unscaled time and finishes those whose time has run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.MagicForges
{
    public sealed class MagicForgesManager : IGameLogicActivity
    {
        /// <summary>
        /// Only OnLoadDataComplete adds to this list, and only when GetAvatar finds no avatar with
        /// that ClientId, so client ids stay unique.
        /// </summary>
        private readonly List<MagicForgeAvatar> _magicForges = new List<MagicForgeAvatar>();

        private MagicForgesManager()
        {
        }


        /// <summary>
        /// Created eagerly. Destroy clears it, and the next Instance access builds a fresh manager
        /// with an empty list and no subscriptions.
        /// </summary>
        private static MagicForgesManager _instance = new MagicForgesManager();

        public event Action MagicForgesListUpdated;

        void IGameLogicActivity.Start()
        {
            BuildingsManager.Instance.DataUpdated += OnLoadDataComplete;
            PlayerIdentityScenario.Instance.PlayerChampionsUpdate += OnPlayerChampionsUpdate;
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse += OnCancelChampionUpgrade;
            BuildingProcessScenario.Instance.BuildingFinished += OnBuildingFinished;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
        }

        void IGameLogicActivity.Update()
        {
            // Unscaled delta time, so the upgrade timers ignore Time.timeScale.
            var dt = TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            // The shared refreshes below run once per frame, however many forges finish in it.
            bool newCharacterReady = false;
            foreach (var magicForge in _magicForges)
            {
                if (magicForge.IsUpgradingCharacter)
                {
                    magicForge.Tick(dt);
                    // Keeps the container's preparation timers equal to the avatar's after the
                    // tick.
                    var container = magicForge.GetChampionContainer();
                    if (container != null)
                    {
                        container.PreparationTimeElapsed = magicForge.UpgradeTimeElapsed;
                        container.PreparationTimeRemains = magicForge.UpgradeTimeRemains;
                    }
                    // By this point Tick has already set ChampionId to -1 for a finished upgrade.
                    if (magicForge.UpgradeTimeRemains <= TimeSpan.Zero)
                    {
                        FinishChampionUpgrade(magicForge);
                        newCharacterReady = true;
                    }
                }
            }
            if(newCharacterReady)
            {
                PlayerIdentityScenario.Instance.UpdateChampions();
                ChampionsAvailabilityManager.Instance.UpdateMagicForges();
            }
        }

        void IGameLogicActivity.Stop()
        {
            // Clears every subscriber, including those added outside this class.
            MagicForgesListUpdated = null;
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse -= OnCancelChampionUpgrade;
            BuildingsManager.Instance.DataUpdated -= OnLoadDataComplete;
            PlayerIdentityScenario.Instance.PlayerChampionsUpdate -= OnPlayerChampionsUpdate;
            BuildingProcessScenario.Instance.BuildingFinished -= OnBuildingFinished;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }


        public static MagicForgesManager Instance
        {
            get { return _instance ?? (_instance = new MagicForgesManager()); }
        }

        public IEnumerable<MagicForgeAvatar> MagicForges
        {
            get { return _magicForges; }
        }

        /// <summary>
        /// Linear scan; returns the first avatar with that ClientId, or null.
        /// </summary>
        public MagicForgeAvatar GetAvatar(int clientId)
        {
            for (int i = 0, n = _magicForges.Count; i < n; i++)
            {
                var candidate = _magicForges[i];
                if (candidate.ClientId == clientId)
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// The container joins the local champion list before the network request, so the refreshes
        /// that follow already see it.
        /// </summary>
        public void StartChampionUpdate(PlayerChampionContainer container)
        {
            PlayerIdentityScenario.Instance.PlayerChampions.Add(container);

            NetworkLogic.Instance.Champions.StartChampionUpgrade(container);

            ChampionsAvailabilityManager.Instance.UpdateMagicForges();
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
            PlayerIdentityScenario.Instance.UpdateChampions();
            MagicForgesListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Requires a matching champion container, since it is dereferenced without a check. The
        /// container is marked ready with zero remaining time and elapsed set to the full
        /// UpgradeTime, or MaxValue without a catalog entry, before the network call.
        /// </summary>
        public void FinishChampionUpgradeInstantly(MagicForgeAvatar magicForge)
        {
            var entry = magicForge.GetChampionCatalogEntryContainer();
            var container = magicForge.GetChampionContainer();
            container.InstantlyReady = true;
            container.PreparationTimeRemains = TimeSpan.Zero;
            container.PreparationTimeElapsed = entry != null ? entry.UpgradeTime : TimeSpan.MaxValue;
            NetworkLogic.Instance.Champions.InstantFinishChampionUpgrade(container);

            FinishChampionUpgrade(magicForge);
            ChampionsAvailabilityManager.Instance.UpdateMagicForges();
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
            PlayerIdentityScenario.Instance.UpdateChampions();
            MagicForgesListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Sends the cancel by TransactionId, resets the avatar to free, then removes the container
        /// locally. The server's answer arrives later through OnCancelChampionUpgrade.
        /// </summary>
        public void CancelChampionUpgrade(MagicForgeAvatar magicForge)
        {
            // Both lookups depend on ChampionId, so they must run before it is set to -1 below.
            var playerChampionContainer = magicForge.GetChampionContainer();
            var entry = magicForge.GetChampionCatalogEntryContainer();
            NetworkLogic.Instance.Champions.CancelChampionUpgrade(playerChampionContainer.TransactionId);

            magicForge.ChampionId = -1;
            magicForge.ResetTime(entry);

            PlayerIdentityScenario.Instance.PlayerChampions.Remove(playerChampionContainer);

            ChampionsAvailabilityManager.Instance.UpdateMagicForges();
            ChampionsAvailabilityManager.Instance.UpdateTaverns();
            PlayerIdentityScenario.Instance.UpdateChampions();
            MagicForgesListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Builds the avatars first, so the champion containers applied next can find their forge.
        /// </summary>
        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer, InstanceDataRepositoryContainer instanceDataRepositoryContainer)
        {
            OnLoadDataComplete();
            OnPlayerChampionsUpdate(PlayerIdentityScenario.Instance.PlayerChampions);
        }

        /// <summary>
        /// When a forge finishes a level-up, champion containers that pointed at the previous
        /// level's TowerBuildingId are moved to the new one. Tiles without an avatar are ignored,
        /// and level 1 has no previous level, so it is skipped.
        /// </summary>
        private void OnBuildingFinished(TileComponent tileComponent)
        {
            if (tileComponent == null)
            {
                return;
            }
            var avatar = GetAvatar(tileComponent.Id);
            if (avatar == null)
            {
                return;
            }
            var tbCatalogItemContainer = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
            if (tbCatalogItemContainer == null)
            {
                Debug.LogError(string.Format("CatalogItem not found for {0}", tileComponent.CatalogId), tileComponent);
                return;
            }
            if (tbCatalogItemContainer.Level == 1)
            {
                return;
            }
            var previous = tbCatalogItemContainer.GetPrevLevel();
            if (previous == null)
            {
                Debug.LogError(string.Format("PrevLevel CatalogItem not found for {0}", tileComponent.CatalogId), tileComponent);
                return;
            }
            foreach (var magicForge in PlayerIdentityScenario.Instance.PlayerChampions.Where(c => c.TowerBuildingId == previous.TowerBuildingId))
            {
                magicForge.TowerBuildingId = tbCatalogItemContainer.TowerBuildingId;
            }
        }

        /// <summary>
        /// Resets the avatar's timers from the previous-level champion entry. If a tavern holds
        /// that same entry object (compared by reference), TavernsManager is told its upgrade
        /// finished. Then it plays the sound and clears ChampionId.
        /// </summary>
        private void FinishChampionUpgrade(MagicForgeAvatar magicForge)
        {
            var championContainer = magicForge.GetChampionCatalogEntryContainer().GetPreviousLevel();
            if(championContainer != null)
            {
                magicForge.ResetTime(championContainer);
                var taverns = TavernsManager.Instance.Taverns;
                var tavern = taverns.FirstOrDefault(t => t.GetChampionsCatalogEntryContainer() == championContainer);
                if (tavern != null)
                {
                    TavernsManager.Instance.CharacterUpgradeFinished(tavern);
                }
            }
            MusicManager.PlayUpgradeOrSpeedUpSound();
            magicForge.ChampionId = -1;
        }

        /// <summary>
        /// Creates an avatar for each forge among finished and in-progress buildings, or refreshes
        /// CatalogId on an existing one; avatars are never removed here. Finished entries are keyed
        /// by TowerBuildingServerId and TowerBuildingClientId, and progress entries by
        /// TowerBuildingId and ClientId.
        /// </summary>
        private void OnLoadDataComplete()
        {
            var data = ReferenceDataScenario.Instance;
            var buildings = BuildingProcessScenario.Instance.Finished;
            for (int i = 0, n = buildings.Count; i < n; i++)
            {
                var t = buildings[i];
                var catalogItem = data.GetCatalogItem(t.TowerBuildingServerId);
                if (catalogItem == null || !IsMagicForge(catalogItem.TowerBuildingType))
                {
                    continue;
                }

                var avatar = GetAvatar(t.TowerBuildingClientId);
                if (avatar != null)
                {
                    avatar.CatalogId = t.TowerBuildingServerId;
                }
                else
                {
                    avatar = new MagicForgeAvatar()
                    {
                        ClientId = t.TowerBuildingClientId,
                        CatalogId = t.TowerBuildingServerId,
                    };
                    _magicForges.Add(avatar);
                }
            }

            // Forges still under construction get avatars too, so a building keeps the same avatar
            // when it finishes.
            var progressList = BuildingProcessScenario.Instance.Progress;
            for (int i = 0, n = progressList.Count; i < n; i++)
            {
                var progress = progressList[i];
                var catalogItem = data.GetCatalogItem(progress.TowerBuildingId);
                if (catalogItem == null || !IsMagicForge(catalogItem.TowerBuildingType))
                {
                    continue;
                }

                var avatar = GetAvatar(progress.ClientId);
                if (avatar != null)
                {
                    avatar.CatalogId = progress.TowerBuildingId;
                }
                else
                {
                    avatar = new MagicForgeAvatar
                    {
                        ClientId = progress.ClientId,
                        CatalogId = progress.TowerBuildingId
                    };
                    _magicForges.Add(avatar);
                }
            }

            ChampionsAvailabilityManager.Instance.UpdateMagicForges();
            MagicForgesListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Containers whose PreparationTavern matches no avatar are skipped.
        /// </summary>
        private void OnPlayerChampionsUpdate(List<PlayerChampionContainer> playerChampionContainers)
        {
            foreach (var championContainer in playerChampionContainers)
            {
                var magicForge = GetAvatar(championContainer.PreparationTavern);
                if (magicForge == null)
                {
                    continue;
                }
                magicForge.UpdateState(championContainer);
            }
            MagicForgesListUpdated.SafeInvoke();
            ChampionsAvailabilityManager.Instance.UpdateMagicForges();
        }

        /// <summary>
        /// Only error results are acted on: the error is logged and the player identity scenario is
        /// restarted. On success, local state was already reset when the cancel was sent.
        /// </summary>
        private void OnCancelChampionUpgrade(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                Debug.LogError("Cancell champion preparation response error");
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        /// <summary>
        /// Only TbTypes.Forge counts as a magic forge.
        /// </summary>
        private static bool IsMagicForge(TbTypes types)
        {
            return types == TbTypes.Forge;
        }
    }
}
