/*
 * Keeps the list of building effects bound to the TileComponent found on this GameObject.
 * UpdateSettings first destroys and clears any existing effects. It then adds the
 * construction-finished copy at once, and the moved and construction-process copies one frame
 * later through a coroutine. OnDestroy tears down whatever is still in the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.FX.Character;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TileView;
using UnityEngine;

namespace Assets.Scripts.Client.FX.CityBuilder
{
    public class BuildingFXController : MonoBehaviour
    {
        private TileComponent _tileComponent;
        private List<IBuildingFX> _buildingFxs;

        /// <summary>
        /// The list is created only when a TileComponent is present, which is why OnDestroy checks
        /// it for null.
        /// </summary>
        public void Awake()
        {
            _tileComponent = GetComponent<TileComponent>();
            if (_tileComponent == null)
            {
                Debug.LogError("Unable to locate TileComponent");
                return;
            }

            _buildingFxs = new List<IBuildingFX>();
        }

        /// <summary>
        /// Passing null only clears the current effects. Destroy runs on each effect before Clear
        /// so the effects drop their event subscriptions.
        /// </summary>
        public void UpdateSettings(BuildingFXSettings fxsettings)
        {
            foreach (var fx in _buildingFxs)
            {
                fx.Destroy();
            }

            _buildingFxs.Clear();

            if (fxsettings != null)
            {
                if (fxsettings.FxConstructionFinished.IsEnabled)
                {
                    _buildingFxs.Add(fxsettings.FxConstructionFinished.GetInitializedCopy(_tileComponent));
                }

                StartCoroutine(DelayedUpdateSettings(fxsettings));
            }
        }

        private void RaiseTileTrapRotationEffect()
        {
            var effect = _buildingFxs.FirstOrDefault(t => t is FXBuildingMoved) as FXBuildingMoved;
            if (effect == null)
            {
                return;
            }

            effect.PlayEffectForTrapTileOnRotation();
        }

        /// <summary>
        /// If this component is destroyed before the next frame, Unity stops the coroutine and
        /// these two effects are never added.
        /// </summary>
        private IEnumerator DelayedUpdateSettings(BuildingFXSettings fxsettings)
        {
            yield return null;

            // Have to create in next frame to prevent the "EditController.Instance.IsNew" from returning True.

            if (fxsettings.FxBuildingMoved.IsEnabled)
            {
                _buildingFxs.Add(fxsettings.FxBuildingMoved.GetInitializedCopy(_tileComponent));
            }

            if (fxsettings.FxConstructionProcess.IsEnabled)
            {
                _buildingFxs.Add(fxsettings.FxConstructionProcess.GetInitializedCopy(_tileComponent));
            }
        }

        private void OnDestroy()
        {
            if ((_buildingFxs != null) && (_buildingFxs.Count > 0))
            {
                foreach (var fxs in _buildingFxs)
                {
                    fxs.Destroy();
                }

                _buildingFxs.Clear();
            }
        }
    }
}
