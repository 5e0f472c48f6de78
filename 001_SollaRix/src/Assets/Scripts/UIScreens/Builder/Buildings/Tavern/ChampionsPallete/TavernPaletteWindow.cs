/*
 * Builds one palette cell per ordered champion type in Awake by cloning a template into a grid,
 * keeping only the cells that initialize. Each Show call checks every cell against the champions
 * the given tavern offers, refreshing a cell when its type is offered and locking it otherwise. A
 * portrait click stores the champion id and starts a gem spend scenario. On success the tavern
 * stored by Show starts preparing that champion, so Show must run before a purchase completes. An
 * info click opens the champion info window, and the palette hides itself after each of these
 * actions.
 */
using System.Collections.Generic;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionInfo;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using UnityEngine;
using SollaRix.Client.Network.Extensions;
using System.Linq;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete
{
    public sealed class TavernPaletteWindow : MonoBehaviour
    {
        [SerializeField]
        private UIButtonController _closeButtonController;

        [SerializeField]
        private UILabel _title;

        [SerializeField]
        private GameObject _paletteItemTemplate;

        [SerializeField]
        private ChampionInfoWindowController _championInfoWindowController;

        [SerializeField]
        private UISpendResourceScenario _spendResourceScenario;

        [SerializeField]
        private UIGrid _grid;

        [SerializeField]
        private GameObject _comingSoon;
        
        /// <summary>
        /// Holds only cells whose Initialize succeeded, in the order of the ordered champion types.
        /// </summary>
        private List<TavernPaletteItemController> _itemControllers;

        /// <summary>
        /// -1 means nothing is selected; it is set on activation and checked when the spend
        /// succeeds.
        /// </summary>
        private int _selectedChampionId = -1;

        private TavernAvatar _tavern;

        public void Show(TavernAvatar tavern)
        {
            gameObject.SetActive(true);

            // Converts the tavern's available champions to catalog entries and drops any that
            // resolve to null.
            var availableChampions = tavern.GetAvailableChampions().Select(t => t.GetChampionCatalogEntryContainer()).
                                            Where(entry => entry != null).ToList();

            foreach (var paletteItem in _itemControllers)
            {
                // Matching is by Type: an offered type refreshes the cell with the new entry, and
                // any other type locks it with a reason.
                var championCatalogEntryContainer = availableChampions.FirstOrDefault(t => t.Type == paletteItem.CatalogEntry.Type);

                if (championCatalogEntryContainer == null)
                {
                    paletteItem.SetUnavailable(tavern);
                }
                else
                {
                    paletteItem.UpdateData(championCatalogEntryContainer);
                }
            }

            // SetUnavailable gets the tavern as an argument, so storing it after the loop is
            // enough for the later success handler.
            _tavern = tavern;
        }

        /// <summary>
        /// Logs and stops at the first missing checked reference, which leaves no cells built and
        /// no close handler registered.
        /// </summary>
        private void Awake()
        {
            if (_spendResourceScenario == null)
            {
                Debug.LogError("spendResourceScenario reference is missing", this);
                return;
            }

            if (_title == null)
            {
                Debug.LogError("Title reference is missing", this);
                return;
            }

            if (_paletteItemTemplate == null)
            {
                Debug.LogError("ItemTemplate reference is missing", this);
                return;
            }

            if (_closeButtonController == null)
            {
                Debug.LogError("CloseButtonController reference is missing", this);
                return;
            }

            _closeButtonController.Click += CloseButtonControllerOnClick;

            List<string> champions = TavernsManager.Instance.GetOrderedChampionTypes();
            // The capacity is the full type count, although cells that fail to initialize are not
            // added.
            _itemControllers = new List<TavernPaletteItemController>(champions.Count);

            for (int i = 0; i < champions.Count; i++)
            {
                CreateItemControllerView(champions[i]);
            }

            // Moves the "coming soon" object after all the newly added champion cells among the
            // grid's children before layout.
            _comingSoon.transform.SetAsLastSibling();

            // Lays out the grid once, after every cell has been parented.
            _grid.Reposition();
        }

        /// <summary>
        /// Also detaches from the spend scenario in case an activation is still waiting for its
        /// result.
        /// </summary>
        private void OnDestroy()
        {
            foreach (var itemController in _itemControllers)
            {
                itemController.ShowInfo -= OnShowInfoClick;
                itemController.Activate -= OnActivateItem;
            }


            _closeButtonController.Click -= CloseButtonControllerOnClick;

            UnsubscribeFromScenario(_spendResourceScenario);
        }

        /// <summary>
        /// The template's name is swapped for the champion type only during Instantiate and then
        /// restored, so the template keeps its own name. The clone is then named explicitly.
        /// </summary>
        private void CreateItemControllerView(string championType)
        {
            string templateName = _paletteItemTemplate.name;
            _paletteItemTemplate.name = championType;
            GameObject itemView = Instantiate(_paletteItemTemplate);
            _paletteItemTemplate.name = templateName;

            if (itemView == null)
            {
                Debug.LogError("Unable to instantiate TavernPalleteItem");
                return;
            }

            itemView.name = championType;
            // Passing false keeps the template's local position, rotation and scale under the
            // grid.
            itemView.transform.SetParent(_grid.transform, false);

            TavernPaletteItemController itemController = itemView.GetComponent<TavernPaletteItemController>();

            if (itemController == null)
            {
                Debug.LogError("Unable to find ItemController");
                return;
            }

            bool successfulInitialization = itemController.Initialize(championType);

            // A rejected cell is destroyed and never added to the list, so Show never visits it.
            if (!successfulInitialization)
            {
                Destroy(itemView);
                return;
            }

            itemController.ShowInfo += OnShowInfoClick;
            itemController.Activate += OnActivateItem;

            _itemControllers.Add(itemController);
        }

        private void UnsubscribeFromScenario(UISpendResourceScenario scenario)
        {
            if (scenario != null)
            {
                scenario.Failed -= OnSpendResourceScenarioFailed;
                scenario.Succeed -= OnSpendResourceScenarioSucceed;
            }
        }

        private void CloseButtonControllerOnClick(UIButtonController uiButtonController)
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The palette hides itself right away, whether or not the scenario could start.
        /// </summary>
        private void OnActivateItem(TavernPaletteItemController tavernPaletteItemController)
        {
            if (tavernPaletteItemController.CatalogEntry == null)
            {
                Debug.Log("No catalog entries were found!", this);
                return;
            }

            _selectedChampionId = tavernPaletteItemController.CatalogEntry.Id;
            // The catalog price is rounded to whole gems, for example 12.4 becomes 12.
            int preparationPrice = Mathf.RoundToInt(tavernPaletteItemController.CatalogEntry.PreparationPrice);

            if (_spendResourceScenario != null)
            {
                // Handlers are added on every activation and removed by whichever result handler
                // runs, so each pair is removed once its result arrives.
                _spendResourceScenario.Succeed += OnSpendResourceScenarioSucceed;
                _spendResourceScenario.Failed += OnSpendResourceScenarioFailed;
                _spendResourceScenario.StartScenario(ResourceTypes.Gems, preparationPrice);
            }
            else
            {
                Debug.LogError("spendResourceScenario reference missing", this);
            }

            gameObject.SetActive(false);
        }

        /// <summary>
        /// On failure the selection is left as it is; the next activation overwrites it.
        /// </summary>
        private void OnSpendResourceScenarioFailed(UISpendResourceScenario scenario, bool crystalsUsed,
                                                   bool intendedFail)
        {
            UnsubscribeFromScenario(scenario);

            gameObject.SetActive(false);
        }

        private void OnSpendResourceScenarioSucceed(UISpendResourceScenario scenario, bool crystalsUsed)
        {
            UnsubscribeFromScenario(scenario);

            // Catches a success that arrives while no champion is selected, before the tavern is
            // used.
            if (_selectedChampionId < 0)
            {
                Debug.LogError("Wrong ChampionId!", this);
                return;
            }

            // Passes through whether crystals were used in the spend.
            _tavern.StartChampionPreparation(_selectedChampionId, crystalsUsed, false);

            gameObject.SetActive(false);
        }

        private void OnShowInfoClick(TavernPaletteItemController tavernPaletteItemController,
                                    ChampionsCatalogEntryContainer catalogEntry)
        {
            // Opens the info window for the clicked entry and hides the palette in its place.
            _championInfoWindowController.ShowInfo(catalogEntry, false);
            gameObject.SetActive(false);
        }
    }
}
