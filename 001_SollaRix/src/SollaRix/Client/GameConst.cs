/*
 * Holds client-wide tuning values that are edited on a ScriptableObject asset and exposed through
 * read-only properties. The asset is reached through the Instance that SingletonResourcesAsset
 * loads from Resources. Read lets values that arrive as string id/value pairs overwrite a few of
 * these settings at run time. Each id is matched to a CommonPropertyId name and dispatched through
 * _readPropertyAction to a handler that writes into the singleton's serialized fields. Properties
 * that convert a proxy return fresh copies, so run-time overrides reach the asset only through
 * Read or through the proxy objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Services.Containers.References.CommonProperties;
using SollaRix.Services.Enums.CommonProperties;
using UnityEngine;

namespace SollaRix.Client
{
	using Assets;
	
    /// <summary>
    /// Passing GameConst as T means Instance looks for an asset named "GameConst" in a Resources
    /// folder.
    /// </summary>
    public sealed class GameConst : SingletonResourcesAsset<GameConst>
    {
        #region Serialized properties

        [SerializeField] private string _mainLevelName;
        [SerializeField] private float _gameLoadingTimeout;
        [SerializeField] private bool _isCloudsEnabled;
		[SerializeField] private float _mapLoadingScenarioTimeout;
        
        /// <summary>
        /// The initializer only sets the value for a newly created asset. Values stored in the
        /// asset replace it when the asset loads, and the same holds for the other initialized
        /// fields below.
        /// </summary>
        [SerializeField] private int cameraDeadZoneInTiles = 6;
        
        [SerializeField] private Color tileColorSelected;
        [SerializeField] private Color tileColorHasConflict;
        [SerializeField] private Color tileColorNewTile;

        [SerializeField] private bool tutorialEnabled;
        
        [SerializeField] private float minCityCameraHeight;
        
        [SerializeField] private IntVector2Proxy sizeTile;
        [SerializeField] private int maxTilesMineCanEngage;
        [SerializeField] private int minTileResourcesAmount;

        [SerializeField] private int maxResourceSacksPerMine;
        [SerializeField] private float mineResourceDischargePeriod;

        [SerializeField] private float minesPvPLootMultiplier;
        [SerializeField] private float _minesRevengeLootMultiplier;
        [SerializeField] private float minesPvELootMultiplier;
        [SerializeField] private TimeSpan mineBoostTime = TimeSpan.FromHours(24);
        [SerializeField] private TimeSpan tavernBoostTime = TimeSpan.FromHours(2);
        [SerializeField] private TimeSpan maxPvpRaidTime;

        [SerializeField] private float cityBuildingBounceTime;
        [SerializeField] private AnimationCurve cityBuildingBounceCurve;

        [SerializeField] private AnimationCurve cityBuildingGlowCurve;
        [SerializeField] private float cityBuildingGlowTime;

        [SerializeField] private bool bypassBattleMapLeveling;
        [SerializeField] private bool showGridOnlyOnDrag;

        [SerializeField] private int maxBottlesAmount;

        [SerializeField] private float connectionTimeout;

        /// <summary>
        /// Defaults for a new asset: auto-flush is on, ConnectionTimeout is 100 and PingInterval is
        /// 1.
        /// </summary>
        [SerializeField] private NetworkSettings networkSettings = new NetworkSettings()
        {
            AutoFlushSendQueue = true,
            ConnectionTimeout = 100,
            PingInterval = 1
        };

        /// <summary>
        /// The chat settings get the same starting numbers but are a separate object, so editing
        /// one does not change the other.
        /// </summary>
        [SerializeField]
        private ChatNetworkSettings _chatNetworkSettings = new ChatNetworkSettings()
        {
            AutoFlushSendQueue = true,
            ConnectionTimeout = 100,
            PingInterval = 1
        };

        //Default Map Params
        [SerializeField] private IntVector2Proxy playerDefaultMapSize;
        [SerializeField] private string playerDefaultMapSkybox;
		[SerializeField] private string championsGraveCityPrefabResourcesPath;

        [SerializeField] private float automaticRestartTimeInSeconds;

        [SerializeField] private int maxReconnectAttempts;

        /// <summary>
        /// The rating handlers in _readPropertyAction dereference this object and set K1, K2 and M1
        /// on it in place, so the field must hold an object before Read runs.
        /// </summary>
        [SerializeField] private RatingFactorsProxy ratingFactors;

        [SerializeField] private int _facebookLeaderboardAvatarSize;
        [SerializeField] private TextureFormat _facebookLeaderboardAvatarFormat;

        #endregion

        #region Properties

        /// <summary>
        /// Возвращает имя основного уровня, который является отправной точкой игры.
        /// </summary>
        public string MainLevelName
        {
            get { return _mainLevelName; }
        }

        /// <summary>
        /// Максимальное время в секундах, в течение которого окно загрузки игры 
        /// ожидает загрузки уровня. Далее оно пытается сбросить зависшую загрузку.
        /// </summary>
        public float GameLoadingTimeout
        {
            get { return _gameLoadingTimeout; }
        }

        /// <summary>
        /// Определяет активность отображения облаков.
        /// </summary>
        public bool IsCloudsEnabled
        {
            get { return _isCloudsEnabled; }
        }

        /// <summary>
        /// Таймаут ожидания в некоторых сценариях, в которых 
        /// загрузка карты может задержаться.
        /// </summary>
        public float MapLoadingScenarioTimeout
        {
            get { return _mapLoadingScenarioTimeout; }
        }

        public Color TileColorSelected
        {
            get { return tileColorSelected; }
        }

        public Color TileColorHasConflict
        {
            get { return tileColorHasConflict; }
        }

        public Color TileColorNewTile
        {
            get { return tileColorNewTile; }
        }

        public int CameraDeadZoneInTiles
        {
            get
            {
                return cameraDeadZoneInTiles;
            }
        }

        public bool TutorialEnabled
        {
            get
            {
                return true;
            }
        }

        public float MinCityCameraHeight
        {
            get { return minCityCameraHeight; }
        }

        public Vector3 SizeTileVector
        {
            // Uses the average form, where y is the mean of x and z. For example, a tile size of
            // (2, 4) gives (2, 3, 4).
            get { return sizeTile.GetAverageVector(); }
        }

        public Services.IntVector2 SizeTile
        {
            // The implicit operator builds a new IntVector2 from x and z on every read. A null
            // sizeTile would throw inside that operator.
            get { return sizeTile; }
        }

        public int MaxTilesMineCanEngage
        {
            get { return maxTilesMineCanEngage; }
        }

        public int MinTileResourcesAmount
        {
            get { return minTileResourcesAmount; }
        }

        public int MaxResourceSacksPerMine
        {
            get
            {
                return maxResourceSacksPerMine;
            }
        }

        public float MineResourceDischargePeriod
        {
            get
            {
                return mineResourceDischargePeriod;
            }
        }

        public float MinesPvPLootMultiplier
        {
            get
            {
                return minesPvPLootMultiplier;
            }
        }

        public float MinesRevengeLootMultiplier
        {
            get
            {
                return _minesRevengeLootMultiplier;
            }
        }

        public float MinesPvELootMultiplier
        {
            get
            {
                return minesPvELootMultiplier;
            }
        }

        public TimeSpan MineBoostTime
        {
            get { return mineBoostTime; }
        }
        public TimeSpan TavernBoostTime
        {
            get { return tavernBoostTime; }
        }

        public TimeSpan MaxPvpRaidTime
        {
            get { return maxPvpRaidTime; }
        }

        public float CityBuildingBounceTime
        {
            get
            {
                return cityBuildingBounceTime;
            }
        }

        public AnimationCurve CityBuildingBounceCurve
        {
            get
            {
                return cityBuildingBounceCurve;
            }
        }

        public AnimationCurve CityBuildingGlowCurve
        {
            get { return cityBuildingGlowCurve; }
        }

        public float CityBuildingGlowTime
        {
            get { return cityBuildingGlowTime; }
        }

        public bool BypassBattleMapLeveling
        {
            get
            {
                return bypassBattleMapLeveling;
            }
        }

        public bool ShowGridOnlyOnDrag
        {
            get { return showGridOnlyOnDrag; }
        }

        public int MaxBottlesAmount
        {
            get { return maxBottlesAmount; }
        }

        public float ConnectionTimeout
        {
            get { return connectionTimeout; }
        }

        public Services.IntVector2 PlayerDefaultMapSize
        {
            // Returns a converted copy, so changing the result does not change the asset. Read
            // updates X and Z directly on the playerDefaultMapSize proxy instead.
            get { return playerDefaultMapSize; }
        }

        public string PlayerDefaultMapSkybox
        {
            get { return playerDefaultMapSkybox; }
        }

        public string ChampionsGraveCityPrefabResourcesPath
        {
            get
            {
                return championsGraveCityPrefabResourcesPath;
            }
        }

        public NetworkSettings NetworkSettings
        {
            get { return networkSettings; }
        }

        public ChatNetworkSettings ChatNetworkSettings
        {
            get { return _chatNetworkSettings; }
        }

        public float AutomaticRestartTimeInSeconds
        {
            get { return automaticRestartTimeInSeconds; }
        }

        public int MaxReconnectAttempts
        {
            get
            {
                return maxReconnectAttempts;
            }
        }

        public RatingFactorsProxy RatingFactors
        {
            // Returns the proxy itself, not a copy, so changes made by Read are seen by every
            // holder. Assigning it to a RatingFactors variable takes a snapshot through the
            // implicit operator.
            get { return ratingFactors; }
        }

        public int FacebookLeaderboardAvatarSize
        {
            get { return _facebookLeaderboardAvatarSize; }
        }

        public TextureFormat FacebookLeaderboardAvatarFormat
        {
            get { return _facebookLeaderboardAvatarFormat; }
        }

        #endregion

        /// <summary>
        /// Словарь "CommonPropertyId" - "Метод, обрабатывающий значение параметра". 
        /// Обрабатываемые методом значения являются значениями полей класса.
        /// </summary>
        private readonly IDictionary<CommonPropertyId, Action<CommonPropertEntryContainer>> _readPropertyAction
            = new Dictionary<CommonPropertyId, Action<CommonPropertEntryContainer>>()
            {
                {
                    CommonPropertyId.PLAYER_DEFAULT_MAP_SIZE_X,
                    entry =>
                        {
                            // Like every handler in this dictionary, it writes through Instance
                            // rather than the object that owns the dictionary, so values land in
                            // the asset that Instance loaded. If the text does not parse, TryParse
                            // returns false and X keeps its previous value. For example, "12" sets
                            // X to 12, while "abc" leaves it unchanged.
                            int sizeX;
                            if (Int32.TryParse(entry.PropValue, out sizeX))
                                Instance.playerDefaultMapSize.X = sizeX;
                        }
                },
                {
                    CommonPropertyId.PLAYER_DEFAULT_MAP_SIZE_Z,
                    entry =>
                        {
                            int sizeZ;
                            // Same parsing rule as the X handler: text that is not a valid Int32
                            // leaves Z as it was.
                            if (Int32.TryParse(entry.PropValue, out sizeZ))
                                Instance.playerDefaultMapSize.Z = sizeZ;
                        }
                },
                {
                    CommonPropertyId.PLAYER_DEFAULT_MAP_SKYBOX_TYPE,
                    entry => Instance.playerDefaultMapSkybox = entry.PropValue
                },
                {
                    CommonPropertyId.RATING_KOEF_K1,
                    entry =>
                        {
                            // The local variable refers to the shared proxy, so setting K1 on it
                            // changes the singleton's factors. Unlike the map-size handlers,
                            // Int32.Parse throws FormatException or OverflowException on bad text
                            // instead of keeping the old value.
                            var ratingFactors = Instance.ratingFactors;
                            ratingFactors.K1 = Int32.Parse(entry.PropValue);
                        }
                },
                {
                    CommonPropertyId.RATING_KOEF_K2,
                    entry =>
                    {
                        // Writes K2 on the shared proxy. Text that does not parse throws in the
                        // same way as in the K1 handler.
                        var ratingFactors = Instance.ratingFactors;
                        ratingFactors.K2 = Int32.Parse(entry.PropValue);
                    }
                },
                {
                    CommonPropertyId.RATING_KOEF_M1,
                    entry =>
                    {
                        // Writes M1 on the shared proxy. Text that does not parse throws in the
                        // same way as in the K1 handler.
                        var ratingFactors = Instance.ratingFactors;
                        ratingFactors.M1 = Int32.Parse(entry.PropValue);
                    }
                }
            }; 

        /// <summary>
        /// Applies a list of id/value entries in order. Ids that are not CommonPropertyId names are
        /// skipped without a message. Known ids with a handler are dispatched to it. Known ids
        /// without a handler are collected into one warning that is logged after the loop. Any
        /// exception that reaches the catch is logged, and processing moves on to the next entry.
        /// For example, the entry ("RATING_KOEF_M1", "40") sets Instance.ratingFactors.M1 to 40. If
        /// two entries share an id, the later one wins.
        /// </summary>
        public void Read(IList<CommonPropertEntryContainer> propertyContainers)
        {
            var sb = new StringBuilder();

            var isAnyEntryDied = false;

            // The name set is rebuilt on each call and uses the default case-sensitive comparer,
            // so "rating_koef_k1" is skipped. It also stops numeric strings such as "3" from
            // reaching Enum.Parse, which would otherwise accept them as enum values.
            var enumHashValues = new HashSet<string>(Enum.GetNames(typeof(CommonPropertyId)));

            for (var i = 0; i < propertyContainers.Count; i++)
            {
                var entry = propertyContainers[i];

                try
                {
                    // entry.Id неактуальных и еще не добавленных на клиент параметров пропускаются.
                    if (!enumHashValues.Contains(entry.Id))
                        continue;

                    // This cannot fail on name grounds, because the id has just been matched
                    // against the exact enum names.
                    var entryId = (CommonPropertyId)Enum.Parse(typeof(CommonPropertyId), entry.Id);

                    Action<CommonPropertEntryContainer> readHandler;
                    
                    if (_readPropertyAction.TryGetValue(entryId, out readHandler))
                    {
                        readHandler.SafeInvoke(entry);
                    }
                    else
                    {
                        // Only unhandled ids set this flag; exceptions are logged in the catch and
                        // leave it unchanged.
                        isAnyEntryDied = true;
                        sb.AppendFormat("Unhandled CommonPropertyId.{0}", entryId).AppendLine();
                    }
                }
                catch (Exception e)
                {
                    // Logging here keeps one bad entry from stopping the rest of the list.
                    Debug.LogException(e);
                }
            }

            // All unhandled ids go out in one warning, one per line.
            if (isAnyEntryDied)
                Debug.LogWarning(sb);
        }
    }
}
