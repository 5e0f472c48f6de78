/*
 * Keeps the list of tavern avatars and runs their champion training timers as a game logic
 * activity. Start subscribes to building data, player champion, repository load and network
 * champion response events. Building events create or update avatars, champion events copy
 * preparation state into them, and an error in any shown response restarts PlayerIdentityScenario.
 * Update advances the active timers every frame and raises ChampionTrained when one reaches zero.
 * TavernAvatar calls the internal start and instant-finish methods, and the query methods read
 * finished taverns to build raid and UI data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Analytics;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Buildings.Taverns
{
    public sealed class TavernsManager : IGameLogicActivity
    {
        /// <summary>
        /// Created when the type loads; Instance also recreates it after Destroy has cleared it.
        /// </summary>
        private static TavernsManager _instance = new TavernsManager();
        private readonly List<TavernAvatar> _taverns = new List<TavernAvatar>();

        /// <summary>
        /// Lets BuildingsOnLoadDataComplete skip the availability refresh on its first run only.
        /// </summary>
        private bool _isFirstUpdate = true;
        private readonly IStatistics statistics = Statistics.Instance;

        private TavernsManager()
        { }

        /// <summary>
        /// Raised by the start, instant-finish, upgrade, champion-update and building-load paths.
        /// </summary>
        public event Action TavernsListUpdated;

        /// <summary>
        /// Raised when a preparation completes, either through the timer in Update or through
        /// InstantFinishChampionPreparation.
        /// </summary>
        public event Action ChampionTrained;

        void IGameLogicActivity.Start()
        {
            BuildingsManager.Instance.DataUpdated += BuildingsOnLoadDataComplete;
            PlayerIdentityScenario.Instance.PlayerChampionsUpdate += OnPlayerChampionsUpdate;
            NetworkLogic.Instance.Champions.StartChampionPreparationResponse += OnStartChampionPreparationResponse;
            NetworkLogic.Instance.Champions.FinishChampionPreparationResponse += OnFinishChampionPreparationResponse;
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse += OnCancelChampionPreparationResponse;
            NetworkLogic.Instance.Champions.ReleaseChampionResponse += ChampionsOnReleaseChampionResponse;
            NetworkLogic.Instance.Champions.CancelChampionPreparationResponse += ChampionsOnCancelChampionPreparationResponse;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
        }

        /// <summary>
        /// Timers use unscaled delta time, so Time.timeScale does not affect them. A boosted tavern
        /// gains twice the delta: for example, a 0.02 s frame adds 0.04 s.
        /// </summary>
        void IGameLogicActivity.Update()
        {
            var deltaSpan = TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            bool championTrained = false;

            for (int index = 0, size = _taverns.Count; index < size; index++)
            {
                var tavern = _taverns[index];

                if (tavern == null || tavern.IsUpgrading)
                    continue;

                // Finished timers are skipped, so a tavern that crosses zero sets championTrained
                // in one frame only. For example, 0.01 s left and a 0.02 s frame gives -0.01 s,
                // and the next frame sees PreparationFinished.
                if (!tavern.IsPreparingCharacter || tavern.PreparationFinished)
                    continue;

                var spanToAdd = BoostProcessScenario.Instance.IsBoosted(tavern.ClientId) ? deltaSpan + deltaSpan : deltaSpan;
                tavern.PreparationTimeElapsed += spanToAdd;
                tavern.PreparationTimeRemains -= spanToAdd;

                // The same values are copied into the player's champion record so both views
                // agree. If no record matches, only the avatar advances.
                var s = tavern.GetChampionContainer();
               
                if (s != null)
                {
                    s.PreparationTimeRemains = tavern.PreparationTimeRemains;
                    s.PreparationTimeElapsed = tavern.PreparationTimeElapsed;
                }

                if (tavern.PreparationTimeRemains <= TimeSpan.Zero)
                    championTrained = true;

            }

            // The notifications below are sent once per frame, however many taverns finished in
            // it.
            if (championTrained)
            {
                ChampionsAvailabilityManager.Instance.UpdateTaverns();
                PlayerIdentityScenario.Instance.UpdateChampions();
                MusicManager.PlayUpgradeOrSpeedUpSound();
                ChampionTrained.SafeInvoke();
            }
        }

        void IGameLogicActivity.Stop()
        {
            // Setting the event to null drops every TavernsListUpdated subscriber at once.
            TavernsListUpdated = null;
            PlayerIdentityScenario.Instance.PlayerChampionsUpdate -= OnPlayerChampionsUpdate;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        /// <summary>
        /// After Destroy, the next access builds a fresh manager with no taverns and the
        /// first-update flag set again.
        /// </summary>
        public static TavernsManager Instance
        {
            get { return _instance ?? (_instance = new TavernsManager()); }
        }

        /// <summary>
        /// Exposes the live list, so avatars added by later building updates appear to callers that
        /// still hold it.
        /// </summary>
        public IEnumerable<TavernAvatar> Taverns
        {
            get { return _taverns; }
        }

        public int TavernsCount { get { return _taverns.Count; } }

        /// <summary>
        /// Linear search by ClientId. Null entries are skipped, and null is returned when none
        /// match.
        /// </summary>
        public TavernAvatar GetAvatar(int clientId)
        {
            for (int index = 0, size = _taverns.Count; index < size; index++)
            {
                var avatar = _taverns[index];
                
                if (avatar != null && avatar.ClientId == clientId)
                    return avatar;
            }

            return null;
        }

        /// <summary>
        /// Adds one entry per finished tavern whose champion record and catalog entry are found.
        /// Taverns that were never started keep Remains at MaxValue and are left out. Repeated
        /// types are kept.
        /// </summary>
        public string[] GetPreparedChampionTypes()
        {
            var lst = new List<string>(3);

            foreach (var tavern in _taverns)
            {
                if (!tavern.PreparationFinished)
                    continue;

                var catalogChampion = tavern.GetChampionsCatalogEntryContainer();

                if (catalogChampion == null)
                    continue;

                lst.Add(catalogChampion.Type);
            }

            return lst.ToArray();
        }

        /// <summary>
        /// Also counts taverns still preparing, so the result covers every type
        /// GetPreparedChampionTypes returns. Duplicates are not removed.
        /// </summary>
        public string[] GetAlreadyTrainedChampionTypes()
        {
            var types = _taverns.Where(tavern => tavern.PreparationFinished || tavern.IsPreparingCharacter)
                .Select(tavern => tavern.GetChampionsCatalogEntryContainer())
                .Where(champion => champion != null)
                .Select(champion => champion.Type)
                .ToArray();

            return types;
        }

        /// <summary>
        /// Each finished champion enters the raid alive and unused, at the MaxHealth of its runner
        /// prefab's UnitController, which is looked up by the catalog Class. Champions whose asset
        /// is missing are logged and skipped.
        /// </summary>
        internal RaidChampionsCollection GetPreparedCharactersCollection()
        {
            var chars = new RaidChampionsCollection();

            foreach (var tavern in _taverns)
            {
                if (!tavern.PreparationFinished)
                    continue;

                var chi = tavern.GetChampionsCatalogEntryContainer();

                if (chi == null)
                    continue;

                var unit = SyncAssetCollections.Characters.GetItem(chi.Class);

                if(unit == null)
                {
                    Debug.LogError(string.Format("Character {0} not found in characters collection!", chi.Class));
                    continue;
                }

                var unitControllerComponent = unit.RunnerPrefab.GetComponent<UnitController>();
                var health = unitControllerComponent.Settings.MaxHealth;

                chars.Add(new RaidChampionDescription()
                {
                    Class = chi.Class,
                    Type = chi.Type,
                    Dead = false,
                    Used = false,
                    TavernId = tavern.ClientId,
                    ChampionCatalogId = chi.Id,
                    CurrentChampionHealth = health,
                    EnergyBurnSpeed = chi.EnergyBurnSpeed
                });
            }

            return chars;
        }

        /// <summary>
        /// The champion record is fetched before ChampionId changes, because the lookup matches on
        /// ChampionId. Both ids are then set to the next level's Id, so later lookups still pair
        /// the avatar with its record.
        /// </summary>
        internal void CharacterUpgradeFinished(TavernAvatar tavern)
        {
            var currentChampion = tavern.GetChampionsCatalogEntryContainer();
            var upgradedChampion = currentChampion.GetNextLevel();
            var preparedChampion = tavern.GetChampionContainer();

            tavern.ChampionId = upgradedChampion.Id;
            preparedChampion.CatalogId = upgradedChampion.Id;
            TavernsListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Builds the full raid collection just to count it, so champions with missing assets are
        /// not counted.
        /// </summary>
        public int GetPreparedCharactersCount()
        {
            return GetPreparedCharactersCollection().Count;
        }

        /// <summary>
        /// The record is added to the player's list and listeners are notified before the network
        /// request goes out; an error response later restarts PlayerIdentityScenario. Two analytics
        /// events follow when statistics exists, and the first is sent only if the catalog entry is
        /// found.
        /// </summary>
        internal void StartChampionPreparation(PlayerChampionContainer container)
        {
            PlayerIdentityScenario.Instance.PlayerChampions.Add(container);
            TavernsListUpdated.SafeInvoke();
            PlayerIdentityScenario.Instance.UpdateChampions();
            NetworkLogic.Instance.Champions.StartChampionPreparation(container);
            var champEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(container.CatalogId);
            
            if (champEntry != null && statistics != null)
            {
                StatisticsArgValue.SendEvent(statistics,
                StatisticsEvents.Champion_Prep,
                new Dictionary<string, string>() { {"Champion_Id",champEntry.Class},
                    {"TH_Level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
                    {"Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()}});
            }

            if (statistics != null)
            {
                StatisticsArgValue.SendEvent(statistics,
                    StatisticsEvents.Champion_Avail,
                    new Dictionary<string, string>
                    {
                        {"TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString()},
                        {"Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString()}
                    });
            }
        }

        /// <summary>
        /// Marks both the record and the avatar as done, with zero remaining and the full
        /// preparation time elapsed. Update then skips this tavern, so the sound and
        /// ChampionTrained are raised here instead.
        /// </summary>
        internal void InstantFinishChampionPreparation(TavernAvatar tavern)
        {
            var preparedChampion = tavern.GetChampionContainer();

            var champEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(preparedChampion.CatalogId);

            preparedChampion.InstantlyReady = true;
            preparedChampion.PreparationTimeRemains = TimeSpan.Zero;
            preparedChampion.PreparationTimeElapsed = champEntry.PreparationTime;

            tavern.PreparationTimeElapsed = champEntry.PreparationTime;
            tavern.PreparationTimeRemains = TimeSpan.Zero;

            TavernsListUpdated.SafeInvoke();
            NetworkLogic.Instance.Champions.InstantFinishChampionPreparation(preparedChampion);

            MusicManager.PlayUpgradeOrSpeedUpSound();
            ChampionTrained.SafeInvoke();
            PlayerIdentityScenario.Instance.UpdateChampions();
        }

        /// <summary>
        /// Returns a new array of the player's champion buildings whose PlayerTbClientId equals
        /// clientId, or an empty array when none match.
        /// </summary>
        internal PlayerChampionBuildingContainer[] GetAvailableChampions(int clientId)
        {
            var containers = PlayerIdentityScenario.Instance.PlayerChampionBuildings;
            var list = new List<PlayerChampionBuildingContainer>();

            for (int index = 0, size = containers.Count; index < size; index++)
            {
                var container = containers[index];

                if (container.PlayerTbClientId == clientId)
                {
                    list.Add(container);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Walks tavern catalog items by ascending Level and keeps each champion type the first
        /// time it appears, so types are ordered by the lowest tavern level that offers them. For
        /// example, if level 1 offers A and B and level 2 offers B and C, the result is A, B, C.
        /// </summary>
        public List<string> GetOrderedChampionTypes()
        {
            var taverns = ReferenceDataScenario.Instance.GetCatalogItems(TbTypes.Tavern).OrderBy(tavern => tavern.Level)
                .ToArray();

            var list = new List<string>(taverns.Length);

            foreach (var tavern in taverns)
            {
                // CharItems link a champion CharId to the tower building that trains it. Ids with
                // no catalog entry are logged and skipped below.
                var champIds = ReferenceDataScenario.Instance.CharItems
                    .Where(x => x.TowerBuilingId == tavern.TowerBuildingId)
                    .Select(x => x.CharId)
                    .ToArray();

                foreach (var champId in champIds)
                {
                    var catalogEntry =
                        ReferenceDataScenario.Instance.GetChampionsCatalogEntry(champId);

                    if (catalogEntry == null)
                    {
                        Debug.LogError(string.Format("Catalog entry for CharId: {0} not found!", champId));
                        continue;
                    }

                    if (list.Any(type => type == catalogEntry.Type))
                        continue;

                    list.Add(catalogEntry.Type);
                }
            }

            return list;
        }

        /// <summary>
        /// Avatars are rebuilt first because OnPlayerChampionsUpdate only writes into taverns that
        /// already exist.
        /// </summary>
        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer,
            InstanceDataRepositoryContainer instanceDataRepositoryContainer)
        {
            BuildingsOnLoadDataComplete();
            OnPlayerChampionsUpdate(PlayerIdentityScenario.Instance.PlayerChampions);
        }

        /// <summary>
        /// Each response handler reacts only to OperationResult.Error, by restarting
        /// PlayerIdentityScenario; other results change nothing here.
        /// </summary>
        private static void OnCancelChampionPreparationResponse(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        private static void OnFinishChampionPreparationResponse(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        private static void OnStartChampionPreparationResponse(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        private static void ChampionsOnReleaseChampionResponse(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        private static void ChampionsOnCancelChampionPreparationResponse(PlayerChampionContainer playerChampionContainer)
        {
            if (playerChampionContainer.OpResult == OperationResult.Error)
            {
                PlayerIdentityScenario.Instance.Restart();
            }
        }

        /// <summary>
        /// Only records with PreparationTavern above zero are applied, and only to taverns already
        /// in the list. If several records name one tavern, the last one wins. Taverns with no
        /// record keep their earlier state.
        /// </summary>
        private void OnPlayerChampionsUpdate(List<PlayerChampionContainer> playerChampionContainers)
        {
            foreach (var container in playerChampionContainers)
            {
                if (container.PreparationTavern > 0)
                {
                    for (int index = 0, size = _taverns.Count; index < size; index++)
                    {
                        var t = _taverns[index];

                        if (t.ClientId != container.PreparationTavern)
                            continue;

                        t.ChampionId = container.CatalogId;
                        t.PreparationTimeElapsed = container.PreparationTimeElapsed;
                        t.PreparationTimeRemains = container.PreparationTimeRemains;
                        t.PreparationGuid = container.TransactionId;
                    }
                }
            }

            TavernsListUpdated.SafeInvoke();
        }

        /// <summary>
        /// Runs two passes: first over finished buildings that the client type marks as taverns,
        /// then over buildings in progress whose catalog type is Tavern. Each pass creates an
        /// avatar or updates the CatalogId of an existing one; avatars are never removed.
        /// </summary>
        private void BuildingsOnLoadDataComplete()
        {
            var reference = ReferenceDataScenario.Instance;

            var finished = BuildingProcessScenario.Instance.Finished;
            
            for (int index = 0, size = finished.Count; index < size; index++)
            {
                var container = finished[index];
                // The client type is resolved from the building's server id, and only types
                // TileNameParser reports as taverns are kept.
                var type = ReferenceDataScenario.Instance.GetClientType(container.TowerBuildingServerId);
                
                if (!TileNameParser.IsTavern(type))
                    continue;

                var tn = GetAvatar(container.TowerBuildingClientId);

                foreach (var tavern in _taverns)
                {
                    if (tavern.ClientId == container.TowerBuildingClientId)
                    {
                        tn = tavern;
                        break;
                    }
                }

                if (tn != null)
                {
                    tn.CatalogId = container.TowerBuildingServerId;
                }
                else
                {
                    tn = new TavernAvatar
                    {
                        ClientId = container.TowerBuildingClientId,
                        CatalogId = container.TowerBuildingServerId
                    };
                    _taverns.Add(tn);
                }
            }

            // Taverns still being built also get avatars, and Update skips them while IsUpgrading
            // is true.
            var progress = BuildingProcessScenario.Instance.Progress;
            
            foreach (var develop in progress)
            {
                var towerBuildingId = develop.TowerBuildingId;
                var catalogItem = reference.GetCatalogItem(develop.TowerBuildingId);

                // Building ids with no catalog item are skipped along with non-tavern types.
                if (catalogItem == null || catalogItem.TowerBuildingType != TbTypes.Tavern)
                    continue;

                var avatar = GetAvatar(develop.ClientId);

                if (avatar == null)
                {
                    avatar = new TavernAvatar();
                    _taverns.Add(avatar);
                }

                avatar.ClientId = develop.ClientId;
                avatar.CatalogId = towerBuildingId;
            }

            TavernsListUpdated.SafeInvoke();

            if (_isFirstUpdate)
            {
                _isFirstUpdate = false;
                return;
            }

            ChampionsAvailabilityManager.Instance.UpdateTaverns();
        }
    }
}
