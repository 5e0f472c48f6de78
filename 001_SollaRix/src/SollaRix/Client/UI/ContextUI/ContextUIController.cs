/*
 * Routes the currently selected city tile to one context handler and shows that handler's panels.
 * While enabled, it listens to selection, edit-mode, building-data, boost and champion updates,
 * and these re-run ShowContextUI for the selected tile. ShowContextUI first cancels the active
 * handler through DisableUI, then gives the tile to the first handler in the list whose CanHandle
 * accepts it. The nested serializable classes group the panel and message-box references that
 * handlers reach through their Controller field. A newly selected tile also plays a short vertical
 * bounce.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIScreens.Builder.Buildings.MagicForge;
using Assets.Scripts.UIScreens.Builder.Buildings.Mines;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete;
using Assets.Scripts.UIScreens.Builder.ContextUI.Handlers;
using Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers.Mines;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.UI.ContextUI.Handlers;
using SollaRix.Client.UI.ContextUI.SubControllers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Client;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using UnityEngine;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Gems;
using ObjectsDragController = SollaRix.Client.CityBuilder.Controllers.ObjectsDragController;
using Scenarios = Assets.Scripts.UIControllers.Scenarios;

namespace SollaRix.Client.UI.ContextUI
{
    public sealed class ContextUIController : MonoBehaviour
    {
        [System.Serializable]
        public sealed class TavernControls
        {
            public BoostableContextUIController NormalContextUI;
            public BoostableContextUIController BoostedContextUI;
            public TavernTrainUIController TrainNormalContextUI;
            public TavernTrainUIController TrainBoostContextUI;
            public ChampionInfoWindowController ChampionInfoWindow;
            public TavernPaletteWindow TavernPaletteWindow;
            public UIMaskedMessageBoxController CrystalsMessageBox;
            public UIMaskedMessageBoxController BoostMessageBox;
            public Scenarios.UIMessageBoxSettings BoostMessageBoxSettings;
            public UIMessageBoxController DiscardBoostMessageBox;
            public Scenarios.UIMessageBoxSettings DiscardBoostMessageBoxSettings;
            public UIMaskedMessageBoxController InstantTrainMessageBox;
            public Scenarios.UIMessageBoxSettings InstantTrainMessageBoxSettings;
            public UIMessageBoxController DiscardCharacterPreparationMessageBox;
            public Scenarios.UIMessageBoxSettings DiscardCharacterPreparationMessageBoxSettings;

            public Scenarios.UIPayWithCrystalsScenario UIInstantChampionTrainScenario;
            public Scenarios.UIPayWithCrystalsScenario UIBoostScenario;
        }

        [System.Serializable]
        public sealed class MagicForgeControls
        {
            public FunctionalContextUIController StallContextUI;
            public ProgressContextUIController ProgressContextUI;
            public MagicForgeWindowController MainWindow;
            public UIMaskedMessageBoxController MissingCrystalsMessageBox;
            public UIMaskedMessageBoxController ConfirmCrystalsMessageBox;
            public Scenarios.UIMessageBoxSettings ConfirmCrystalsMessageBoxSettings;
            public UIMessageBoxController CancelCharacterUpgradeMessageBox;
            public Scenarios.UIMessageBoxSettings CancelCharacterUpgradeMessageBoxSettings;
        }

        [System.Serializable]
        public sealed class MineControls
        {
            public MineContextUIController BasicContextUI;
            public MineBoostableContextUIController NormalContextUI;
            public MineBoostableContextUIController BoostedContextUI;

            public UIMaskedMessageBoxController BoostMessageBox;
            public Scenarios.UIMessageBoxSettings BoostMessageBoxSettings;
            public UIMaskedMessageBoxController CrystalsMessageBox;
            public UIMessageBoxController DiscardBoostMessageBox;
            public Scenarios.UIMessageBoxSettings DiscardBoostMessageBoxSettings;
        }

        [System.Serializable]
        public sealed class BuildersHutControls
        {
            public UIWidget Container;
            public UIButtonController InfoButton;
        }

        [System.Serializable]
        public sealed class InstantControls
        {
            public InstantContextUIComponent ContextUI;
            public UIMessageBoxController CancelUpgradeMessageBox;
            public Scenarios.UIMessageBoxSettings CancelUpgradeMessageBoxSettings;
            public Scenarios.UIPayWithCrystalsScenario UIInstantUpgradeFinish;
        }

        [System.Serializable]
        public sealed class EditModeControls
        {
            public UIWidget Container;
            public UIButtonController RotateButtonController;
            public UIButtonController SwapButtonController;
        }

        /// <summary>
        /// Assigned in the Inspector; the magic forge handler calls HideProgress on it after an
        /// instant finish.
        /// </summary>
        public ChampionTrainingProgressManager ChampionTrainingProgressManager;
        public CommonContextUIController Basic;
        public InstantControls Instant;
        public TavernControls Tavern;
        public MagicForgeControls MagicForge;
        public MineControls Mines;
        public BuildersHutControls BuildersHut;
        public EditModeControls EditMode;
        public MinesSceneUIManager MinesSceneUiManager;
        /// <summary>
        /// Hidden from the Inspector because Start fills it from GameUI.ShopController.
        /// </summary>
        [HideInInspector] public ShopController Shop;

        /// <summary>
        /// Built in Start only on the Raid and player castle screens. On any other screen it stays
        /// null, the search loop runs zero times, and no context UI appears.
        /// </summary>
        private ContextUILogic[] _logics;
        /// <summary>
        /// The handler whose UI is currently shown, or null when nothing is shown. DisableUI clears
        /// it, which lets ShowContextUI tell a failed search from a successful one.
        /// </summary>
        private ContextUILogic _logic;

        public void HideContextUI()
        {
            DisableUI();
        }

        /// <summary>
        /// Goes through OnSelectedContainerChanged, so a selected tile also bounces. RefreshLogic
        /// re-shows the UI without bouncing.
        /// </summary>
        public void ShowContextUI()
        {
            var obj = ObjectsDragController.Instance;
            OnSelectedContainerChanged(obj, obj.SelectedComponent);
        }

        public void RefreshLogic()
        {
            ShowContextUI(ObjectsDragController.Instance.SelectedComponent);
        }

        void Start()
        {
            Shop = GameUI.ShopController;
            var screen = GameLogic.Instance.GameScreen;
            // On other screens the handler list is never built, so the controller stays enabled
            // but shows nothing.
            if (screen != SollaRix.Services.Screen.Raid && screen != SollaRix.Services.Screen.PlayerСastle)
                return;
            if (Tavern == null)
            {
                Debug.LogError("Tavern reference missing", gameObject);
                return;
            }
            // The order matters because the first match wins. For example, if a tile satisfies
            // both EditModeUILogic and MagicForgeUILogic, the edit-mode handler is used.
            _logics = new ContextUILogic[]
            {
                new EditModeUILogic {Controller = this},
                new UpgradingUILogic{ Controller = this},
                new TavernTrainUILogic {Controller = this},
                new TavernFreeUILogic {Controller = this},
                new MagicForgeUILogic {Controller = this},
                new MineUILogic {Controller = this},
                new BuildersHutUILogic {Controller = this},
                new SimpleUILogic {Controller = this}
            };
        }

        void OnEnable()
        {
            // Unity calls OnEnable before Start, so on the first enable _logics is still null and
            // the call at the end of this method shows nothing. Later re-enables find the list
            // built.
            DisableUI();
            ObjectsDragController.Instance.SelectedContainerChanged += OnSelectedContainerChanged;
            EditController.Instance.Activated += EditOnActivated;
            EditController.Instance.Deactivated += EditOnDeactivated;
            BuildingsManager.Instance.DataUpdated += OnBuildingsDataChanged;
            Network.Scenarios.BoostProcessScenario.Instance.BoostDataReceived += OnBuildingsDataChanged;
            Network.Scenarios.PlayerIdentityScenario.Instance.PlayerChampionsUpdate += OnPlayerChampionsUpdate;

            OnSelectedContainerChanged(ObjectsDragController.Instance, ObjectsDragController.Instance.SelectedComponent);
        }

        void OnDisable()
        {
            ObjectsDragController.Instance.SelectedContainerChanged -= OnSelectedContainerChanged;
            EditController.Instance.Activated -= EditOnActivated;
            EditController.Instance.Deactivated -= EditOnDeactivated;
            BuildingsManager.Instance.DataUpdated -= OnBuildingsDataChanged;
            Network.Scenarios.BoostProcessScenario.Instance.BoostDataReceived -= OnBuildingsDataChanged;
            Network.Scenarios.PlayerIdentityScenario.Instance.PlayerChampionsUpdate -= OnPlayerChampionsUpdate;
        }

        private void EditOnDeactivated(EditController editController, bool revertChanges)
        {
            var component = ObjectsDragController.Instance.SelectedComponent;
            if (component != null)
            {
                ShowContextUI(component);
            }
        }

        private void EditOnActivated(EditController editController, MapContainer mapContainer)
        {
            var component = ObjectsDragController.Instance.SelectedComponent;
            if (component != null)
            {
                ShowContextUI(component);
            }
        }

        /// <summary>
        /// Champion updates only change tavern and forge menus, so other selected tiles are left as
        /// they are.
        /// </summary>
        private void OnPlayerChampionsUpdate(System.Collections.Generic.List<SollaRix.Services.Containers.Champions.PlayerChampionContainer> playerChampionContainers)
        {
            var component = ObjectsDragController.Instance.SelectedComponent;
            if (component != null)
            {
                TbCatalogItemContainer container = Network.Scenarios.ReferenceDataScenario.Instance.GetCatalogItem(component.CatalogId);
                if (container != null)
                {
                    if (container.TowerBuildingType == TbTypes.Tavern || container.TowerBuildingType == TbTypes.Forge)
                    {
                        ShowContextUI(component);
                    }
                }
            }
        }

        private void OnBuildingsDataChanged()
        {
            var component = ObjectsDragController.Instance.SelectedComponent;
            if (component != null)
            {
                ShowContextUI(component);
            }
        }

        private void OnSelectedContainerChanged(ObjectsDragController objectsDragController, TileComponent tileComponent)
        {
            ShowContextUI(tileComponent);
            if (tileComponent != null)
            {
                Bounce(tileComponent);
            }
        }

        /// <summary>
        /// Every path starts by cancelling the current handler. A null tile, or a new tile while
        /// edit mode is active, therefore just hides the UI.
        /// </summary>
        private void ShowContextUI(TileComponent tileComponent)
        {
            DisableUI();
            if (tileComponent == null || tileComponent.gameObject == null)
                return;
            var editController = EditController.Instance;
            if (editController.IsNew(tileComponent) && editController.Active)
                return;

            // The Length guard lets a null list count as empty, and null entries are skipped.
            for (int i = 0, maxCount = _logics != null ? _logics.Length : 0; i < maxCount; i++)
            {
                var logic = _logics[i];
                if (logic == null || !logic.CanHandle(tileComponent))
                    continue;
                _logic = logic;
                break;
            }
            if (_logic == null)
                return;
            // TileComponent is set before Handle because handlers read it while binding their
            // panels.
            _logic.TileComponent = tileComponent;
            _logic.Handle();
        }

        /// <summary>
        /// Cancel runs before TileComponent is cleared because handler Cancel code may still read
        /// the tile.
        /// </summary>
        private void DisableUI()
        {
            if (_logic == null)
                return;
            _logic.Cancel();
            _logic.TileComponent = null;
            _logic = null;
        }

        private void Bounce(TileComponent tileComponent)
        {
            StartCoroutine(BounceCoroutine(SingletonResourcesAsset<GameConst>.Instance.CityBuildingBounceTime,
                                           SingletonResourcesAsset<GameConst>.Instance.CityBuildingBounceCurve,
                                           tileComponent.transform));
        }

        /// <summary>
        /// The first yield delays the first change by one frame. The curve gives the absolute world
        /// y, not an offset, sampled at elapsed time divided by bounceTime; for example, with 0.5 s
        /// total and 0.25 s elapsed, it is evaluated at 0.5. A bounceTime of zero or less skips the
        /// loop entirely.
        /// </summary>
        private static System.Collections.IEnumerator BounceCoroutine(float bounceTime, AnimationCurve bounceCurve, Transform transform)
        {
            float time = 0;
            while (time < bounceTime)
            {
                yield return null;
                time += Time.deltaTime;
                // The transform can be destroyed mid-bounce, so each frame checks it before
                // writing the position.
                if (transform != null && bounceCurve != null)
                {
                    var pos = transform.position;
                    pos.y = bounceCurve.Evaluate(time / bounceTime);
                    transform.position = pos;
                }
            }
        }

        #region Cheats

        /// <summary>
        /// Inspector context-menu action that re-runs handler selection for the current tile,
        /// without a bounce.
        /// </summary>
        [ContextMenu("Blink UI")]
        // ReSharper disable UnusedMember.Local
        private void Blink()
        // ReSharper restore UnusedMember.Local
        {
            ShowContextUI(ObjectsDragController.Instance.SelectedComponent);
        }

        #endregion
    }
}
