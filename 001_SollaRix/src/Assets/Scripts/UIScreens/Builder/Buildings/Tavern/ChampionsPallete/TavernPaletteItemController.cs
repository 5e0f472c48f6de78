/*
 * Shows one champion cell in a tavern's palette. Initialize looks up the catalog entry for a
 * champion type and fills the cell through UpdateData, and SetUnavailable switches the cell to a
 * locked state with a reason text. The cached catalog entry is shared by these methods:
 * SetUnavailable reads its Type and Id, so it needs Initialize or UpdateData to have run first.
 * Clicks on the portrait and info buttons are passed on as the Activate and ShowInfo events, and
 * Awake wires them up only when every checked reference is assigned.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Network.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Tavern.ChampionsPallete
{
    public sealed class TavernPaletteItemController : MonoBehaviour
    {
        [SerializeField]
        private UIButtonController _portraitButtonController;

        [SerializeField]
        private UIButtonController _infoButtonController;

        [SerializeField]
        private UISprite _portrait;

        [SerializeField]
        private GameObject _preparationContainer;

        [SerializeField]
        private UILabel _preparationTimeLabel;

        [SerializeField]
        private UILabel _preparationPriceLabel;

        [SerializeField]
        private GameObject _unavailableContainer;

        [SerializeField]
        private UILabel _unavailableTextLabel;

        /// <summary>
        /// Inspector texts for the three unavailable reasons; _upgradeYourTavern is a format string
        /// that receives the required tavern level as {0}.
        /// </summary>
        [SerializeField]
        private string _alreadyTrained;

        [SerializeField]
        private string _upgradeYourTavern;

        [SerializeField]
        private string _unavailable;

        /// <summary>
        /// The owning window subscribes to both events; ShowInfo also carries the cached catalog
        /// entry.
        /// </summary>
        public event Action<TavernPaletteItemController, ChampionsCatalogEntryContainer> ShowInfo;              // Button
        
        public event Action<TavernPaletteItemController> Activate;       // Button

        private ChampionsCatalogEntryContainer _championsCatalogEntryContainer;

        public ChampionsCatalogEntryContainer CatalogEntry
        {
            get { return _championsCatalogEntryContainer; }
        }

        /// <summary>
        /// Returns false when the type has no catalog entry (logged) or the entry has no tavern
        /// portrait (not logged), and the caller then discards the cell; on success the cell is
        /// filled and shown.
        /// </summary>
        public bool Initialize(string championType)
        {
            var catalogEntry = ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championType);

            if (catalogEntry == null)
            {
                Debug.LogError("Unable to initialize TavernPaletteItemController for champion type:" + championType);
                return false;
            }

            if(catalogEntry.TavernPortrait == null)
            {
                return false;
            }

            UpdateData(catalogEntry);
            gameObject.SetActive(true);

            return true;
        }

        /// <summary>
        /// Picks the reason text; an already trained champion takes precedence over the tavern
        /// level check.
        /// </summary>
        public void SetUnavailable(TavernAvatar tavern)
        {
            if (TavernsManager.Instance.GetAlreadyTrainedChampionTypes().Any(type => type == _championsCatalogEntryContainer.Type))
            {
                _unavailableTextLabel.text = _alreadyTrained;
            }
            else
            {
				// Rows that tie this champion's Id to the tavern building type, each giving a
				// tavern level at which it appears.
				var tavernLevels = ReferenceDataScenario.Instance.CharItems.Where(t => t.CharId == _championsCatalogEntryContainer.Id &&
                                                                                       t.TbType == TbTypes.Tavern).ToList();

                // Rows with levels 3 and 5 give 3; with no rows the result is -1, so the
                // comparison below is false for any non-negative tavern level and the generic
                // unavailable text is used.
                int minimalLevel = tavernLevels.Count > 0 ? tavernLevels.Min(t => t.TbLevel) : -1;
                // A tavern whose catalog level is 2 against a minimum of 3 gets the upgrade text
                // formatted with 3.
                bool isUpgradeNeeded = ReferenceDataScenario.Instance.GetCatalogItem(tavern.CatalogId).Level < minimalLevel;

                _unavailableTextLabel.text = isUpgradeNeeded ? string.Format(_upgradeYourTavern, minimalLevel) : _unavailable;
            }

            // Only the portrait button is disabled, so Activate cannot fire, while the info button
            // keeps the enabled state that UpdateData gave it.
            _preparationContainer.SetActive(false);
            _unavailableContainer.SetActive(true);
            _portraitButtonController.Button.isEnabled = false;
        }

        /// <summary>
        /// Restores the available state that SetUnavailable changes, so the same cell can switch
        /// either way on each refresh.
        /// </summary>
        public void UpdateData(ChampionsCatalogEntryContainer catalogEntry)
        {
            _championsCatalogEntryContainer = catalogEntry;
            _unavailableContainer.SetActive(false);
            _portraitButtonController.Button.isEnabled = true;
            _infoButtonController.Button.isEnabled = true;

            // This branch logs a missing portrait, but Initialize has already rejected such
            // entries before it calls here.
            if (catalogEntry.TavernPortrait == null)
            {
                Debug.LogError(string.Format("Icon is null for character: {0}", catalogEntry.Type));
            }
            else
            {
                AtlasHolder.ShowIcon(_portrait, catalogEntry.TavernPortrait, false);
            }

            _preparationContainer.SetActive(true);
            _preparationPriceLabel.text = catalogEntry.PreparationPrice.ToString();
            _preparationTimeLabel.text = catalogEntry.PreparationTime.ToUIString();
        }

        private void InfoOnClick(UIButtonController uiButtonController)
        {
            ShowInfo.SafeInvoke(this, _championsCatalogEntryContainer);
        }

        private void PortraitOnClick(UIButtonController uiButtonController)
        {
            Activate.SafeInvoke(this);
        }

        /// <summary>
        /// Stops at the first missing reference, and in that case neither click handler is
        /// registered.
        /// </summary>
        private void Awake()
        {
            if (_portraitButtonController == null)
            {
                Debug.LogError("PortraitButtonController reference is missing!", this);
                return;
            }

            if (_infoButtonController == null)
            {
                Debug.LogError("InfoButtonController reference is missing", this);
                return;
            }

            if (_preparationContainer == null)
            {
                Debug.LogError("PreparationContainer reference is missing", this);
                return;
            }

            if (_preparationPriceLabel == null)
            {
                Debug.LogError("PreparationPriceLabel reference is missing", this);
                return;
            }

            if (_preparationTimeLabel == null)
            {
                Debug.LogError("PreparationTimeLabel reference is missing", this);
                return;
            }

            if (_unavailableContainer == null)
            {
                Debug.LogError("UnavailableContainer reference is missing", this);
                return;
            }

            if (_unavailableTextLabel == null)
            {
                Debug.LogError("UnavailableTextLabel reference is missing", this);
                return;
            }

            _portraitButtonController.Click += PortraitOnClick;
            _infoButtonController.Click += InfoOnClick;
        }

        /// <summary>
        /// Removes the handlers that Awake added.
        /// </summary>
        private void OnDestroy()
        {
            _portraitButtonController.Click -= PortraitOnClick;
            _infoButtonController.Click -= InfoOnClick;
        }
    }
}
