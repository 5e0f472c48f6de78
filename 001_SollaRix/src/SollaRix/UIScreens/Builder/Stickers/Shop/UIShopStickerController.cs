/*
 * Shows on a shop label the total free count of every catalog type across the tiles, traps and
 * buildings bins. The count is recomputed when a building finishes, when edit mode ends, when the
 * player map loads, and on ShopController's static resource-update event. That event is subscribed
 * only while the player map context is active or after a map load, and it is dropped on map unload
 * or disable.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Network.Scenarios;
using static SollaRix.Client.UI.GameUI;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Stickers.Shop
{
    public sealed class UIShopStickerController : MonoBehaviour
    {
        [SerializeField]
        private UILabelController _stickerLabel;
        /// <summary>
        /// When set, HutBuilder designs are left out of the count.
        /// </summary>
        [SerializeField] [Tooltip("Исключать ли строителей из отображаемого числа")]
        public bool _ignoreBuilders;

        private void Awake()
        {
            if (_stickerLabel == null)
            {
                Debug.LogError("Sticker Label reference missing!", this);
            }
        }

        private void OnEnable()
        {
            if (_stickerLabel != null)
            {
                _stickerLabel.Show();
            }
            BuildingProcessScenario.Instance.BuildingFinished += InstanceOnBuildingFinished;
            EditController.Instance.Deactivated += EditOnDeactivated;
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload += InstanceOnPlayerMapUnload;
            // Enabling outside the player map context skips the static subscription and the first
            // count; OnPlayerMapLoadComplete adds both later.
            if (Assets.Scripts.Contexts.ContextManager.Instance != null && global::Assets.Scripts.Contexts.ContextManagerLegacyExtensions.IsCityBuilderPlayerMapContextActive(Assets.Scripts.Contexts.ContextManager.Instance))
            {
                // Removing before adding keeps a single handler even when both OnEnable and
                // OnPlayerMapLoadComplete run.
                ShopController.OnUpdateCurrentResources -= ShopControllerOnPlacedOnMap;
                ShopController.OnUpdateCurrentResources += ShopControllerOnPlacedOnMap;
                UpdateStickerValue();
            }
        }

        private void OnDisable()
        {
            if (_stickerLabel != null)
            {
                _stickerLabel.Hide();
            }
            BuildingProcessScenario.Instance.BuildingFinished -= InstanceOnBuildingFinished;
            EditController.Instance.Deactivated -= EditOnDeactivated;
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            CityBuilderController.Instance.PlayerMapUnload -= InstanceOnPlayerMapUnload;
            ShopController.OnUpdateCurrentResources -= ShopControllerOnPlacedOnMap;
        }

        private void ShopControllerOnPlacedOnMap()
        {
            UpdateStickerValue();
        }

        private void OnPlayerMapLoadComplete()
        {
            ShopController.OnUpdateCurrentResources -= ShopControllerOnPlacedOnMap;
            ShopController.OnUpdateCurrentResources += ShopControllerOnPlacedOnMap;
            GameLogic.Instance.EndOfFrame(UpdateStickerValue);
        }
            
        private void InstanceOnPlayerMapUnload()
        {
            ShopController.OnUpdateCurrentResources -= ShopControllerOnPlacedOnMap;
        }

        private void EditOnDeactivated(EditController editController, bool revertChanges)
        {
            UpdateStickerValue();
        }

        private void InstanceOnBuildingFinished(TileComponent tileComponent)
        {
            UpdateStickerValue();
        }

        /// <summary>
        /// Can also be run from the component's context menu in the editor.
        /// </summary>
        [ContextMenu("Update sticker value")]
        private void UpdateStickerValue()
        {
            var mgr = ObjectsSequenceManager.Instance;
            // If any bin is not ready, the label keeps its previous text and visibility.
            if (mgr.TilesBin == null || mgr.TrapsBin == null || mgr.BuildingsBin == null)
            {
                return;
            }
            var bins = new[] { mgr.TilesBin, mgr.TrapsBin, mgr.BuildingsBin };
            var count = 0;
            foreach (var bin in bins)
            {
                foreach (var type in bin.Types)
                {
                    var design = ReferenceDataScenario.Instance.GetCatalogItem(type);
                    // Types with no catalog entry are skipped; e.g. tiles with 2 free, traps with
                    // 0 and a HutBuilder with 1 give 3, or 2 with _ignoreBuilders set.
                    if (design == null || (_ignoreBuilders && design.TowerBuildingType == TbTypes.HutBuilder)) 
                        continue;
                    count += bin.FreeCountOf(type);
                }
            }
            if (_stickerLabel != null)
            {
                _stickerLabel.Text = count.ToString();
                // A zero count hides the label instead of showing 0.
                _stickerLabel.SetActive(count > 0);
            }
        }
    }
}
