/*
 * Shows a building's state with a scaffolding prefab (rigger) from the synced riggers collection
 * placed over its content. Initialize reads the BuildingViewSettings from the view prefab.
 * Construction and upgrade each take their rigger type from those settings, and build removes the
 * rigger. Each Display call replaces the current rigger before the base call sets the state.
 */
using SollaRix.Client.CityBuilder.ViewSettings;
using SollaRix.Client.Collections.Syncronized;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.Controllers
{
    /// <summary>
    /// View of a building: while it is being built or upgraded the rigger (scaffolding) named by
    /// its BuildingViewSettings stands over the content; built removes it again.
    /// </summary>
    public class BuildingViewComponent : TileViewComponent
    {
        private GameObject _rigger;

        protected BuildingViewSettings Settings { get; private set; }

        public override void Initialize(TileComponent tileComponent, Object normalViewPrefab)
        {
            var prefab = normalViewPrefab as GameObject;
            // Read before base.Initialize. It is null when the prefab is not a GameObject or has
            // no settings, and then construction and upgrade show no rigger.
            Settings = prefab != null ? prefab.GetComponent<BuildingViewSettings>() : null;
            base.Initialize(tileComponent, normalViewPrefab);
        }

        public override void DisplayBuild()
        {
            ShowRigger(null);
            // The content is switched back on because a trap view hides it while ruined.
            SetContentActive(true);
            base.DisplayBuild();
        }

        public override void DisplayConstruction()
        {
            ShowRigger(Settings != null ? Settings.BuildingRiggerType : null);
            base.DisplayConstruction();
        }

        public override void DisplayUpgrade()
        {
            ShowRigger(Settings != null ? Settings.UpgradingRiggerType : null);
            base.DisplayUpgrade();
        }

        protected void SetContentActive(bool active)
        {
            if (ContentGameObject != null)
            {
                ContentGameObject.SetActive(active);
            }
        }

        /// <summary>
        /// A null or unknown type only removes the current rigger.
        /// </summary>
        protected void ShowRigger(string riggerType)
        {
            // The old rigger is destroyed first, so changing state never leaves two riggers
            // standing.
            if (_rigger != null)
            {
                Destroy(_rigger);
                _rigger = null;
            }
            var riggers = SyncAssetCollections.Riggers;
            if (string.IsNullOrEmpty(riggerType) || riggers == null || !riggers.Contains(riggerType))
            {
                return;
            }
            _rigger = (GameObject)Instantiate(riggers.GetItem(riggerType).CityPrefab);
            // Parented under the content so it follows the turn and offset from DisplayRotation.
            // It falls back to the tile itself when there is no content.
            _rigger.transform.parent = ContentGameObject != null ? ContentGameObject.transform : transform;
            _rigger.transform.localPosition = Vector3.zero;
            _rigger.transform.localRotation = Quaternion.identity;
            _rigger.SetActive(true);
        }
    }
}
