/*
 * Drives one champion tile in the magic forge grid. Initialize binds the tile to a champion type
 * and shows its portrait. The owning window then calls either UpdateData, which shows an
 * upgradeable entry with its mana price and time, or ShowUnavailable, which shows a locked tile
 * with the level that unlocks it. Either call stores the catalog entry that ChampionId reads, so
 * ChampionId is only usable after one of them has run. Clicks on the two buttons, wired in Awake,
 * are re-raised as Activate and ShowInfo with this item as the argument, and the listener decides
 * what to open.
 */
using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Enums;
using UnityEngine;
 
namespace Assets.Scripts.UIScreens.Builder.Buildings.MagicForge
{
    /// <summary>
    /// Controls MagicForgeItem ui.
    /// </summary>
    public sealed class MagicForgeItemController : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// Reference to <see cref="UIButtonController"/> component.
        /// </summary>
        [SerializeField]
        private UIButtonController _mainButtonController;

        /// <summary>
        /// Reference to <see cref="UIButtonController"/> component.
        /// </summary>
        [SerializeField]
        private UIButtonController _infoButtonController;

        /// <summary>
        /// Reference to 'upgrade' container.
        /// </summary>
        [SerializeField]
        private GameObject _upgradeContainer;

        /// <summary>
        /// Reference to <see cref="UISprite"/> component.
        /// </summary>
        [SerializeField]
        private UISprite _portrait;

        /// <summary>
        /// Reference to <see cref="UILabel"/> component.
        /// </summary>
        [SerializeField]
        private UILabel _priceLabel;

        /// <summary>
        /// Reference to <see cref="UILabel"/> component.
        /// </summary>
        [SerializeField]
        private UILabel _timeLabel;

        /// <summary>
        /// Reference 'unavaliable' container.
        /// </summary>
        [SerializeField]
        private GameObject _unavailableContainer;

        /// <summary>
        /// Reference to <see cref="UILabel"/> component.
        /// </summary>
        [SerializeField]
        private UILabel _unavailableTextLabel;

        /// <summary>
        /// Level text.
        /// </summary>
        [SerializeField]
        private string _unavailableTillLevel;

        /// <summary>
        /// Coming soon text.
        /// </summary>
        [SerializeField]
        private string _unavailable;

        /// <summary>
        /// Price label color when resource is sufficient.
        /// </summary>
        [SerializeField]
        private Color _availablePriceColor;

        /// <summary>
        /// Price label color when resource is insufficient.
        /// </summary>
        [SerializeField]
        private Color _unavailablePriceColor;

        /// <summary>
        /// Entry stored by UpdateData or looked up by ShowUnavailable. It stays null until one of
        /// them runs, and ShowUnavailable sets it back to null when the forge has no next-level
        /// champion of this type.
        /// </summary>
        private ChampionsCatalogEntryContainer _championsCatalogEntryContainer;
        #endregion

        #region Events
        /// <summary>
        /// Invoked when MainButton is pressed.
        /// </summary>
        public event Action<MagicForgeItemController> Activate;

        /// <summary>
        /// Invoked when InfoButton is pressed.
        /// </summary>
        public event Action<MagicForgeItemController> ShowInfo;
        #endregion

        #region Properties
        /// <summary>
        /// ChampionType
        /// </summary>
        public string ChampionType { get; private set; }

        /// <summary>
        /// ChampionId
        /// </summary>
        public int ChampionId
        {
            // Reads straight through the stored entry, so it fails while that entry is null:
            // before UpdateData or ShowUnavailable has run, or after ShowUnavailable found no next
            // champion.
            get { return this._championsCatalogEntryContainer.Id; }
        }
        #endregion

        #region Members
        /// <summary>
        /// Initialize <see cref="MagicForgeItemController"/>.
        /// </summary>
        /// <param name="championType">Champion type.</param>
        public bool Initialize(string championType)
        {
            // The catalog lookup by type name only validates the type and supplies the portrait.
            // The entry is not kept, because UpdateData and ShowUnavailable provide the one used
            // later.
            var entry =
                ReferenceDataScenario.Instance.GetChampionsCatalogEntry(championType);
            // A type missing from the catalog is logged and reported as false, and the window then
            // destroys this item.
            if (entry == null)
            {
                Debug.LogError("Unable to initialize MagicForgeItemController for champion type:" + championType);
                return false;
            }

            // A known type without a forge portrait is refused silently, without logging, and this
            // call does not activate the object.
            if (entry.MagicForgePortrait == null)
            {
                return false;
            }

            // ChampionType is set only on success. ShowStall in the window matches it by name
            // against the champions the forge currently offers.
            this.ChampionType = championType;
            AtlasHolder.ShowIcon(this._portrait, entry.MagicForgePortrait);
            // Activation comes after every check, so a refused item is never made visible by this
            // call.
            this.gameObject.SetActive(true);
            return true;
        }

        /// <summary>
        /// Show item as unavaliable.
        /// </summary>
        public void ShowUnavailable(SollaRix.Client.Mechanics.Buildings.MagicForges.MagicForgeAvatar magicForge)
        {
            // Asks the forge for the next-level champion of this type at the forge's own catalog
            // id. A null result means there is nothing to unlock.
            this._championsCatalogEntryContainer = magicForge.GetNextLevelChampion(magicForge.CatalogId, this.ChampionType);
            // -1 stands for "no next champion". Otherwise the forge reports the required upgrade
            // level. For example, 3 yields the level text formatted with 3, while any result of 0
            // or less falls back to the generic unavailable text.
            int availableLevel = _championsCatalogEntryContainer == null ? -1 : magicForge.GetRequiredUpgradeLevel(magicForge.CatalogId, this._championsCatalogEntryContainer.Id);
            // _unavailableTillLevel is used as a format string whose single placeholder receives
            // the level.
            this._unavailableTextLabel.text = availableLevel > 0 ? string.Format(_unavailableTillLevel, availableLevel) : this._unavailable;

            this._upgradeContainer.gameObject.SetActive(false);
            this._unavailableContainer.gameObject.SetActive(true);
            // The main button is disabled rather than hidden, so the locked tile stays visible in
            // the grid.
            this._mainButtonController.Button.isEnabled = false;
            // The info button is hidden only when no next champion exists, because ShowInfo
            // listeners need ChampionId from a stored entry.
            this._infoButtonController.gameObject.SetActive(_championsCatalogEntryContainer != null);
        }

        /// <summary>
        /// Set up item with given data.
        /// </summary>
        /// <param name="entry">Champion container.</param>
        public void UpdateData(ChampionsCatalogEntryContainer entry)
        {
            // Replaces any entry left by an earlier ShowUnavailable, so the same tile can switch
            // back to the available state when the window is shown again.
            this._championsCatalogEntryContainer = entry;
            this._unavailableContainer.SetActive(false);
            this._mainButtonController.Button.isEnabled = true;
            this._infoButtonController.Button.isEnabled = true;

            // A missing portrait is only logged. The tile keeps the portrait set in Initialize and
            // still shows price and time.
            if (entry.MagicForgePortrait == null)
            {
                Debug.LogError(string.Format("Icon is null for character: {0}", entry.Type));
            }
            else
            {
                AtlasHolder.ShowIcon(this._portrait, entry.MagicForgePortrait);
            }

            this._upgradeContainer.SetActive(true);
            this._priceLabel.text = entry.UpgradePrice.ToString();
            // The price takes the unavailable color when current mana is below the price. For
            // example, 900 mana against a price of 1000 is insufficient, while exactly 1000 counts
            // as enough.
            this._priceLabel.color = PlayerModel.Instance.Resources.Get(ResourceTypes.Mana) < entry.UpgradePrice ?
                this._unavailablePriceColor : this._availablePriceColor;
            this._timeLabel.text = entry.UpgradeTime.ToUIString();
        }

        private void InfoButtonOnClick(UIButtonController uiButtonController)
        {
            // The event is copied to a local before the null check, so the delegate invoked is the
            // one that was checked.
            Action<MagicForgeItemController> handler = this.ShowInfo;
            if (handler != null)
            {
                handler(this);
            }
        }

        private void MainButtonOnClick(UIButtonController uiButtonController)
        {
            // Same pattern as the info handler, raising Activate with this item.
            Action<MagicForgeItemController> handler = this.Activate;
            if (handler != null)
            {
                handler(this);
            }
        }
        #endregion

        #region Unity
        /// <summary>
        /// Subscribes the button handlers once per instance. A missing serialized reference is only
        /// logged here, so it surfaces later at the first use of that field.
        /// </summary>
        private void Awake()
        {
            if (this._mainButtonController == null)
            {
                Debug.LogError("MainButtonController reference is missing", this);
            }
            else
            {
                this._mainButtonController.Click += this.MainButtonOnClick;
            }

            if (this._infoButtonController == null)
            {
                Debug.LogError("InfoButtonController reference is missing", this);
            }
            else
            {
                this._infoButtonController.Click += this.InfoButtonOnClick;
            }

            if (this._upgradeContainer == null)
            {
                Debug.LogError("UpgradeContainer reference is missing");
            }

            if (this._priceLabel == null)
            {
                Debug.LogError("PriceLabel reference is missing");
            }

            if (this._timeLabel == null)
            {
                Debug.LogError("TimeLabel reference is missing");
            }

            if (this._unavailableContainer == null)
            {
                Debug.LogError("UnavailableContainer reference is missing");
            }

            if (this._unavailableTextLabel == null)
            {
                Debug.LogError("UnavailableTextLabel reference is missing");
            }
        }

        /// <summary>
        /// Removes the handlers added in Awake, so the buttons no longer call into a destroyed
        /// item.
        /// </summary>
        private void OnDestroy()
        {
            this._mainButtonController.Click -= this.MainButtonOnClick;
            this._infoButtonController.Click -= this.InfoButtonOnClick;
        }
        #endregion
    }
}
