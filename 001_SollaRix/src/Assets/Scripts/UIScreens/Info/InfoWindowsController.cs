/*
 * Shows a popup for a tapped city tile, either as plain info or as an upgrade offer. ShowInfo and
 * ShowUpgrade store the tile and look up its catalog item. SetInfoWindowType then picks a
 * per-building IInfoWindow, and the shared title, description and upgrade widgets are filled.
 * ShowGeneral runs last: it attaches the button handlers, activates the object and forwards to the
 * picked window. Hide reverses those steps, so each show should be paired with one Hide to keep
 * the handler subscriptions balanced. The upgrade button starts the serialized upgrade scenario
 * for the stored tile, and the scenario's result closes the popup unless it asks to stay open.
 */
using System.Linq;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.UIScreens.Info
{
    public class InfoWindowsController : MonoBehaviour
    {
        /// <summary>
        /// Format for the note shown when an upgrade is blocked; {0} receives the town hall level
        /// computed by CalculateNextTownHallLevel.
        /// </summary>
        [SerializeField]
        private string _upgradeTownHallFormat = "You need to upgrade your Main Hall to level {0}";

        /// <summary>
        /// Header format in upgrade mode; {0} receives the next level's Level, so a next item at
        /// level 4 gives "Upgrade to level 4".
        /// </summary>
        [SerializeField]
        private string _upgradeToLevelFormat = "Upgrade to level {0}";

        /// <summary>
        /// Scenario started by the upgrade button; if it is not assigned, a click only logs an
        /// error.
        /// </summary>
        [SerializeField]
        private Assets.Scripts.UIControllers.Scenarios.UIUpgradeBuildingScenario _upgradeBuildingScenario;

        /// <summary>
        /// Window chosen by SetInfoWindowType for the current tile; it is null for unmapped
        /// building types, and then only the shared controls are shown.
        /// </summary>
        private IInfoWindow _infoWindow;
        private readonly TavernInfoWindow _tavernInfoWindow = new TavernInfoWindow();
        private readonly MagicForgeInfoWindow _magicForgeInfoWindow = new MagicForgeInfoWindow();

        /// <summary>
        /// Elixir and gold storage use separate instances of the same class so that each keeps its
        /// own controls; the mines below do the same.
        /// </summary>
        private readonly StorageInfoWindow _elixirStorageInfoWindow = new StorageInfoWindow();
        private readonly StorageInfoWindow _goldStorageInfoWindow = new StorageInfoWindow();

        private readonly MineInfoWindow _elixirMineInfoWindow = new MineInfoWindow();
        private readonly MineInfoWindow _goldMineInfoWindow = new MineInfoWindow();

        private readonly MainHallInfoWindow _mainHallInfoWindow = new MainHallInfoWindow();

        private readonly TileInfoWindow _tileInfoWindow = new TileInfoWindow();

        private readonly TrapInfoWindow _trapInfoWindow = new TrapInfoWindow();
        /// <summary>
        /// Tile from the last ShowInfo or ShowUpgrade call; the upgrade scenario is started with
        /// it.
        /// </summary>
        private TileComponent _tileComponent;

        private const string DummyAtlasInfo = "Traps.info_mineLvl1";
        /// <summary>
        /// Fallback text used by GetDescription when the catalog item has no description.
        /// </summary>
        private const string DummyDescription = "Need description from server";

        [SerializeField]
        private TavernInfoWindowControls _tavernInfoWindowControls;
        [SerializeField]
        private MagicForgeInfoWindowControls _magicForgeInfoWindowControls;
        [SerializeField]
        private StorageInfoWindowControls _elixirStorageInfoWindowControls;
        [SerializeField]
        private StorageInfoWindowControls _goldStorageInfoWindowControls;

        [SerializeField]
        private MineInfoWindowControls _elixirMineInfoWindowControls;
        [SerializeField]
        private MineInfoWindowControls _goldMineInfoWindowControls;

        [SerializeField]
        private MainHallInfoWindowControls _mainHallInfoWindowControls;
        [SerializeField]
        private TileInfoWindowControls _tileInfoWindowControls;
        [SerializeField]
        private TrapInfoWindowControls _trapInfoWindowControls;

        [SerializeField]
        private InfoWindowControls _controls;

        [SerializeField]
        private UIResourceIconsConfig _resourceIcons;

        /// <summary>
        /// Hands each window object its serialized controls before any show call uses them; only
        /// the storage and mine windows also receive the resource icon paths.
        /// </summary>
        private void Awake()
        {
            _tavernInfoWindow.Controls = _tavernInfoWindowControls;
            _magicForgeInfoWindow.Controls = _magicForgeInfoWindowControls;

            _elixirStorageInfoWindow.Controls = _elixirStorageInfoWindowControls;
            _elixirStorageInfoWindow.ResourceIcons = _resourceIcons;
            _goldStorageInfoWindow.Controls = _goldStorageInfoWindowControls;
            _goldStorageInfoWindow.ResourceIcons = _resourceIcons;

            _elixirMineInfoWindow.Controls = _elixirMineInfoWindowControls;
            _elixirMineInfoWindow.ResourceIcons = _resourceIcons;
            _goldMineInfoWindow.Controls = _goldMineInfoWindowControls;
            _goldMineInfoWindow.ResourceIcons = _resourceIcons;

            _mainHallInfoWindow.Controls = _mainHallInfoWindowControls;

            _tileInfoWindow.Controls = _tileInfoWindowControls;

            _trapInfoWindow.Controls = _trapInfoWindowControls;
        }

        /// <summary>
        /// Removes this controller's scenario handlers, so a scenario that finishes after the
        /// controller is disabled no longer calls back into it.
        /// </summary>
        private void OnDisable()
        {
            UnsuscribeScenario(_upgradeBuildingScenario);
        }

        /// <summary>
        /// Also reached through the close and background buttons and through the scenario result
        /// handlers.
        /// </summary>
        public void Hide()
        {
            if (_infoWindow != null)
            {
                _infoWindow.Hide();
            }

            gameObject.SetActive(false);

            _controls.CloseButton.Click -= OnCloseButtonClick;
            _controls.GlobalBackgroundButton.Click -= OnCloseButtonClick;

            _controls.UpgradeControls.UpgardeButton.Click -= OnUpgardeButtonClick;
        }

        /// <summary>
        /// Info mode shows the description block, hides the note title and the upgrade panel, and
        /// passes showUpgradeInfo = false to the building window.
        /// </summary>
        public void ShowInfo(TileComponent tileComponent)
        {
            _tileComponent = tileComponent;
            var catalogId = tileComponent.CatalogId;
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);

            // Must run before ShowGeneral, which shows whatever window this selects.
            SetInfoWindowType(tileComponent);

            _controls.DescriptionControls.DescriptionControlsContainer.gameObject.SetActive(true);
            _controls.DescriptionControls.DescriptionNoteTitle.gameObject.SetActive(false);
            _controls.UpgradeControls.UpgradeControlsContainer.gameObject.SetActive(false);

            _controls.Title.text = GetTitle(catalogItem);
            _controls.DescriptionControls.Description.text = GetDescription(catalogItem);

            ShowIcon(catalogItem.Icon);

            ShowGeneral(catalogId, false);
        }

        /// <summary>
        /// When canUpgrade is true, the upgrade panel lists the next level's cost, build time and
        /// experience. Otherwise the description block shows the note naming the town hall level
        /// the player needs.
        /// </summary>
        public void ShowUpgrade(TileComponent tileComponent, bool canUpgrade)
        {
            _tileComponent = tileComponent;
            var catalogId = tileComponent.CatalogId;
            var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogId);

            SetInfoWindowType(tileComponent);

            // Only Gold and Mana set the price icon, with Mana using the elixir sprite; any other
            // resource type leaves the sprite that was there before.
            switch (catalogItem.BuildPriceResourceType)
            {
                case ResourceTypes.Gold:
                    AtlasHolder.ShowIcon(_controls.UpgradeControls.ResourceIcon, _resourceIcons.GoldPath, shouldResizeWidget: false);
                    break;
                case ResourceTypes.Mana:
                    AtlasHolder.ShowIcon(_controls.UpgradeControls.ResourceIcon, _resourceIcons.ElixirPath, shouldResizeWidget: false);
                    break;
            }

            if (canUpgrade)
            {
                _controls.DescriptionControls.DescriptionControlsContainer.gameObject.SetActive(false);
                _controls.UpgradeControls.UpgradeControlsContainer.gameObject.SetActive(true);

                var nextLevelCatalogItem = ReferenceDataScenario.Instance.GetCatalogItem(catalogItem.NextLevelId);

                // With no next-level item the method returns before ShowIcon and ShowGeneral, so
                // the popup is not activated and no handlers are attached, although the panel
                // visibility has already been switched.
                if (nextLevelCatalogItem == null)
                {
                    Debug.LogError("Can't upgrade " + tileComponent.TileType);

                    return;
                }

                _controls.Title.text = string.Format(_upgradeToLevelFormat, nextLevelCatalogItem.Level);
                // The upgrade panel keeps the current level's title while the main title names the
                // target level.
                _controls.UpgradeControls.Title.text = GetTitle(catalogItem);
                _controls.UpgradeControls.CostInfo.text = nextLevelCatalogItem.BuildPrice.ToUIString();
                _controls.UpgradeControls.TimeInfo.text = nextLevelCatalogItem.BuildTime.ToUIString();
                _controls.UpgradeControls.ExperienceGainedInfo.text = "+ " + nextLevelCatalogItem.ExpirienceGained.ToUIString();
            }
            else
            {
                _controls.DescriptionControls.DescriptionControlsContainer.gameObject.SetActive(true);
                _controls.DescriptionControls.DescriptionNoteTitle.gameObject.SetActive(true);
                _controls.UpgradeControls.UpgradeControlsContainer.gameObject.SetActive(false);
                _controls.Title.text = GetTitle(catalogItem);
                _controls.DescriptionControls.Description.text = string.Format(_upgradeTownHallFormat, CalculateNextTownHallLevel(tileComponent));
            }

            ShowIcon(catalogItem.Icon);

            ShowGeneral(catalogId, true);
        }

        /// <summary>
        /// Attaches the close, background and upgrade handlers every time it runs; Hide detaches
        /// them again.
        /// </summary>
        private void ShowGeneral(int catalogId, bool showUpgradeInfo)
        {
            _controls.CloseButton.Click += OnCloseButtonClick;
            _controls.GlobalBackgroundButton.Click += OnCloseButtonClick;

            _controls.UpgradeControls.UpgardeButton.Click += OnUpgardeButtonClick;

            gameObject.SetActive(true);

            if (_infoWindow != null)
            {
                _infoWindow.Show(catalogId, showUpgradeInfo);
            }
        }

        /// <summary>
        /// Maps the catalog's building type to a window. The Building type and the three tile
        /// shapes share the tile window, and any other type clears the selection to null.
        /// </summary>
        private void SetInfoWindowType(TileComponent tileComponent)
        {
            int catalogId = tileComponent.CatalogId;

            var type = ReferenceDataScenario.Instance.GetBuildingType(catalogId);
            switch (type)
            {
                case TbTypes.Tavern:
                    _infoWindow = _tavernInfoWindow;
                    break;
                case TbTypes.ManaStorage:
                    _infoWindow = _elixirStorageInfoWindow;
                    break;
                case TbTypes.GoldStorage:
                    _infoWindow = _goldStorageInfoWindow;
                    break;
                case TbTypes.ManaMine:
                    _infoWindow = _elixirMineInfoWindow;
                    break;
                case TbTypes.GoldMine:
                    _infoWindow = _goldMineInfoWindow;
                    break;
                case TbTypes.TownHall:
                    _infoWindow = _mainHallInfoWindow;
                    break;
                case TbTypes.Forge:
                    _infoWindow = _magicForgeInfoWindow;
                    break;
                case TbTypes.Building:
                case TbTypes.LTurnTile:
                case TbTypes.TTurnTile:
                case TbTypes.StraightTile:
                    _infoWindow = _tileInfoWindow;
                    break;
                case TbTypes.Trap:
                    _infoWindow = _trapInfoWindow;
                    break;
                default:
                    _infoWindow = null;
                    break;
            }
        }

        private void OnCloseButtonClick(UIButtonController buttonController)
        {
            Hide();
        }

        /// <summary>
        /// Puts a space before every uppercase character after the first, so "GoldStorage" becomes
        /// "Gold Storage" and "ABC" becomes "A B C". A null or empty input returns an empty string.
        /// </summary>
        private string InsertSpaces(string input)
        {
            var result = new System.Text.StringBuilder();

            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            result.Append(input[0]);

            for (int i = 1, len = input.Length; i < len; i++)
            {
                var c = input[i];

                if (char.IsUpper(c))
                {
                    result.Append(" ");
                }

                result.Append(c);
            }
            return result.ToString();
        }

        private void ShowIcon(string iconInfo)
        {
            AtlasHolder.ShowIcon(_controls.Icon, iconInfo, shouldResizeWidget: true);
        }

        #region Upgrade

        /// <summary>
        /// Subscribes to the scenario's results on each click and then starts it; both result
        /// handlers unsubscribe again, so the subscriptions last for one run.
        /// </summary>
        private void OnUpgardeButtonClick(UIButtonController upgradeButton)
        {
            if (_upgradeBuildingScenario != null)
            {
                _upgradeBuildingScenario.Success += OnUpgradeBuildingScenarioSuccess;
                _upgradeBuildingScenario.Failure += OnUpgradeBuildingScenarioFailed;

                _upgradeBuildingScenario.StartScenario(_tileComponent);
            }
            else
            {
                Debug.LogError("InfoWindowsController: _upgradeBuildingScenario is not initialized!");
            }
        }

        /// <summary>
        /// When keepWindowShown is true the popup stays open after the handlers are removed;
        /// otherwise it closes.
        /// </summary>
        private void OnUpgradeBuildingScenarioFailed(Assets.Scripts.UIControllers.Scenarios.UIUpgradeBuildingScenario scenario, bool keepWindowShown)
        {
            UnsuscribeScenario(scenario);

            if (keepWindowShown)
            {
                return;
            }

            Hide();
        }

        private void OnUpgradeBuildingScenarioSuccess(Assets.Scripts.UIControllers.Scenarios.UIUpgradeBuildingScenario scenario)
        {
            UnsuscribeScenario(scenario);

            Hide();
        }

        /// <summary>
        /// Ignores a null scenario, so it also works in OnDisable when no scenario was assigned.
        /// </summary>
        private void UnsuscribeScenario(Assets.Scripts.UIControllers.Scenarios.UIUpgradeBuildingScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Failure -= OnUpgradeBuildingScenarioFailed;
                scenario.Success -= OnUpgradeBuildingScenarioSuccess;
            }
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// Uses the catalog name, or the building type enum spaced by InsertSpaces when the name is
        /// empty, followed by the level. For example, GoldMine at level 2 gives "Gold Mine Level
        /// 2".
        /// </summary>
        private string GetTitle(TbCatalogItemContainer catalogItem)
        {
            string title = catalogItem.Name;

            if (string.IsNullOrEmpty(title))
            {
                title = InsertSpaces(catalogItem.TowerBuildingType.ToString());
            }

            title += " Level " + catalogItem.Level;

            return title;
        }

        private string GetDescription(TbCatalogItemContainer catalogItem)
        {
            string description = catalogItem.Description;

            if (string.IsNullOrEmpty(description))
            {
                description = DummyDescription;
            }

            return description;
        }

        #endregion

        #region Upgrade

        /// <summary>
        /// Walks town hall levels upward, starting at the player's current one, until the leveling
        /// list allows this building line a maximum level different from its current level. That
        /// town hall level is returned; if the walk reaches a level the list lacks, that missing
        /// level is returned instead. Example: the player is at town hall 3 and the building is at
        /// level 2. The list allows level 2 at town hall 3 and level 3 at town hall 4. The loop
        /// checks 3 (still 2) and then 4 (3), and returns 4.
        /// </summary>
        private int CalculateNextTownHallLevel(TileComponent tileComponent)
        {
            var levelingList = ReferenceDataScenario.Instance.TotalLevelingList;
            var currentItem = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
            var firstItem = GetFirstLevelItem(currentItem);
            // The building line is identified in the leveling list by its first-level item's
            // catalog id, which is looked up by that item's Title.
            var itemId = ReferenceDataScenario.Instance.GetCatalogId(firstItem.Title);
            var itemLevel = currentItem.Level;
            // It starts one below the player's level because the loop increments before it checks,
            // so the first level tested is the player's own.
            var townHallLevel = PlayerIdentityScenario.Instance.Player.TowerHouseLevel - 1;

            while (itemLevel == currentItem.Level)
            {
                townHallLevel++;

                if (!levelingList.ContainsLevel(townHallLevel))
                {
                    break;
                }
                // An item missing from the list keeps itemLevel unchanged, so the loop only stops
                // once it reaches a town hall level the list lacks.
                if (!levelingList.ContainsItem(itemId))
                {
                    continue;
                }

                itemLevel = levelingList.MaxLevel(townHallLevel, itemId);
            }

            return townHallLevel;
        }

        /// <summary>
        /// Follows GetPrevLevel until it returns null, giving the first level of the building's
        /// upgrade chain; an item with no previous level is returned as is.
        /// </summary>
        private TbCatalogItemContainer GetFirstLevelItem(TbCatalogItemContainer catalogItem)
        {
            var result = catalogItem;

            while (result.GetPrevLevel() != null)
            {
                result = result.GetPrevLevel();
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// Shared popup widgets assigned in the inspector and used by both info mode and upgrade mode.
    /// </summary>
    [System.Serializable]
    public sealed class InfoWindowControls
    {
        public UIButtonController CloseButton;
        public UIButtonController GlobalBackgroundButton;

        public UILabel Title;
        public UISprite Icon;

        public CommonDescriptionControls DescriptionControls;
        public CommonUpgradeControls UpgradeControls;
    }

    /// <summary>
    /// Widgets of the upgrade panel, which ShowUpgrade shows only when canUpgrade is true.
    /// </summary>
    [System.Serializable]
    public sealed class CommonUpgradeControls
    {
        public UIWidget UpgradeControlsContainer;

        public UILabel Title;
        public UILabel TimeInfo;
        public UILabel CostInfo ;
        public UILabel ExperienceGainedInfo;
        public UIButtonController UpgardeButton;

        public UISprite ResourceIcon;
    }

    /// <summary>
    /// Description block; the note title is shown only when an upgrade is blocked by the town hall
    /// level.
    /// </summary>
    [System.Serializable]
    public class CommonDescriptionControls
    {
        public UIWidget DescriptionControlsContainer;
        public UILabel DescriptionNoteTitle;
        public UILabel Description;
    }

    /// <summary>
    /// Atlas sprite names for the resource icons, passed to AtlasHolder.ShowIcon; the inspector can
    /// override the defaults.
    /// </summary>
    [System.Serializable]
    public class UIResourceIconsConfig
    {
        public string GoldPath = "Traps.goldCoinIcon";
        public string ElixirPath = "Traps.elixirDropIcon";
    }
}
