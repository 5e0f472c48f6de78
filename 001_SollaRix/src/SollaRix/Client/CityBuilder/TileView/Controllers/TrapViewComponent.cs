/*
 * Adds a ruined look to the building view. DisplayRuined swaps the content for a ruined-trap
 * prefab, named by TrapViewSettings.RuinedType, from the synced collection. DisplayBuild removes
 * that prefab, and the base call shows the content again.
 */
using SollaRix.Client.CityBuilder.ViewSettings;
using SollaRix.Client.Collections.Syncronized;
using UnityEngine;

namespace SollaRix.Client.CityBuilder.TileView.Controllers
{
    /// <summary>
    /// View of a trap: a building view that, when ruined, hides the trap and shows the ruined
    /// prefab named by its TrapViewSettings.
    /// </summary>
    public sealed class TrapViewComponent : BuildingViewComponent
    {
        private GameObject _ruined;

        public override void DisplayBuild()
        {
            RemoveRuined();
            base.DisplayBuild();
        }

        public override void DisplayRuined()
        {
            RemoveRuined();
            // With settings that are not trap settings, or an unknown ruined type, the content
            // stays visible and only the state changes.
            var settings = Settings as TrapViewSettings;
            var ruinedTraps = SyncAssetCollections.RuinedTraps;
            if (settings != null && ruinedTraps != null && ruinedTraps.Contains(settings.RuinedType))
            {
                _ruined = (GameObject)Instantiate(ruinedTraps.GetItem(settings.RuinedType).CityPrefab);
                // Parented to the tile rather than the content, because the content is hidden
                // next. It copies the content's local pose, so it keeps the same turn and layout
                // offset.
                _ruined.transform.parent = transform;
                _ruined.transform.localPosition = ContentGameObject != null ? ContentGameObject.transform.localPosition : Vector3.zero;
                _ruined.transform.localRotation = ContentGameObject != null ? ContentGameObject.transform.localRotation : Quaternion.identity;
                _ruined.SetActive(true);
                // The content is hidden only once a ruined prefab stands in its place.
                SetContentActive(false);
            }
            base.DisplayRuined();
        }

        private void RemoveRuined()
        {
            if (_ruined != null)
            {
                Destroy(_ruined);
                _ruined = null;
            }
        }
    }
}
