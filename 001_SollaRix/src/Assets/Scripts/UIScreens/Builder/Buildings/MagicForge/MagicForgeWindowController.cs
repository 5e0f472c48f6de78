/*
 * Runs the magic forge window. Awake builds one item per champion type in tavern order, pads the
 * grid with coming-soon tiles up to a fixed count, and listens for upgrade confirmations from the
 * champion info window. ShowStall refreshes every item against the champions the given forge
 * currently offers and remembers that forge. Clicking an item opens the info window, with the
 * upgrade option when the main button was used, and hides this window. Confirming an upgrade
 * starts a spend-mana scenario, and only its success starts the upgrade. _magicForge and
 * _selectedChampionId carry state between these steps, so ShowStall must run before an upgrade can
 * succeed.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.MagicForges;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using UnityEngine;
 
namespace Assets.Scripts.UIScreens.Builder.Buildings.MagicForge
{
    /// <summary>
    /// Controls MagicForgeWindow ui.
    /// </summary>
    public sealed class MagicForgeWindowController : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// Reference to <see cref="ChampionInfoWindowController"/> prefab.
        /// </summary>
        [SerializeField]
        private ChampionInfoWindowController _championInfoWindow;

        /// <summary>
        /// Reference to <see cref="UIButtonController"/> component.
        /// </summary>
        [SerializeField]
        private UIButtonController _closeButtonController;

        /// <summary>
        /// Reference to <see cref="UILabel"/> component.
        /// </summary>
        [SerializeField]
        private UILabel _title;

        /// <summary>
        /// Reference to <see cref="ChampionTrainingProgressManager"/> component.
        /// </summary>
        [SerializeField]
        private ChampionTrainingProgressManager _progressManager;

        /// <summary>
        /// Reference to <see cref="UISpendResourceScenario"/> prefab.
        /// </summary>
        [SerializeField]
        private UISpendResourceScenario _spendResourceScenario;

        /// <summary>
        /// Reference to GameObject which serves as a template for spawning <see cref="MagicForgeItemController"/> prefabs.
        /// </summary>
        [SerializeField]
        private GameObject _itemTemplate;

        /// <summary>
        /// Reference to <see cref="UIGrid"/> where spawned MagicForgeItemController prefabs will be added.
        /// </summary>
        [SerializeField]
        private UIGrid _grid;

        /// <summary>
        /// Reference to GameObject which serves as a template for spawning 'ComingSoon' items.
        /// </summary>
        [SerializeField]
        private GameObject _comingSoonTemplate;

        /// <summary>
        /// Amount of items to show in store window.
        /// </summary>
        [SerializeField]
        private int _itemsAmount;

        /// <summary>
        /// <see cref="ResourceTypes"/> Mana only.
        /// </summary>
        [SerializeField]
        private ResourceTypes _resourceType = ResourceTypes.Mana;

        /// <summary>
        /// Forge passed to the latest ShowStall. The success handler starts the upgrade and the
        /// progress display on it.
        /// </summary>
        private MagicForgeAvatar _magicForge;
        /// <summary>
        /// Holds only items that passed Initialize, in tavern order. Coming-soon tiles are not
        /// tracked here.
        /// </summary>
        private List<MagicForgeItemController> _itemControllers;
        /// <summary>
        /// Champion id chosen in the info window. -1 means none has been chosen, and the success
        /// handler rejects that value.
        /// </summary>
        private int _selectedChampionId = -1;
        #endregion

        #region Members
        /// <summary>
        /// Show <see cref="MagicForgeWindowController"/> window.
        /// </summary>
        /// <param name="magicForge">Magic forge.</param>
        public void ShowStall(SollaRix.Client.Mechanics.Buildings.MagicForges.MagicForgeAvatar magicForge)
        {
            // Activating first makes Awake run on a first show, so _itemControllers is filled
            // before the loop below reads it.
            this.gameObject.SetActive(true);

            // Maps each champion the forge offers to its catalog entry and drops any without one,
            // so the lookups below only see real entries.
            var currentChampionsInfo = magicForge.GetAvailableChampions().Select(t => t.GetChampionCatalogEntryContainer()).Where(entry => entry != null).ToList();

            foreach (var magicForgeItemController in this._itemControllers)
            {
                // Items are matched by type name. A type the forge does not offer right now is
                // shown locked, with its unlock level when one exists.
                var entry = currentChampionsInfo.FirstOrDefault(t => t.Type == magicForgeItemController.ChampionType);
                if (entry == null)
                {
                    magicForgeItemController.ShowUnavailable(magicForge);
                    continue;
                }

                magicForgeItemController.UpdateData(entry);
            }

            // Stored after the refresh. It is read later when a paid upgrade succeeds.
            this._magicForge = magicForge;
        }
        #endregion

        #region Unity
        private void Awake()
        {
            if (this._closeButtonController == null)
            {
                Debug.LogError("CloseButtonController reference mising", this);
            }
            else
            {
                this._closeButtonController.Click += this.CloseButtonControllerOnClick;
            }

            if (this._title == null)
            {
                Debug.LogError("Title reference mising", this);
            }

            // The tavern's champion order sets the item order. The list is sized to the full type
            // count, although refused types add no item.
            var actualChampionTypes = TavernsManager.Instance.GetOrderedChampionTypes();
            this._itemControllers = new List<MagicForgeItemController>(actualChampionTypes.Count);
            foreach (var championType in actualChampionTypes)
            {
                this.CreateItemControllerView(championType);
            }

            // Pads the grid with coming-soon tiles. For example, _itemsAmount 12 with 9 created
            // items adds 3 tiles. If the items already reach the amount, the loop adds none.
            for (int i = this._itemsAmount - this._itemControllers.Count; i > 0; i--)
            {
                var item = Instantiate(this._comingSoonTemplate) as GameObject;
                if (item == null)
                {
                    Debug.LogError("Unable to instantiate MagicForge ComingSoon item");
                    continue;
                }

                // Passing false keeps the clone's local layout relative to the grid instead of its
                // world position.
                item.transform.SetParent(this._grid.transform, false);
                item.SetActive(true);
            }

            // Repositions once, after items and padding are all children, so the grid lays them
            // out together.
            this._grid.Reposition();

            // Listens for upgrade confirmations for the window's whole lifetime. OnDestroy removes
            // the handler.
            this._championInfoWindow.UpgradeChampion += this.UpgradeButtonControllerOnClick;
        }

        private void OnDisable()
        {
            // Hiding the window drops any pending scenario handlers, so a result arriving after
            // the window closes no longer reaches this window.
            this.UnsuscribeScenario(this._spendResourceScenario);
        }

        private void OnDestroy()
        {
            // Unsubscribes and removes items from the front until the list is empty.
            while (this._itemControllers.Count > 0)
            {
                this._itemControllers[0].ShowInfo -= this.itemOnShowInfo;
                this._itemControllers[0].Activate -= this.itemOnActivate;
                Destroy(this._itemControllers[0]);
                this._itemControllers.RemoveAt(0);
            }

            this._championInfoWindow.UpgradeChampion -= this.UpgradeButtonControllerOnClick;
        }
        #endregion

        #region Members
        private void CreateItemControllerView(string championType)
        {
            // Clones the item template. A failed clone, or a clone without the item controller, is
            // logged and no item is registered.
            var magicForgeItem = Instantiate(this._itemTemplate) as GameObject;
            if (magicForgeItem == null)
            {
                Debug.LogError("Unable to instantiate MagicForgeItem");
                return;
            }

            // Parented to the grid before Initialize, so an accepted item is already in place when
            // it activates itself.
            magicForgeItem.transform.SetParent(this._grid.transform, false);

            var magicForgeItemController = magicForgeItem.GetComponent<MagicForgeItemController>();
            if (magicForgeItemController == null)
            {
                Debug.LogError("Unable to find ItemController");
                return;
            }

            // Types that Initialize refuses have their clone destroyed, so they never enter the
            // list or receive handlers.
            if (!magicForgeItemController.Initialize(championType))
            {
                Destroy(magicForgeItem);
                return;
            }

            magicForgeItemController.ShowInfo += this.itemOnShowInfo;
            magicForgeItemController.Activate += this.itemOnActivate;
            this._itemControllers.Add(magicForgeItemController);
        }

        /// <summary>
        /// Null-checked unsubscribe shared by OnDisable and both scenario outcomes. In C#, removing
        /// a handler that was never added has no effect.
        /// </summary>
        private void UnsuscribeScenario(UISpendResourceScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Failed -= OnSpendResourceScenarioFailed;
                scenario.Succeed -= OnSpendResourceScenarioSucceed;
            }
        }

        private void CloseButtonControllerOnClick(UIButtonController uiButtonController)
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The info button opens the info window without the upgrade option.
        /// </summary>
        private void itemOnShowInfo(MagicForgeItemController magicForgeItemController)
        {
            this.ShowInfoWindow(magicForgeItemController, false);
        }

        /// <summary>
        /// The main button opens the info window with the upgrade option.
        /// </summary>
        private void itemOnActivate(MagicForgeItemController magicForgeItemController)
        {
            this.ShowInfoWindow(magicForgeItemController, true);
        }

        private void ShowInfoWindow(MagicForgeItemController magicForgeItemController, bool showUpgrade = false)
        {
            if (this._championInfoWindow != null)
            {
                // Reloads the entry by id from reference data instead of using the item's stored
                // entry.
                var championEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(magicForgeItemController.ChampionId);
                if (championEntry == null)
                {
                    Debug.LogError("No champion found");
                    return;
                }

                // The info window shows a previous-level and current-level pair, so an entry
                // without a previous level is only logged and not shown.
                var prevLvlChampion = championEntry.GetPreviousLevel();
                if (prevLvlChampion != null)
                {
                    this._championInfoWindow.ShowUpgrade(prevLvlChampion, championEntry, showUpgrade);
                    // This window hides while the info window is open.
                    this.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("NO prev champion");
                }
            }
        }

        /// <summary>
        /// Called by the info window with the champion to upgrade. Its id is remembered for the
        /// success handler.
        /// </summary>
        private void UpgradeButtonControllerOnClick(ChampionsCatalogEntryContainer champion)
        {
            this._selectedChampionId = champion.Id;
            if (this._spendResourceScenario != null)
            {
                // The scenario takes an int amount, so the upgrade price is converted here.
                var amount = System.Convert.ToInt32(champion.UpgradePrice);
                // Handlers are added for this attempt. UnsuscribeScenario removes them when either
                // outcome fires or when the window is disabled.
                this._spendResourceScenario.Succeed += this.OnSpendResourceScenarioSucceed;
                this._spendResourceScenario.Failed += this.OnSpendResourceScenarioFailed;
                this._spendResourceScenario.StartScenario(this._resourceType, amount);
            }
            else
            {
                Debug.LogError("SpendResourceScenario reference missing");
            }
        }

        /// <summary>
        /// A failed spend only closes the window, and no upgrade is started.
        /// </summary>
        private void OnSpendResourceScenarioFailed(UISpendResourceScenario scenario, bool crystalsUsed, bool intendedFail)
        {
            this.UnsuscribeScenario(scenario);
            this.gameObject.SetActive(false);
        }

        private void OnSpendResourceScenarioSucceed(UISpendResourceScenario scenario, bool crystalsUsed)
        {
            this.UnsuscribeScenario(scenario);
            // Rejects a success that arrives with no chosen champion.
            if (this._selectedChampionId < 0)
            {
                Debug.LogError("Wrong championId!");
                return;
            }

            // Progress display starts on the stored forge, then the upgrade request follows, with
            // the scenario's crystalsUsed forwarded unchanged.
            this._progressManager.ShowProgress(this._magicForge);
            this._magicForge.StartChampionUpgrade(this._selectedChampionId, crystalsUsed, false);
            this.gameObject.SetActive(false);
        }
        #endregion
    }
}
