/*
 * Runs a single raid from setup to result. The PvE, PvP, tutorial, own and editor start methods
 * build a fresh TotalRaidContainer and an energy burn activity, then call the shared StartRaid,
 * which resets per-raid state and loads the raid map. When the map finishes loading,
 * OnRaidMapLoadComplete attaches a RaidControllerComponent, gives it a replay or live policy and
 * spawns the first champion; StartReplay does the same steps directly, without a map load. During
 * play, champion switches and ultimates are queued on RaidCommandsMarshall, pickups and destroyed
 * traps accumulate in the container, and a champion's death hands over to the next alive one.
 * StopRaid runs once per container: it sends analytics, credits loot, updates PvE map data or PvP
 * history, releases champions to their taverns, reports to the server and raises RaidComplete.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SollaRix.Client.Analytics;
using SollaRix.Client.Assets;
using SollaRix.Client.Character;
using static SollaRix.Client.Character.AnimatorController;
using SollaRix.Client.Character.Controllers;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.Raid;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Chat;
using SollaRix.Client.Mechanics.Energy;
using SollaRix.Client.Mechanics.Energy.Raid;
using SollaRix.Client.Mechanics.Raid.Advancement;
using SollaRix.Client.Mechanics.Raid.Champions;
using SollaRix.Client.Mechanics.Raid.CommandsHandling;
using SollaRix.Client.Mechanics.Raid.Modes;
using SollaRix.Client.Mechanics.Raid.Replay;
using SollaRix.Client.Mechanics.TrapControllers;
using SollaRix.Client.Mechanics.TrapEffects.General;
using SollaRix.Client.Model;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Raid;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

#endregion

namespace SollaRix.Client.Mechanics.Raid
{
    /// <summary>
    /// Process-wide singleton that also serves as the IRaidChampionsController. Its explicit
    /// interface members can be reached only through that interface. Per-raid state lives in fields
    /// that the start methods reset, so nothing is cleared between raids unless a start path resets
    /// it.
    /// </summary>
    public sealed class RaidController : IRaidChampionsController
    {
        #region static

        /// <summary>
        /// Created lazily by Instance and never cleared, so one object serves every raid in the
        /// session.
        /// </summary>
        private static RaidController _instance;

        #endregion

        #region private fields

        /// <summary>
        /// Captured once, when the singleton is constructed. StopRaid credits positive per-type
        /// loot totals to it at the end of PvE and PvP raids.
        /// </summary>
        private readonly IPlayerResources resources = PlayerModel.Instance.Resources;
        /// <summary>
        /// The record of the current raid. Every start method replaces it before anything writes to
        /// it, because the StarsAmount setter and StartRaid both write into it. StopRaid fills in
        /// the rest and hands it to the server and to RaidComplete listeners.
        /// </summary>
        private TotalRaidContainer _totalRaidContainer;

        /// <summary>
        /// Running total per resource type for the current raid. It is cleared by StartRaid and
        /// StartReplay, read by GetResourceCollected, and credited to the player at stop.
        /// </summary>
        private readonly IDictionary<ResourceTypes, int> collectedResourcesTotal =
            new Dictionary<ResourceTypes, int>();

        /// <summary>
        /// Notified at raid start, at raid stop and when energy runs out. Callers can replace it
        /// through EnergyHandler, or set it to null; every call on it is null-checked.
        /// </summary>
        private IRaidEnergyHandler _energyHandler = new CommonRaidEnergyHandler();
        private RaidClass _raidClass;

        /// <summary>
        /// Loot taken from storages in this raid, tracked apart from mine loot, so the PvP storage
        /// cap in CollectStorageResource can be checked against it.
        /// </summary>
        private int _goldCollectedStorages;
        private int _manaCollectedStorages;
        /// <summary>
        /// Set only by StartPvpRaid, from the loaded map's town hall level. When it is null, no
        /// storage cap is applied.
        /// </summary>
        private StorageRobberyLimitEntryContainer _storageRobberyLimit;
        private IEnergyBurnActivity _energyBurnActivity;
        /// <summary>
        /// The container of the last raid that StopRaid processed. Comparing it with
        /// _totalRaidContainer makes repeated StopRaid calls for the same raid return early.
        /// </summary>
        private TotalRaidContainer _stoppedRaidContainer;
        /// <summary>
        /// Saved by SwitchCharacter from the leaving champion, so ContinuePreviousControllers can
        /// restore the animation on the incoming one.
        /// </summary>
        private AnimatorController.States _previousAnimationState = AnimatorController.States.Idle;
        /// <summary>
        /// Class of the champion currently on the field. StartRaid sets it to empty; it becomes the
        /// first champion's class once the map has loaded.
        /// </summary>
        private string _lastChampionType;
        /// <summary>
        /// PvE map name, kept only to be reported in the end-of-raid analytics.
        /// </summary>
        private string _lastPvEMapName;
        private int _starsAmount;
        /// <summary>
        /// PvP opponent's rating, the second input to AttackerRating.
        /// </summary>
        private int _opponentRating;
        private TimeSpan _raidTime;
        private bool _raidPaused;
        /// <summary>
        /// The collection most recently given to StartRaid(collection). StopRaid reads it for the
        /// per-champion analytics event.
        /// </summary>
        private RaidChampionsCollection _lastUsedChampionsCollection;
        private RaidCommandsMarshall _raidCommandsMarshall = new RaidCommandsMarshall();
        /// <summary>
        /// Tracking controllers of the champion that was switched out, handed to the incoming
        /// champion by ContinuePreviousControllers.
        /// </summary>
        private List<TrackingController> _previousTrackingControllers;
        /// <summary>
        /// Added to GameLogic's GameObject the first time it is needed, then reused by every later
        /// raid and replay.
        /// </summary>
        private RaidControllerComponent _controller;
        /// <summary>
        /// Replaced by a new instance in each StartRaid. The UltimatesCooldownController property
        /// also creates one lazily if it is still null.
        /// </summary>
        private UltimatesCooldownController _ultimatesCooldownController;

        #endregion

        #region public events

        /// <summary>
        /// Initialised to an empty delegate, so the event always has a handler even if nobody
        /// subscribes.
        /// </summary>
        public event Action OnChampionsCollectionRenewed = () => { };

        /// <summary>
        /// Raised at the very end of StopRaid with the final container, on both the short path
        /// (non-PvE/PvP raids) and the full path.
        /// </summary>
        public event Action<TotalRaidContainer> RaidComplete;

        public event Action RaidStartedEvent;

        /// <summary>
        /// Receives the value after clamping to 0..3.
        /// </summary>
        public event Action<int> StarsAmountChanged;

        public event Action<ResourceTypes, int> ResourceCollected;

        /// <summary>
        /// Offers the next alive champion: after the map loads, at replay start, and after a
        /// champion dies while others remain.
        /// </summary>
        public event Action<RaidChampionDescription> NextCharacterSelection;

        public event Action<RaidChampionDescription> ChampionChanged;

        #endregion

        #region public methods

        /// <summary>
        /// Live champion switch with an ultimate. While paused, it switches at once without an
        /// ultimate. An active ultimate blocks the switch unless it is invisibility, which is
        /// stopped first. Control effects also block it. Otherwise the change is queued together
        /// with an UltStart command, so the incoming champion enters by using its ultimate.
        /// </summary>
        void IRaidChampionsController.TryChangeChampion(string champ)
        {
            // An empty or null class is logged and ignored.
            if (string.IsNullOrEmpty(champ))
            {
                Debug.Log("ERROR STRING " + champ);
                return;
            }

            if (IsRaidPaused)
            {
                ((IRaidChampionsController) this).ChangeChampionForced(champ);
                return;
            }

            // Only the invisibility ultimate can be interrupted for a switch. Any other running
            // ultimate makes the request do nothing.
            if (CharacterManager.Character.ChampionUltimate.IsEnabled)
            {
                if (CharacterManager.Character.Invisibility.IsEnabled)
                {
                    CharacterManager.Character.Invisibility.StopUltimate();
                }
                else
                {
                    return;
                }
            }

            var character = CharacterManager.Character;

            var electroshockerEffect = character.Effects.Have<ElectroshockerEffect>();
            var stunEffect = character.Effects.Have<StunEffect>();
            var freezeEffect = character.Effects.Have<FreezeEffect>();

            // A wall bounce counts as disabling only while it prevents movement.
            var wallBounce = character.WallBounce.IsDisabledForMoving();
            bool isDisabled = electroshockerEffect || stunEffect || freezeEffect || wallBounce;

            // The cooldown is checked for the target champion, not for the one currently on the
            // field.
            bool isUltimateCooled = _ultimatesCooldownController.CheckUltimateCooledOut(champ);

            // All four must hold: some champion is still alive, the target is not dead, the
            // target's ultimate has cooled down and the current champion is not disabled.
            // Otherwise the request is silently dropped.
            if (Champions.AnyChampionAlive && !Champions.IsDead(champ) && isUltimateCooled &&
                !isDisabled)
            {
                // The true flag marks this change as part of an ultimate entry, unlike the false
                // flag used by ChangeChampionForced.
                RaidCommandsMarshall.SetChampionChange(champ, true);
                RaidCommandsMarshall.SetCommand(InputCommandType.UltStart);
            }
        }

        /// <summary>
        /// Same gate as TryChangeChampion, but without switching. It also refuses while paused, and
        /// any running ultimate blocks it, with no invisibility exception.
        /// </summary>
        void IRaidChampionsController.TryStartUltimateOfCurrentChampion(string champ)
        {
            if (string.IsNullOrEmpty(champ))
            {
                Debug.Log("ERROR STRING " + champ);
                return;
            }

            if (CharacterManager.Character.ChampionUltimate.IsEnabled)
            {
                return;
            }

            var character = CharacterManager.Character;

            var electroshockerEffect = character.Effects.Have<ElectroshockerEffect>();
            var stunEffect = character.Effects.Have<StunEffect>();
            var freezeEffect = character.Effects.Have<FreezeEffect>();

            var wallBounce = character.WallBounce.IsDisabledForMoving();
            bool isDisabled = electroshockerEffect || stunEffect || freezeEffect || wallBounce;

            bool isUltimateCooled = _ultimatesCooldownController.CheckUltimateCooledOut(champ);

            if (_ultimatesCooldownController.CheckUltimateCooledOut(champ) && !Champions.IsDead(champ) &&
                !IsRaidPaused &&
                isUltimateCooled && !isDisabled)
            {
                RaidCommandsMarshall.SetCommand(InputCommandType.UltStart);
            }
        }

        RaidChampionsCollection IRaidChampionsController.ChampionsCollection
        {
            get { return Champions; }
        }

        UltimatesCooldownController IRaidChampionsController.UltimatesCooldownController
        {
            get { return UltimatesCooldownController; }
        }

        /// <summary>
        /// Queues a switch with no checks and no ultimate. It is used while paused and after a
        /// champion dies.
        /// </summary>
        void IRaidChampionsController.ChangeChampionForced(string champ)
        {
            RaidCommandsMarshall.SetChampionChange(champ, false);
        }

        #endregion

        #region public static

        /// <summary>
        /// Lazily creates the singleton on first access.
        /// </summary>
        public static RaidController Instance
        {
            get { return _instance ?? (_instance = new RaidController()); }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Pausing also toggles invincibility on the current character, if there is one, so it
        /// cannot be harmed while paused. The flag is stored even when no character exists.
        /// </summary>
        public bool IsRaidPaused
        {
            get { return _raidPaused; }
            set
            {
                var character = CharacterManager.Character;

                if (character != null)
                {
                    if (value)
                    {
                        character.SpeedRegulator.StartInvincibility();
                    }
                    else
                    {
                        character.SpeedRegulator.StopInvincibility();
                    }
                }

                _raidPaused = value;
            }
        }

        /// <summary>
        /// Setting the stars clamps the value to 0..3 (for example 5 becomes 3 and -1 becomes 0).
        /// In PvP it also recomputes ObtainedRating, then notifies listeners, mirrors the value
        /// into the container and, at 3 stars, schedules the end of the raid. Only code in this
        /// class can read it.
        /// </summary>
        public int StarsAmount
        {
            private get { return _starsAmount; }
            set
            {
                _starsAmount = Mathf.Clamp(value, 0, 3);

                if (RaidClass == RaidClass.Pvp)
                {
                    ObtainedRating = AttackerRating;
                }

                StarsAmountChanged.SafeInvoke(_starsAmount);
                _totalRaidContainer.StarsAmount = _starsAmount;

                if (_starsAmount == 3)
                {
                    // StopRaid runs one second later. If the raid has already been stopped by
                    // then, for example by the last champion dying, the container guard makes this
                    // call return early.
                    GameLogic.Instance.AfterSeconds(1, StopRaid);
                }
            }
        }

        /// <summary>
        /// Rating change that goes into the PvP result. It is zeroed by StartPvpRaid and recomputed
        /// on each star change and when a champion is committed.
        /// </summary>
        public int ObtainedRating { get; private set; }

        /// <summary>
        /// Computed on each read from the player's current rating, the stored opponent rating and
        /// the rating factors in GameConst. With at least one star, the achieved-rating formula
        /// also takes the star count; with zero stars, the lost-rating formula is used instead.
        /// </summary>
        public int AttackerRating
        {
            get
            {
                var myRating = PlayerIdentityScenario.Instance.Player.Rating;
                var opponentRating = _opponentRating;
                RatingFactorsProxy ratingFactors = SingletonResourcesAsset<GameConst>.Instance.RatingFactors;

                var ratingChangeValue = StarsAmount > 0
                    ? SollaRix.Services.Algorithms.Rating.RatingMath.AttackingPlayerAchievedRating(
                        myRating, opponentRating, StarsAmount, ratingFactors)
                    : SollaRix.Services.Algorithms.Rating.RatingMath.AttackingPlayerLostRating(
                        myRating, opponentRating, ratingFactors);

                return ratingChangeValue;
            }
        }

        public RaidClass RaidClass
        {
            get { return _raidClass; }
        }

        public TimeSpan RaidTime
        {
            get { return _raidTime; }
        }

        /// <summary>
        /// False during setup and true once a champion is committed (UseSelectedChampion) or a
        /// replay starts. At stop, it decides whether the result is sent to the server or the PvP
        /// opponent is unlocked.
        /// </summary>
        public bool RaidStarted { get; set; }

        public RaidCommandsMarshall RaidCommandsMarshall
        {
            get { return _raidCommandsMarshall; }
        }

        public IRaidEventsHandler EventsHandler { get; private set; }

        public RaidChampionsCollection Champions { get; private set; }

        public UltimatesCooldownController UltimatesCooldownController
        {
            // Falls back to creating a controller if StartRaid has not made one yet.
            get { return _ultimatesCooldownController ?? (_ultimatesCooldownController = new UltimatesCooldownController()); }
        }

        /// <summary>
        /// Returns 0 for a type not collected in this raid, because TryGetValue leaves the default
        /// value in result.
        /// </summary>
        public int GetResourceCollected(ResourceTypes resourceType)
        {
            int result;
            collectedResourcesTotal.TryGetValue(resourceType, out result);

            return result;
        }

        /// <summary>
        /// Loot estimate fixed when the raid started. Nothing in this class lowers it as loot is
        /// collected.
        /// </summary>
        public int GoldAvailable
        {
            get { return _totalRaidContainer.AvailableGold; }
        }

        public int ManaAvailable
        {
            get { return _totalRaidContainer.AvailableMana; }
        }

        /// <summary>
        /// These energy members read the activity created by a start method, so they are valid only
        /// once a raid has been started.
        /// </summary>
        public float Energy
        {
            get { return _energyBurnActivity.Energy; }
        }

        public float MaxEnergy
        {
            get { return _energyBurnActivity.MaxEnergy; }
        }

        public float EnergyBurnSpeed
        {
            get { return _energyBurnActivity.EnergyBurnSpeed; }
            set { _energyBurnActivity.EnergyBurnSpeed = value; }
        }

        public IRaidEnergyHandler EnergyHandler
        {
            get { return _energyHandler; }
            set { _energyHandler = value; }
        }

        /// <summary>
        /// Looks up the description by the class of the champion on the field, which is empty until
        /// the map has loaded.
        /// </summary>
        public RaidChampionDescription CurentChampionDescription
        {
            get { return Champions.GetDescriptionByClass(_lastChampionType); }
        }

        /// <summary>
        /// Order matters: the container, with loot already estimated, must exist before StartRaid,
        /// which writes the looted list, available champions and zero stars into it. The server is
        /// told afterwards. The analytics read the first three champion classes from the collection
        /// StartRaid has just installed.
        /// </summary>
        public void StartPveRaid(int playerId, string mapName = "")
        {
            _raidClass = RaidClass.Pve;
            _lastPvEMapName = mapName;

            // PvE loot applies the PvE mine multiplier and no storage cap.
            _totalRaidContainer = new TotalRaidContainer
            {
                PlayerId = playerId,
                AvailableGold =
                    CalculateAvailableLoot(ResourceTypes.Gold,
                        SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false),
                AvailableMana =
                    CalculateAvailableLoot(ResourceTypes.Mana,
                        SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false),
                RaidClass = _raidClass
            };

            StartRaid();

            NetworkLogic.Instance.Raid.RaidStart(playerId);

            StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Start_Raid_PvE, new Dictionary<string, string>
            {
                { "Champ1", Champions.GetClass(0) },
                { "Champ2", Champions.GetClass(1) },
                { "Champ3", Champions.GetClass(2) },
                { "PvE_Level_Id", mapName },
                { "TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString() },
                { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() }
            });
        }

        /// <summary>
        /// The PvP container also records the map, the attacker's energy, roadblocks and town hall
        /// stock, and its loot estimate applies the storage cap. The opponent rating and storage
        /// limit are stored after StartRaid, and the server is told before the analytics event.
        /// </summary>
        public void StartPvpRaid(int playerId, int opponentRating, CommonMapContainer commonMap, bool isRevenge)
        {
            _raidClass = RaidClass.Pvp;
            _totalRaidContainer = new TotalRaidContainer
            {
                PlayerId = playerId,
                CommonMap = commonMap,
                AttackerEnergy = PlayerIdentityScenario.Instance.Player.Energy,
                RoadblockTiles = RoadblocksManager.Instance.GetRoadBlockTiles(),
                AvailableGold =
                    CalculateAvailableLoot(ResourceTypes.Gold,
                        SingletonResourcesAsset<GameConst>.Instance.MinesPvPLootMultiplier, true),
                AvailableMana =
                    CalculateAvailableLoot(ResourceTypes.Mana,
                        SingletonResourcesAsset<GameConst>.Instance.MinesPvPLootMultiplier, true),
                TownHallGold = BuildingsManager.Instance.TownHallGold,
                TownHallMana = BuildingsManager.Instance.TownHallMana,
                IsRevenge = isRevenge,
                RaidClass = _raidClass
            };
            StartRaid();
            _opponentRating = opponentRating;
            // Looked up by the town hall level of the buildings currently loaded.
            // CollectStorageResource applies it to each storage pickup.
            _storageRobberyLimit = GetStorageRobberyLimit(BuildingsManager.Instance.TownHallLevel);

            NetworkLogic.Instance.Raid.RaidStart(playerId);
            // Zeroed after StartRaid, so the value computed by its StarsAmount = 0 is discarded
            // and the raid starts with no rating change.
            ObtainedRating = 0;
            
            StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Start_Raid_PvP, new Dictionary<string, string>
            {
                { "Champ1", Champions.GetClass(0) },
                { "Champ2", Champions.GetClass(1) },
                { "Champ3", Champions.GetClass(2) },
                { "Opponent_Id", playerId.ToString() },
                { "TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString() },
                { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() }
            });
        }

        /// <summary>
        /// Scripted raid using the supplied collection instead of the tavern one. It makes no
        /// server call and does not notify the energy handler. Its energy activity is fixed at 100
        /// of 100 with minimum burn 0, and it is created but not started here.
        /// </summary>
        public void StartRaidTutorial(RaidChampionsCollection collection, RaidClass raidClass = RaidClass.Own, int mapPvEindex = -1)
        {
            _raidClass = raidClass;
            _totalRaidContainer = new TotalRaidContainer {RaidClass = _raidClass};
            Champions = collection;

            StarsAmount = 0;
            // For a PvE tutorial, a map index of -1 uses the player's own id as the raid id. Any
            // other index loads that map's id and name.
            if (_raidClass == RaidClass.Pve)
            {
                var playerId = 0;
                if(mapPvEindex != -1)
                {
                    var mapInfo = PveMapsScenario.Instance.GetMapByIndex(mapPvEindex);
                    if(mapInfo == null)
                    {
                        // Returns without starting the raid, although the class, container and
                        // champions have already been replaced above.
                        Debug.LogError(string.Format("Cant find map with index {0}", mapPvEindex));
                        return;
                    }
                    playerId = mapInfo.MapId;
                    _lastPvEMapName = mapInfo.MapName;
                }
                else
                {
                    playerId = PlayerIdentityScenario.Instance.Player.Id;
                }

                if (_totalRaidContainer != null)
                {
                    _totalRaidContainer.PlayerId = playerId;
                    _totalRaidContainer.AvailableGold =
                        CalculateAvailableLoot(ResourceTypes.Gold,
                            SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false);
                    _totalRaidContainer.AvailableMana =
                        CalculateAvailableLoot(ResourceTypes.Mana,
                            SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false);
                }
                else
                {
                    _totalRaidContainer = new TotalRaidContainer
                    {
                        PlayerId = playerId,
                        AvailableGold =
                        CalculateAvailableLoot(ResourceTypes.Gold,
                            SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false),
                        AvailableMana =
                        CalculateAvailableLoot(ResourceTypes.Mana,
                            SingletonResourcesAsset<GameConst>.Instance.MinesPvELootMultiplier, false)
                    };
                }
            }
            _energyBurnActivity = new EnergyBurnActivity(100, 100, 0);
            StartRaid(collection);
        }

        /// <summary>
        /// Shared by StartRaid and StartReplay, so totals never leak from one raid into the next.
        /// </summary>
        private void ClearCollectedResources()
        {
            collectedResourcesTotal.Clear(); // Сброс статистики о собранных ресурсах
        }

        /// <summary>
        /// Plays back a recorded raid without a map load. The component is started directly with a
        /// replay policy fed from the recorded commands, and the first champion is spawned at the
        /// map start. Energy comes from the attacker's saved values, with the minimum burn speed
        /// taken from the attacker's town hall level, or 0 if no catalog item exists. RaidStarted
        /// is true from the beginning.
        /// </summary>
        public void StartReplay(ReplayRaidMapContainer mapContainer, double spentTime, int attackerMainHallLevel,
            float attackerEnergy, float attackerMaxEnergy)
        {
            RaidStarted = true;
            _raidClass = RaidClass.Replay;
            ClearCollectedResources();
            _goldCollectedStorages = 0;
            _manaCollectedStorages = 0;

            _totalRaidContainer = new TotalRaidContainer
            {
                LootedBuildings = new List<RobberryContainer>(),
                RaidClass = _raidClass
            };

            Champions = RaidHistoryConverter.GetChampionsCollection(mapContainer.AvailableChampions);
            _lastChampionType = Champions.GetClass(0);

            // Fog is turned on for the raid; StopRaid turns it off again.
            RenderSettings.fog = true;
            RaidStartedEvent.SafeInvoke();
            // Safe only because the container was created just above: the setter writes into it.
            StarsAmount = 0;

            // RaidTime is set only here, from the recorded duration.
            _raidTime = TimeSpan.FromSeconds(spentTime);

            EventsHandler =
                new CommonRaidEventsHandler(GetBuildingModels(BuildingsManager.Instance));

            var map = MapManager.Instance.Map;

            if (_controller == null)
            {
                _controller = GameLogic.Instance.gameObject.AddComponent<RaidControllerComponent>();
            }

            _controller.StartRaid(new RaidReplayPolicy(Instance.RaidCommandsMarshall,
                RaidHistoryConverter.GetHistory(mapContainer.Commands)));

            CharacterManager.Instance.CharacterDied = OnCharacterDied;
            CharacterManager.Instance.CharInstantiate(map.WayPoints, map.StartPosition, Champions.GetClass(0));
            _lastChampionType = Champions.GetClass(0);
            NextCharacterSelection.SafeInvoke(Champions.GetNextAliveChampion());

            var townHallItemContainer =
                ReferenceDataScenario.Instance.GetCatalogItem(TbTypes.TownHall, attackerMainHallLevel);

            // Unlike StartRaid, no run-out handler is attached, so running out of energy in a
            // replay never reaches the energy handler.
            _energyBurnActivity = new EnergyBurnActivity(attackerEnergy, attackerMaxEnergy,
                townHallItemContainer != null ? townHallItemContainer.EnergyMinBurnSpeed : 0);
            _energyBurnActivity.StartExecution();
        }

        /// <summary>
        /// A raid on the player's own base, with no loot estimate. Champions and energy come
        /// through the no-argument StartRaid.
        /// </summary>
        public void StartOwnRaid()
        {
            _raidClass = RaidClass.Own;

            _totalRaidContainer = new TotalRaidContainer
            {
                RaidClass = _raidClass
            };

            StartRaid();
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are only compiled in when
        /// UNITY_EDITOR is defined. Every character key becomes an unused, living champion with
        /// Type "Berserk".
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void StartEditorRaid()
        {
            _raidClass = RaidClass.Own;

            _totalRaidContainer = new TotalRaidContainer
            {
                RaidClass = _raidClass
            };

            var chmapionsColletion = new RaidChampionsCollection();
            var protoChampionsKeys = SyncAssetCollections.Characters.GetKeys();
            if (protoChampionsKeys.Length > 0)
            {
                for (int iProtoChampion = 0, cProtoChampions = protoChampionsKeys.Length;
                    iProtoChampion < cProtoChampions;
                    iProtoChampion++)
                {
                    var protoChampionsKey = protoChampionsKeys[iProtoChampion];
                    chmapionsColletion.Add(new RaidChampionDescription
                    {
                        Class = protoChampionsKey,
                        Type = "Berserk",
                        Used = false,
                        Dead = false
                    });
                }
            }
            else
            {
                // With no character keys, it logs and returns after replacing the container,
                // without starting anything.
                Debug.LogError("No characters in collection");
                return;
            }

            _energyBurnActivity = new EnergyBurnActivity(100, 100, 0);
            StartRaid(chmapionsColletion);
        }

        /// <summary>
        /// Saves the leaving champion's health into its description, remembers its tracking
        /// controllers and animation state, then spawns the new champion additively. The new
        /// champion is given the death callback, has Fall turned off and is made invincible. If the
        /// current champion's description is missing, nothing switches.
        /// </summary>
        public void SwitchCharacter(string championType)
        {
            var lastChampion = Champions.GetDescriptionByClass(_lastChampionType);
            if (lastChampion == null)
            {
                Debug.Log("TT");
                return;
            }
            if (CharacterManager.Character != null)
            {
                lastChampion.CurrentChampionHealth = CharacterManager.Character.CurrHealth;
            }

            _lastChampionType = championType;

            var newChampion = Champions.GetDescriptionByClass(championType);

            // Copied into a new list so that later changes to the leaving character's own list do
            // not affect what ContinuePreviousControllers hands over.
            _previousTrackingControllers = new List<TrackingController>(CharacterManager.Character.TrackingControllers);
            _previousAnimationState = CharacterManager.Character.AnimatorController.State;

            CharacterManager.Instance.CharInstantiateAdditive(championType);
            CharacterManager.Instance.CharacterDied = OnCharacterDied;
            CharacterManager.Character.Fall.IsActive = false;
            CharacterManager.Character.SpeedRegulator.StartInvincibility();

            ChampionChanged.SafeInvoke(newChampion);
        }

        /// <summary>
        /// Carries an in-progress move over to the current character after a switch. Every saved
        /// controller gets the new character as its Controller. Only active ones are re-added,
        /// minus the listed exceptions; each has the saved animation restored and is removed again
        /// once it finishes. Per-type fixes then point follow-up controllers at the new character's
        /// own instances and turn off Fall, Straight or Stand where they would compete. Does
        /// nothing if no switch has happened.
        /// </summary>
        public void ContinuePreviousControllers()
        {
            var character = CharacterManager.Character;

            if (_previousTrackingControllers == null)
            {
                return;
            }

            foreach (var trackingController in _previousTrackingControllers)
            {
                if (trackingController == null) continue;
                trackingController.Controller = character;
                if (trackingController.IsActive)
                {
                    // Running, every ultimate controller and the treadmill trap controller are not
                    // carried over, even while active.
                    if (trackingController is RunController
                        || trackingController is UltBombController
                        || trackingController is UltDashController
                        || trackingController is UltDestructiveLeapController
                        || trackingController is UltFlightController
                        || trackingController is UltInvisibilityController
                        || trackingController is UltRoarController
                        || trackingController is UltShieldBlockController
                        || trackingController is UltShieldRushController
                        || trackingController is UltSnowBallController
                        || trackingController is UltTimeDilationController
                        || trackingController is TrapTreadmillController
                        )
                    {
                        continue;
                    }

                    character.TrackingControllers.Add(trackingController);
                    character.AnimatorController.SetState(_previousAnimationState);
                    // The coroutine polls every frame and drops the controller from the current
                    // character's list as soon as it stops being active.
                    GameLogic.Instance.StartCoroutine(RemoveOnExecuted(trackingController));
                    // A carried-over turn continues into the new character's Straight, with Fall
                    // and Straight deactivated so they do not start on their own.
                    if (trackingController is TurnController)
                    {
                        character.Fall.IsActive = false;
                        character.Straight.IsActive = false;
                        trackingController.NextExecutingController = character.Straight;
                    }

                    if (trackingController is JumpInController)
                    {
                        trackingController.NextExecutingController = character.JumpOut;
                    }

                    // A tumble in progress sets the collider size flag to true and chains into the
                    // new character's TumbleOut.
                    if (trackingController is TumbleInController)
                    {
                        character.SetColliderSize(true);
                        trackingController.NextExecutingController = character.TumbleOut;
                    }

                    // The animator is sent through TumbleIn and then TumbleOut, in that order. The
                    // same pattern is used for JumpOut below.
                    if (trackingController is TumbleOutController)
                    {
                        character.SetColliderSize(true);
                        character.AnimatorController.SetState(AnimatorController.States.TumbleIn);
                        character.AnimatorController.SetState(AnimatorController.States.TumbleOut);
                    }

                    if (trackingController is JumpOutController)
                    {
                        character.AnimatorController.SetState(AnimatorController.States.JumpIn);
                        character.AnimatorController.SetState(AnimatorController.States.JumpOut);
                    }

                    // A wall bounce keeps its follow-up kind but retargets it: a Stand follow-up
                    // becomes the new Stand, and a RunContinueTurn follow-up becomes BounceAndRun.
                    // Any other follow-up is left as it is.
                    if (trackingController is WallBounceController)
                    {
                        character.Fall.IsActive = false;
                        character.Straight.IsActive = false;
                        character.Stand.IsActive = false;

                        if (trackingController.NextExecutingController is StandController)
                        {
                            trackingController.NextExecutingController = character.Stand;
                        }
                        if (trackingController.NextExecutingController is RunContinueTurnController)
                        {
                            trackingController.NextExecutingController = character.BounceAndRun;
                        }
                    }

                    // A return is reset and wired to continue into Straight. The character's
                    // ReturnFinished callback is pointed at this controller, so the finish reaches
                    // it.
                    if (trackingController is ReturnController)
                    {
                        character.Fall.IsActive = false;
                        character.Straight.IsActive = false;
                        character.Stand.IsActive = false;
                        trackingController.NextExecutingController = character.Straight;
                        ((ReturnController)trackingController).ResetSettings();
                        character.ReturnFinished = ((ReturnController)trackingController).OnReturnFinished;
                    }

                    if (trackingController is StandController)
                    {
                        character.Stand.IsActive =
                            false;
                        character.Fall.IsActive = false;
                        character.Straight.IsActive = false;
                    }
                }
            }
        }

        /// <summary>
        /// Зафиксировать выбранного персонажи и стандартные настройки игрового контроллера (Без рейд контролллера)
        /// </summary>
        /// <param name="useInvincibility"></param>
        public void UseSelectedChampion(bool useInvincibility)
        {
            // From here on, StopRaid treats the raid as started and reports it to the server.
            RaidStarted = true;
            if (RaidClass == RaidClass.Pvp)
            {
                ObtainedRating = AttackerRating;
            }

            var mat = CharacterManager.Character.Renderer.material;
            // Makes the character fully opaque by setting the material's _Transparency float to 0.
            mat.SetFloat("_Transparency", 0);

            if (useInvincibility)
            {
                CharacterManager.Character.SpeedRegulator.StartInvincibility();
            }
            else
            {
                CharacterManager.Character.SpeedRegulator.StopInvincibility();
            }

            var curDescription = Champions.GetDescriptionByClass(_lastChampionType);

            if (curDescription == null)
            {
                Debug.LogError("Champion description not found " + _lastChampionType);
                return;
            }
            // Burn speed is the larger of the activity's minimum and the champion's own speed, for
            // example min 1.5 and champion 1.2 gives 1.5.
            _energyBurnActivity.EnergyBurnSpeed =
                Math.Max(_energyBurnActivity.MinEnergyBurnSpeed, curDescription.EnergyBurnSpeed);

            // Marks the champion as used, which decides whether it is released at stop when fewer
            // than 3 stars were won.
            curDescription.Used = true;
        }

        /// <summary>
        /// Subscribed only by the no-argument StartRaid, so only PvE, PvP and own raids route an
        /// energy run-out to the handler.
        /// </summary>
        private void OnRunOutOfEnergy()
        {
            if (_energyHandler != null)
            {
                _energyHandler.OnRunOutOfEnergy(this);
            }
        }

        /// <summary>
        /// In PvE, PvP and Replay, loot is also recorded per building and resource type: two gold
        /// pickups of 10 and 15 from client 7 give one entry with Loot 25, while mana from client 7
        /// gets its own entry. Every class, own raids included, adds to the running total and
        /// raises ResourceCollected.
        /// </summary>
        public void CollectResource(ResourceTypes resourceType, int amount, int clientId)
        {
            if (RaidClass == RaidClass.Pve || RaidClass == RaidClass.Pvp || RaidClass == RaidClass.Replay)
            {
                RobberryContainer robberryContainer = null;
                for (int i = 0, c = _totalRaidContainer.LootedBuildings.Count; i < c; i++)
                {
                    RobberryContainer buildingRobClient = _totalRaidContainer.LootedBuildings[i];
                    if (buildingRobClient.RobberryTbClientId == clientId && buildingRobClient.ResourceType == resourceType)
                    {
                        robberryContainer = buildingRobClient;
                        break;
                    }
                }
                if (robberryContainer == null)
                {
                    robberryContainer = new RobberryContainer
                    {
                        RobberryTbClientId = clientId,
                        OppnonentId = _totalRaidContainer.PlayerId,
                        ResourceType = resourceType,
                        Loot = 0
                    };

                    _totalRaidContainer.LootedBuildings.Add(robberryContainer);
                }
                robberryContainer.Loot += amount;
            }

            // Adds to the running total, creating the entry on first collection.
            if (collectedResourcesTotal.ContainsKey(resourceType))
            {
                
                collectedResourcesTotal[resourceType] += amount;
            }
            else
            {
                collectedResourcesTotal.Add(resourceType, amount);
            }

            ResourceCollected.SafeInvoke(resourceType, amount);
        }

        /// <summary>
        /// Applies only in PvE and PvP. In PvP with a limit, the amount is scaled and rounded, then
        /// cut so storage loot never exceeds the cap. For example, with AmountMul 0.5 a pickup of
        /// 300 becomes 150; if 900 is already taken and MaxResourceCount is 1000, it is cut to 100.
        /// The amount actually granted is what goes into the storage counter.
        /// </summary>
        public void CollectStorageResource(ResourceTypes resourceType, int resourceAmount, int clientId)
        {
            if (RaidClass == RaidClass.Pve || RaidClass == RaidClass.Pvp)
            {
                if (RaidClass == RaidClass.Pvp && _storageRobberyLimit != null)
                {
                    resourceAmount = Mathf.RoundToInt(resourceAmount*_storageRobberyLimit.AmountMul);
                    var collectedInStorages = resourceType == ResourceTypes.Gold
                        ? _goldCollectedStorages
                        : _manaCollectedStorages;

                    if (collectedInStorages + resourceAmount > _storageRobberyLimit.MaxResourceCount)
                    {
                        resourceAmount = _storageRobberyLimit.MaxResourceCount - collectedInStorages;
                    }
                }

                CollectResource(resourceType, resourceAmount, clientId);

                // Any type other than gold is counted against the mana storage counter.
                if (resourceType == ResourceTypes.Gold)
                {
                    _goldCollectedStorages += resourceAmount;
                }
                else
                {
                    _manaCollectedStorages += resourceAmount;
                }
            }
        }

        /// <summary>
        /// Only notifies listeners; unlike CollectResource it changes no totals.
        /// </summary>
        public void OnCollectResource(ResourceTypes resourceType, int resourceAmount)
        {
            ResourceCollected.SafeInvoke(resourceType, resourceAmount);
        }

        /// <summary>
        /// Records each destroyed trap's building client id once in the container, creating the
        /// list on first use. The Unity bool check also rejects trap objects that have already been
        /// destroyed.
        /// </summary>
        public void OnTrapDestroyed(TrapControllerBase trapController)
        {
            if (!trapController||trapController.gameObject == null)
            {
                Debug.LogError("trapController is null!");
                return;
            }

            if (_totalRaidContainer.DamagedBuildingsClientIds == null)
            {
                _totalRaidContainer.DamagedBuildingsClientIds = new List<int>();
            }

            var damagedBuildings = _totalRaidContainer.DamagedBuildingsClientIds;

            if (!damagedBuildings.SafeContains(trapController.ClientId))
            {
                damagedBuildings.Add(trapController.ClientId);
            }
        }

        /// <summary>
        /// Adds the living character's distance before stopping, because distance is otherwise
        /// added only when a champion dies.
        /// </summary>
        public void InterruptRaid()
        {
            _totalRaidContainer.DistanceTraveled += CharacterManager.Character.DistanceTraveled;
            StopRaid();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Waits frame by frame until the controller goes inactive, logs it as a warning, then
        /// removes it from whichever character is current at that moment.
        /// </summary>
        private IEnumerator RemoveOnExecuted(TrackingController trackingController)
        {
            while (trackingController.IsActive)
            {
                yield return null;
            }
            Debug.LogWarning(trackingController);
            CharacterManager.Character.TrackingControllers.Remove(trackingController);
        }

        /// <summary>
        /// Setup shared by PvE, PvP and own raids. Champions come from the taverns, and energy
        /// starts at the player's current energy, capped by the own town hall's maximum and burning
        /// at least at its minimum speed. The activity starts running and the energy handler is
        /// notified before the common StartRaid runs.
        /// </summary>
        private void StartRaid()
        {
            RaidChampionsCollection chammpionsCollection = TavernsManager.Instance.GetPreparedCharactersCollection();

            _lastChampionType = string.Empty;

            var player = PlayerIdentityScenario.Instance.Player;
            var townHallItemContainer = BuildingProcessScenario.Instance.GetTownHallCatalogItemContainer();

            _energyBurnActivity = new EnergyBurnActivity(player.Energy, townHallItemContainer.MaxEnergy,
                townHallItemContainer.EnergyMinBurnSpeed);
            _energyBurnActivity.RunOutOfEnergy += OnRunOutOfEnergy;
            _energyBurnActivity.StartExecution();

            if (_energyHandler != null)
            {
                _energyHandler.StartRaid(this);
            }

            StartRaid(chammpionsCollection);
        }

        /// <summary>
        /// Common reset for every start path except replay. Champions are not committed until
        /// UseSelectedChampion. A fresh cooldown controller, cleared totals and a new looted list
        /// are installed, and the available champions are recorded in the container. The map then
        /// loads, with the flag true for PvE and PvP, and map completion continues in
        /// OnRaidMapLoadComplete.
        /// </summary>
        private void StartRaid(RaidChampionsCollection champions)
        {
            RaidStarted = false;
            _lastUsedChampionsCollection = champions;
            _ultimatesCooldownController = new UltimatesCooldownController();

            ClearCollectedResources();
            _goldCollectedStorages = 0;
            _manaCollectedStorages = 0;

            _totalRaidContainer.LootedBuildings = new List<RobberryContainer>();
            _totalRaidContainer.AvailableChampions = RaidChampionsCollectionConverter.GetAvailableChampions(champions);


            Champions = champions;

            RenderSettings.fog = true;

            RaidStartedEvent.SafeInvoke();
            
            PlayerEnergyRestoreActivity.Instance.IsInRaid = true;
            // Safe because each caller has created _totalRaidContainer before calling this method.
            StarsAmount = 0;
            var map = MapManager.Instance.Map;
            MapManager.Instance.LoadRaidMap(map, RaidClass == RaidClass.Pve || RaidClass == RaidClass.Pvp);
            MapManager.Instance.RaidMapLoadComplete += OnRaidMapLoadComplete;
        }

        /// <summary>
        /// Runs once per map load, since it unsubscribes itself first. It builds the per-building
        /// event handler and starts the component. A stored replay history is used only when the
        /// component's ReplayHistory flag is set and that history exists; otherwise the live policy
        /// records commands, which StopRaid later reads for PvP. The first champion is then spawned
        /// with the launch input policy, and the UI is told the champions are ready.
        /// </summary>
        private void OnRaidMapLoadComplete()
        {
            EventsHandler = new CommonRaidEventsHandler(GetBuildingModels(BuildingsManager.Instance));

            MapManager.Instance.RaidMapLoadComplete -= OnRaidMapLoadComplete;

            if (_controller == null)
            {
                _controller = GameLogic.Instance.gameObject.AddComponent<RaidControllerComponent>();
            }

            if (_controller.ReplayHistory && RaidControllerComponent.History != null)
            {
                _controller.StartRaid(new RaidReplayPolicy(RaidCommandsMarshall, RaidControllerComponent.History));
            }
            else
            {
                _controller.StartRaid(new RaidProcessPolicy(RaidCommandsMarshall));
            }

            var map = MapManager.Instance.Map;

            CharacterManager.Instance.CharacterDied = OnCharacterDied;
            CharacterManager.Instance.CharInstantiate(map.WayPoints, map.StartPosition, Champions.GetClass(0));
            CharacterManager.Instance.ActiveInputHandlingPolicy = RaidLaunchInputHandlingPolicy.Instance;
            _lastChampionType = Champions.GetClass(0);

            OnChampionsCollectionRenewed.SafeInvoke();
            NextCharacterSelection.SafeInvoke(Champions.GetNextAliveChampion());
        }

        public void StopRaid()
        {
            // Ends a raid of any class: from the three-star timer, from the last champion's death
            // or from InterruptRaid. Analytics for PvE and PvP go out first, while the energy and
            // champion states still hold their raid values. A raid already stopped is not stopped again.
            if (_totalRaidContainer == _stoppedRaidContainer)
            {
                return;
            }
            // A new start method creates a new container, so the next raid passes this guard
            // again.
            _stoppedRaidContainer = _totalRaidContainer;

            CharacterManager.Instance.UnloadResources();

            if (_raidClass == RaidClass.Pvp || _raidClass == RaidClass.Pve)
            {
                var pvpRaid = _raidClass == RaidClass.Pvp;

                var raidTypeEvent = _raidClass == RaidClass.Pvp
                    ? StatisticsEvents.End_Raid_PvP
                    : StatisticsEvents.End_Raid_PvE;

                // EnergySpend is the player's energy minus the activity's remaining energy,
                // printed with no decimals; for example, 80 minus 42.6 gives "37". NoEnergy is
                // true when nothing is left.
                var analyticsContainer = new Dictionary<string, string>()
                {
                    { "Stars", _totalRaidContainer.StarsAmount.ToString() },
                    { "Gold_gained", GetResourceCollected(ResourceTypes.Gold).ToString() },
                    { "Elixir_gained", GetResourceCollected(ResourceTypes.Mana).ToString() },
                    { "TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString() },
                    { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() },
					{ "EnergySpend", (PlayerEnergyRestoreActivity.Instance.Player.Energy - _energyBurnActivity.Energy).ToString("F0") },
					{ "NoEnergy", (_energyBurnActivity.Energy <= 0).ToString() }
                };

                if (_raidClass == RaidClass.Pvp)
                {
                    analyticsContainer.Add("Opponent_Id", _totalRaidContainer.PlayerId.ToString());
                }

                if (_raidClass == RaidClass.Pve)
                {
                    analyticsContainer.Add("PvE_Level_Id", _lastPvEMapName);
                }

                StatisticsArgValue.SendEvent(Statistics.Instance, raidTypeEvent, analyticsContainer);

                if (_lastUsedChampionsCollection != null)
                {
                    // The Champ_Alive fields are "1" for each of the first three champions not
                    // marked dead and "0" otherwise.
                    var lastUsedChampionsCollection = _lastUsedChampionsCollection;

                    StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Rading,
                        new Dictionary<string, string>
                        {
                            {"PvP", pvpRaid.ToString()},
                            {"Stars", _totalRaidContainer.StarsAmount.ToString()},
                            {"Champ1", lastUsedChampionsCollection.GetClass(0)},
                            {"Champ2", lastUsedChampionsCollection.GetClass(1)},
                            {"Champ3", lastUsedChampionsCollection.GetClass(2)},
                            {"Champ1_Alive", !lastUsedChampionsCollection.IsDead(0)?"1":"0"},
                            {"Champ2_Alive", !lastUsedChampionsCollection.IsDead(1) ? "1" : "0"},
                            {"Champ3_Alive", !lastUsedChampionsCollection.IsDead(2) ? "1" : "0"},
                            { "TH_level", PlayerIdentityScenario.Instance.Player.TowerHouseLevel.ToString() },
                            { "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() }
                        });
                }
                else
                {
                    Debug.Log("LAST USED IS NULL");
                }
            }

            if (_ultimatesCooldownController != null)
            {
                _ultimatesCooldownController.ClearTimings(); // Update -  Clear timings on raid break
            }

            // Game speed and fog are restored for every raid class before the character is
            // destroyed.
            Time.timeScale = 1f;
            RenderSettings.fog = false;
            CharacterManager.Instance.DestroyCharacter();

            // Requires that a start method created the energy activity and that the component
            // exists, which happens at map load or replay start.
            _energyBurnActivity.StopExecution();
            _controller.StopRaid();

            // Used champions are recorded for every class, before the early exit below.
            _totalRaidContainer.UsedChampions = Champions.GetUsedChampionsCatalogIdentifiers();

            // Own, tutorial and replay raids end here: no energy handler stop, no credited loot
            // and no server report.
            if (RaidClass != RaidClass.Pvp && RaidClass != RaidClass.Pve)
            {
                RaidComplete.SafeInvoke(_totalRaidContainer);
                return;
            }

            if (_energyHandler != null)
            {
                _energyHandler.StopRaid(this);
            }

            // Replaces the per-champion time sums added in OnCharacterDied with the component's
            // total elapsed time.
            _totalRaidContainer.SpentTime = _controller.RaidTimeElapsed;

            // Only positive totals are credited to the player's resources.
            foreach (var resourceTotal in collectedResourcesTotal)
            {
                if (resourceTotal.Value > 0)
                {
                    resources.Add(resourceTotal.Key, resourceTotal.Value);
                }
            }

            // The PvE map keeps whatever is left: collected gold and mana are subtracted from it,
            // and its star count only ever rises (2 saved and 1 now stays 2). Map data is then
            // refreshed.
            if (RaidClass == RaidClass.Pve)
            {
                var pvpTotalStorageContainer = PveMapsScenario.Instance.GetPveMap(_totalRaidContainer.PlayerId);
                if (pvpTotalStorageContainer != null)
                {
                    pvpTotalStorageContainer.Gold -= GetResourceCollected(ResourceTypes.Gold);
                    pvpTotalStorageContainer.Mana -= GetResourceCollected(ResourceTypes.Mana);
                    pvpTotalStorageContainer.StarsAmount = Math.Max(pvpTotalStorageContainer.StarsAmount, StarsAmount);

                    PveMapsScenario.Instance.UpdateMapsData();
                }
            }

            // For PvP, the result carries the live command history (absent when a replay policy
            // ran), the resource sacks, the rating change and the attacker's town hall id, level
            // and max energy.
            if (RaidClass == RaidClass.Pvp)
            {
                var raidProcessPolicy = _controller.Policy as RaidProcessPolicy;
                if (raidProcessPolicy != null)
                {
                    _totalRaidContainer.Commands = RaidHistoryConverter.Convert(raidProcessPolicy.History);
                }
                _totalRaidContainer.Resources = RaidHistoryConverter.Convert(RaidMapLoader.Instance.ResourceSacks);
                _totalRaidContainer.ObtainedRating = ObtainedRating;
                var attackerTownHall = BuildingProcessScenario.Instance.GetTownHallCatalogItemContainer();
                _totalRaidContainer.AttackerTownHallCatalogId = attackerTownHall.TowerBuildingId;
                _totalRaidContainer.AttackerTownHallLevel = attackerTownHall.Level;
                _totalRaidContainer.AttackerMaxEnergy = attackerTownHall.MaxEnergy;
            }

            // After 3 stars, only champions with health at or below zero are released. Otherwise,
            // every champion marked Used is released back to its tavern.
            Func<RaidChampionDescription, bool> filter;

            if (StarsAmount == 3)
            {
                filter = c => c.CurrentChampionHealth <= 0;
            }
            else
            {
                filter = c => c.Used;
            }
            foreach (var championDescription in Champions.Where(filter))
            {
                var avatar = TavernsManager.Instance.GetAvatar(championDescription.TavernId);
                // A champion whose tavern avatar cannot be found is logged and skipped.
                if (avatar == null)
                {
                    Debug.LogError(string.Format("TavernAvatar not found for id {0}!", championDescription.TavernId));
                    continue;
                }
                avatar.ReleaseChampion();
            }
            
            // A started raid is reported to the server. A PvP raid that never started only unlocks
            // the opponent, and an unstarted PvE raid sends nothing.
            if (RaidStarted)
            {
                NetworkLogic.Instance.Raid.RaidComplete(_totalRaidContainer);
            }
            else if (RaidClass == RaidClass.Pvp)
            {
                NetworkLogic.Instance.OpponentElection.UnlockOpponent();
            }

            RaidComplete.SafeInvoke(_totalRaidContainer);
        }

        /// <summary>
        /// Clears the death callback so it cannot fire twice for the same character. It adds the
        /// dead champion's distance and time to the raid, marks the champion dead and places a
        /// grave at its grid position and rotation. Then it either forces a switch to the next
        /// alive champion and resets the burn speed to the minimum, or stops the raid when none
        /// remain. If the description is missing, it logs and returns without switching or
        /// stopping.
        /// </summary>
        private void OnCharacterDied(TotalRaidContainer totalRaidContainer)
        {
            CharacterManager.Instance.CharacterDied = null;

            _totalRaidContainer.DistanceTraveled += totalRaidContainer.DistanceTraveled;
            _totalRaidContainer.SpentTime += totalRaidContainer.SpentTime;

            var desctiption = Champions.GetDescriptionByClass(_lastChampionType);

            if (desctiption == null)
            {
                Debug.LogError("Champion description not found " + _lastChampionType);
                return;
            }
            desctiption.Dead = true;

            if (_totalRaidContainer.ChampionGraves == null)
            {
                _totalRaidContainer.ChampionGraves = new List<ChampionGraveContainer>();
            }

            _totalRaidContainer.ChampionGraves.Add(new ChampionGraveContainer
            {
                ChampionsCatalogId = desctiption.ChampionCatalogId,
                Position = GameMath.GridPosition(CharacterManager.Character.transform.position),
                Rotation = GameMath.GridRotation(CharacterManager.Character.transform.rotation)
            });

            if (Champions.AnyChampionAlive)
            {
                var nextChampion = Champions.GetNextAliveChampion();
                ((IRaidChampionsController) this).ChangeChampionForced(nextChampion.Class);
                NextCharacterSelection.SafeInvoke(nextChampion);

                _energyBurnActivity.SetMinBurnSpeed();
            }
            else
            {
                StopRaid();
            }
        }

        private IEnumerator DelayedExitRaid(float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            StopRaid();
        }


        /// <summary>
        /// Builds one model per distinct building client id, all unvisited: finished buildings
        /// first, then those in progress. A client id already in the list is skipped, so a building
        /// in both lists keeps its finished entry. Buildings whose catalog item is missing are
        /// logged and left out.
        /// </summary>
        public static IEnumerable<RaidBuildingModel> GetBuildingModels(BuildingsManager buildingsManager)
        {
            var result = new List<RaidBuildingModel>();
            {
                foreach (TbBuiltContainer tbBuildingBuilt in buildingsManager.Finished)
                {
                    TbBuiltContainer fin = tbBuildingBuilt;
                    if (result.Any(b => b.ClientId == fin.TowerBuildingClientId))
                    {
                        continue;
                    }
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(fin.TowerBuildingServerId);
                    if (item == null)
                    {
                        Debug.LogError("Catalog item not found for building with catalogId " +
                                       fin.TowerBuildingServerId);
                        continue;
                    }

                    result.Add(new RaidBuildingModel
                    {
                        ClientId = fin.TowerBuildingClientId,
                        IsVisited = false,
                        BuildingType = item.TowerBuildingType
                    });
                }
            }

            {
                foreach (var tbBuildingProgress in buildingsManager.Progress)
                {
                    TBDevContainer dev = tbBuildingProgress;
                    if (result.Any(b => b.ClientId == dev.ClientId))
                    {
                        continue;
                    }
                    var item = ReferenceDataScenario.Instance.GetCatalogItem(dev.TowerBuildingId);
                    if (item == null)
                    {
                        Debug.LogError("Catalog item not found for building with catalogId " +
                                       dev.TowerBuildingId);
                        continue;
                    }

                    result.Add(new RaidBuildingModel
                    {
                        ClientId = dev.ClientId,
                        IsVisited = false,
                        BuildingType = item.TowerBuildingType
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the loaded buildings and the town hall level. The storage cap is looked up only
        /// when limitStorages is true, so PvE estimates are never capped.
        /// </summary>
        public static int CalculateAvailableLoot(ResourceTypes resourceTypes, float minesMul, bool limitStorages)
        {
            StorageRobberyLimitEntryContainer storageLimit = null;
            if (limitStorages)
            {
                storageLimit = ReferenceDataScenario.Instance.GetStorageLimit(BuildingsManager.Instance.TownHallLevel);
            }
            return CalculateAvailableLoot(resourceTypes, minesMul, storageLimit, BuildingsManager.Instance.Progress,
                BuildingsManager.Instance.Finished);
        }

        /// <summary>
        /// Adds up Amount over every building whose catalog resource type matches: mines go into
        /// one sum and storages into another, and the town hall's gold or mana is added to
        /// storages. The storage sum is scaled and capped by the limit, and the mine sum is scaled
        /// by minesMul. For example, mines 300, storages 1000 plus town hall 500, AmountMul 0.2,
        /// cap 250 and minesMul 0.5: 1500×0.2 = 300, capped to 250, plus 150 gives 400.
        /// </summary>
        public static int CalculateAvailableLoot(ResourceTypes resourceTypes, float minesMul,
            StorageRobberyLimitEntryContainer storagesLimit, IList<TBDevContainer> progress,
            IList<TbBuiltContainer> finished)
        {
            float resourceFromMines = 0;
            float resourceFromStorages = 0;

            for (int i = 0, c = progress.Count; i < c; i++)
            {
                TBDevContainer tbDevContainer = progress[i];
                var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tbDevContainer.TowerBuildingId);
                if (catalogItem == null || catalogItem.ResourceType != resourceTypes)
                {
                    continue;
                }

                if (catalogItem.TowerBuildingType == TbTypes.GoldMine || catalogItem.TowerBuildingType == TbTypes.ManaMine)
                {
                    resourceFromMines += tbDevContainer.Amount;
                }
                if (catalogItem.TowerBuildingType == TbTypes.GoldStorage || catalogItem.TowerBuildingType == TbTypes.ManaStorage) //storage
                {
                    resourceFromStorages += tbDevContainer.Amount;
                }
            }

            for (int i = 0, c = finished.Count; i < c; i++)
            {
                TbBuiltContainer tbBuiltContainer = finished[i];
                var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tbBuiltContainer.TowerBuildingServerId);
                if (catalogItem == null || catalogItem.ResourceType != resourceTypes)
                {
                    continue;
                }

                if (catalogItem.TowerBuildingType == TbTypes.GoldMine || catalogItem.TowerBuildingType == TbTypes.ManaMine)
                {
                    resourceFromMines += tbBuiltContainer.Amount;
                }

                if (catalogItem.TowerBuildingType == TbTypes.GoldStorage || catalogItem.TowerBuildingType == TbTypes.ManaStorage) //storage
                {
                    resourceFromStorages += tbBuiltContainer.Amount;
                }
            }

            // Only Gold and Mana get a town hall share; any other type is estimated from buildings
            // alone.
            switch (resourceTypes)
            {
                case ResourceTypes.Gold:
                    resourceFromStorages += BuildingsManager.Instance.TownHallGold;
                    break;
                case ResourceTypes.Mana:
                    resourceFromStorages += BuildingsManager.Instance.TownHallMana;
                    break;
            }

            if (storagesLimit != null)
            {
                resourceFromStorages *= storagesLimit.AmountMul;
                if (resourceFromStorages > storagesLimit.MaxResourceCount)
                {
                    resourceFromStorages = storagesLimit.MaxResourceCount;
                }
            }

            resourceFromMines *= minesMul;

            return Mathf.RoundToInt(resourceFromMines + resourceFromStorages);
        }

        /// <summary>
        /// Returns the first entry whose TownHallLevel equals the level, or null when none matches,
        /// in which case no PvP storage cap applies.
        /// </summary>
        private static StorageRobberyLimitEntryContainer GetStorageRobberyLimit(int level)
        {
            var storageRobberyLimits = ReferenceDataScenario.Instance.StorageRobberyLimits;
            foreach (var storageRobberyLimit in storageRobberyLimits)
            {
                if (storageRobberyLimit.TownHallLevel == level)
                {
                    return storageRobberyLimit;
                }
            }
            return null;
        }

        #endregion
    }
}
