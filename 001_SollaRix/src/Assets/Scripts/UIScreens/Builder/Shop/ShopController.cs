/*
 * Runs the builder shop window in a Unity scene. Opening a section first initializes all four
 * ShopSection components once, then shows uiObject and switches the tab to that section. The
 * controller keeps its own count of free builders, copied from BuildersManager on builder updates,
 * map loads and when edit mode ends. AcquireBuilder lowers that count, and reverted, removed or
 * freed placements raise it again. Item controllers read the two price colors from here. They also
 * call UpdateCurrentResources and AcquireBuilder, and they listen to onRequireUpdate, which fires
 * whenever BuildingsManager data changes while the window is enabled.
 */
using System;
using System.Linq;
using Assets.Scripts.UIControllers.CustomToggleControllers;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.Controllers.Edit.Tracing;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Client.UIScreens.Builder;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Shop
{
    public sealed class ShopController : MonoBehaviour
    {
        /// <summary>
        /// Used by item controllers to color a price the player can currently pay.
        /// </summary>
        public Color ItemAvailableColor = Color.white;

        /// <summary>
        /// Used by item controllers to color a price the player cannot currently pay.
        /// </summary>
        public Color ItemUnavailableColor = Color.red;

        /// <summary>
        /// Root of the shop window; every close path hides it with SetActive(false).
        /// </summary>
        public GameObject uiObject;
        public TileUIController TileUIController;
        public ShopSection CrystalSection;
        public ShopSection EconomySection;
        public ShopSection DefenceSection;
        public ShopSection ShieldSection;

        public TabActivator SectionActivator;

        /// <summary>
        /// Local builder budget for the current edit session. It can fall below
        /// BuildersManager.FreeBuildersCount while placements are pending, and it is overwritten
        /// with the manager's value on sync events.
        /// </summary>
        private int _currentFreeBuildersCount;

        /// <summary>
        /// Set only at the end of a full Initialize. The developer-mode early return leaves it
        /// false.
        /// </summary>
        private bool _initialized;

        #region Callbacks

        /// <summary>
        /// Raised when BuildingsManager reports new data, so listeners can refresh their displayed
        /// state.
        /// </summary>
        public event Action onRequireUpdate;
        public event Action OnUpdateCurrentResources;

        #endregion

        #region Controlls

        public void OpenTreasureSection(bool centerOnFirstItem = false)
        {
            OpenSection(CrystalSection, centerOnFirstItem);
        }

        public void OpenEconomySection(bool centerOnFirstItem = false)
        {
            OpenSection(EconomySection, centerOnFirstItem);
        }

        public void OpenDefenceSection(bool centerOnFirstItem = false)
        {
            OpenSection(DefenceSection, centerOnFirstItem);
        }

        public void OpenShieldsSection(bool centerOnFirstItem = false)
        {
            OpenSection(ShieldSection, centerOnFirstItem);
        }

        #endregion

        #region Public API

        /// <summary>
        /// Spends one builder from the local budget. For example, with a count of 1 the call
        /// returns true and leaves 0, and the next call returns false without changing anything.
        /// </summary>
        public bool AcquireBuilder()
        {
            if (_currentFreeBuildersCount > 0)
            {
                _currentFreeBuildersCount--;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the castle resource display first, then notifies subscribers so they read
        /// values that are already up to date.
        /// </summary>
        public void UpdateCurrentResources()
        {
            GameUI.PlayerCastle.ShowCurrentResources();

            OnUpdateCurrentResources.SafeInvoke();
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Initialize runs before the window is shown, so sections and their items are set up even
        /// when a section is opened before Awake.
        /// </summary>
        private void OpenSection(ShopSection section, bool centerOnFirstItem)
        {
            Initialize();
            uiObject.SetActive(true);
            SectionActivator.Activate(section.gameObject);
        }

        #endregion

        #region Handlers

        private void Awake()
        {
            Initialize();
        }

        /// <summary>
        /// Subscribes to building data updates only while the window is visible. OnDisable removes
        /// the same handler.
        /// </summary>
        private void OnEnable()
        {
            BuildingsManager.Instance.DataUpdated += InstanceOnLoadDataComplete;
            var editController = EditController.Instance;
            // Loops over a snapshot of the edit actions, because reverting an action while looping
            // would otherwise touch the live collection.
            foreach (var editAction in editController.EditActions.ToArray())
            {
                if (!(editAction is NewObject))
                {
                    continue;
                }

                // Only new placements that have issues or conflicts are undone. Each one that is
                // not instant construction gives its builder back to the local budget.
                if (editController.HaveIssues(editAction.TileComponent) ||
                    editController.HaveConflicts(editAction.TileComponent))
                {
                    //skip if instant
                    var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(editAction.TileComponent.CatalogId);
                    if (catalogItem == null)
                    {
                        Debug.LogError(String.Format("CatalogItem not found for building with catalog id {0}",
                            editAction.TileComponent.CatalogId));
                    }
                    else if (!catalogItem.IsInstantConstruction())
                    {
                        _currentFreeBuildersCount++;
                    }
                    editController.RevertAction(editAction);
                }
            }
            // A click on the window background closes the shop through the same path as the close
            // button.
            GameUI.Instance.EnableWindowBackground(() => OnCloseClick(null));
        }

        private void OnDisable()
        {
            BuildingsManager.Instance.DataUpdated -= InstanceOnLoadDataComplete;
            GameUI.Instance.DisableWindowBackground();
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Guarded by _initialized. In developer mode it returns before the builder and edit
        /// subscriptions and before setting the flag, so each later call repeats the section setup
        /// and the remove-button subscription.
        /// </summary>
        private void Initialize()
        {
            if (_initialized)
            {
                return;
            }
            ShopSection[] sections =
            {CrystalSection, EconomySection, DefenceSection, ShieldSection};

            foreach (var section in sections)
            {
                InitializeSection(section);
            }

            TileUIController.RemoveButtonController.Click += RemoveButtonControllerOnClick;
            if (CityBuilderController.Instance.DeveloperModeEnabled)
            {
                return;
            }
            // Seeds the builder budget right away, before the event subscriptions that keep it in
            // sync.
            OnPlayerMapLoadComplete();

            // The handler is hooked to the start of a map load and copies the manager's builder
            // count at that point.
            CityBuilderController.Instance.PlayerMapLoadBegin += OnPlayerMapLoadComplete;
            BuildersManager.Instance.BuildersUpdate += OnBuildersUpdate;
            EditController.Instance.Deactivated += EditOnDeactivated;
            EditController.Instance.FreeBuilder += OnFreeBuilder;
            _initialized = true;
        }

        /// <summary>
        /// A missing section is logged and skipped, so the other sections still initialize.
        /// </summary>
        private void InitializeSection(ShopSection section)
        {
            if (section == null)
            {
                Debug.LogError("Section is not specifed", this);
                return;
            }
            section.Initialize(this);
            section.onClose = OnSectionClose;
        }
        #endregion

        #region Handlers

        private void OnCloseClick(UIButtonController uiButtonController)
        {
            uiObject.SetActive(false);
        }

        private void OnSectionClose(ShopSection shopSection)
        {
            uiObject.SetActive(false);
        }

        /// <summary>
        /// Removing a placed object returns a builder, but the budget is capped at the manager's
        /// count. For example, with the manager at 2 and the local count at 1, the count becomes 2,
        /// and a second removal leaves it at 2.
        /// </summary>
        private void RemoveButtonControllerOnClick(UIButtonController uiButtonController)
        {
            UpdateCurrentResources();
            if (_currentFreeBuildersCount >= BuildersManager.Instance.FreeBuildersCount)
            {
                return;
            }
            _currentFreeBuildersCount++;
        }

        /// <summary>
        /// When edit mode ends, pending placements are either committed or dropped, so the local
        /// budget is reset to the manager's authoritative count.
        /// </summary>
        private void EditOnDeactivated(EditController editController, bool b)
        {
            _currentFreeBuildersCount = BuildersManager.Instance.FreeBuildersCount;
            GameUI.PlayerCastle.ShowPlayerData();
        }

        private void OnPlayerMapLoadComplete()
        {
            _currentFreeBuildersCount = BuildersManager.Instance.FreeBuildersCount;
        }

        private void OnBuildersUpdate()
        {
            _currentFreeBuildersCount = BuildersManager.Instance.FreeBuildersCount;
        }

        /// <summary>
        /// Raises the local budget without a cap, then refreshes the resource display.
        /// </summary>
        private void OnFreeBuilder()
        {
            _currentFreeBuildersCount++;
            UpdateCurrentResources();
        }

        private void InstanceOnLoadDataComplete()
        {
            onRequireUpdate.SafeInvoke();
        }

        #endregion

        public void NotifyBackgroungClick(Transform sender)
        {
            uiObject.SetActive(false);
        }
    }
}
