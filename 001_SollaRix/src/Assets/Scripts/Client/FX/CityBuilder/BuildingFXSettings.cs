/*
 * Defines three serializable effect templates, each wrapping a prefab, and turns them into
 * per-tile effect objects. GetInitializedCopy builds a fresh copy that takes the template's prefab
 * and subscribes to a game event. The moved effect listens to drag stops and, for new tiles, to
 * the edit controller's deactivation. The finished effect listens to the building-finished event,
 * and the process effect to the tile view's state changes. When triggered, each copy spawns its
 * prefab at the midpoint of the tile's two bounds corners. Destroy on a copy detaches its
 * handlers.
 */
using System;
using Assets.Scripts.Client.FX.Character;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TileView;
using UnityEngine;

namespace Assets.Scripts.Client.FX.CityBuilder
{
    public class BuildingFXSettings : MonoBehaviour
    {
        /// <summary>
        /// A template counts as enabled only when its prefab is assigned, and the controller skips
        /// disabled templates.
        /// </summary>
        public FXConstructionFinished FxConstructionFinished;

        public FXBuildingMoved FxBuildingMoved;

        public FXConstructionProcess FxConstructionProcess;
    }
}

/// <summary>
/// Plays its prefab when its tile is placed or moved successfully. That happens when an edit
/// session that created the tile ends without reverting, or when a drag of an existing tile stops
/// at a moved position without problems.
/// </summary>
[Serializable]
public class FXBuildingMoved : IBuildingFX
{
    [SerializeField]
    private GameObject _buildingMovedEffect;

    private TileComponent _tileComponent;
    /// <summary>
    /// Records whether the Deactivated handler is attached, so Destroy detaches it only when it is
    /// still there.
    /// </summary>
    private bool _isSubscribedToDeactivated;

    public bool IsEnabled
    {
        get { return _buildingMovedEffect != null; }
    }

    /// <summary>
    /// Called on the serialized template. The template itself never subscribes, and only the
    /// returned copy listens to events.
    /// </summary>
    public IBuildingFX GetInitializedCopy(TileComponent tileComponent)
    {
        var copy = new FXBuildingMoved();
        copy.Initialize(this, tileComponent);
        return copy;
    }

    private void Initialize(FXBuildingMoved source, TileComponent tileComponent)
    {
        _buildingMovedEffect = source._buildingMovedEffect;

        _tileComponent = tileComponent;
        // Only tiles the edit controller reports as new get the deactivation hook. Other tiles
        // rely on the drag-stopped event alone.
        if (EditController.Instance.IsNew(_tileComponent))
        {
            EditController.Instance.Deactivated += OnDeactivated;
            _isSubscribedToDeactivated = true;
        }

        ObjectsDragController.Instance.DragStopped += OnDragStopped;
    }

    /// <summary>
    /// A non-reverting deactivation plays the effect once and unsubscribes this handler. A
    /// reverting deactivation leaves the subscription in place for the next session.
    /// </summary>
    private void OnDeactivated(EditController editController, bool revertChanges)
    {
        if (!revertChanges)
        {
            PlayEffect();

            EditController.Instance.Deactivated -= OnDeactivated;
            _isSubscribedToDeactivated = false;
        }
    }

    /// <summary>
    /// All four checks must pass: the event's tile is this one, it is not new, it changed position,
    /// and the edit controller reports no problems. New tiles are excluded because OnDeactivated
    /// covers them.
    /// </summary>
    private void OnDragStopped(ObjectsDragController dragController, TileComponent tileComponent)
    {
        var editController = EditController.Instance;
        if ((tileComponent == _tileComponent) && (!editController.IsNew(tileComponent)) && editController.IsMoved(tileComponent)
            && (editController.NoProblems(tileComponent)))
        {
            PlayEffect();
        }
    }

    /// <summary>
    /// Spawns the prefab at the midpoint of the two bounds corners after GameMath.RealPosition. For
    /// example, positions (0,0,0) and (4,0,2) give (2,0,1). The instance is parented to the tile
    /// and destroyed after the particle system's duration. Without a ParticleSystem it returns
    /// before either step.
    /// </summary>
    private void PlayEffect()
    {
        var tileBounds = _tileComponent.GetBounds();
        var last = SollaRix.Client.GameMath.RealPosition(tileBounds[1]);
        var first = SollaRix.Client.GameMath.RealPosition(tileBounds[0]);
        var averagePosition = (last + first) / 2f;

        var fx = UnityEngine.Object.Instantiate(_buildingMovedEffect, averagePosition, Quaternion.identity) as GameObject;
        if (fx == null)
        {
            Debug.LogError("Unable to instantiate ConstructionFinishedEffect");
            return;
        }

        var particleSystem = fx.GetComponentInChildren<ParticleSystem>();
        if (particleSystem == null)
        {
            Debug.LogWarning("ParticleSystem is missing");
            return;
        }

        var timeToDie = particleSystem.duration;
        fx.transform.SetParent(_tileComponent.transform);
        UnityEngine.Object.Destroy(fx, timeToDie);
    }

    public void PlayEffectForTrapTileOnRotation()
    {
        PlayEffect();
    }

    /// <summary>
    /// Always detaches from drag stops, and from deactivation only if that subscription is still
    /// active.
    /// </summary>
    public void Destroy()
    {
        ObjectsDragController.Instance.DragStopped -= OnDragStopped;
        if (_isSubscribedToDeactivated)
        {
            EditController.Instance.Deactivated -= OnDeactivated;
        }
    }
}

/// <summary>
/// Plays its prefab and the building-finished sound when the building-process scenario reports that
/// this copy's tile has finished. The spawned effect goes under the tile's parent rather than the
/// tile.
/// </summary>
[Serializable]
public class FXConstructionFinished : IBuildingFX
{
    [SerializeField]
    private GameObject _constructionFinishedEffect;

    private TileComponent _tileComponent;

    public bool IsEnabled
    {
        get { return _constructionFinishedEffect != null; }
    }

    public IBuildingFX GetInitializedCopy(TileComponent tileComponent)
    {
        var copy = new FXConstructionFinished();
        copy.Initialize(this, tileComponent);
        return copy;
    }

    private void Initialize(FXConstructionFinished source, TileComponent tileComponent)
    {
        _constructionFinishedEffect = source._constructionFinishedEffect;
        _tileComponent = tileComponent;
        SollaRix.Client.Network.Scenarios.BuildingProcessScenario.Instance.BuildingFinished += OnBuildingFinished;
    }

    private void OnBuildingFinished(TileComponent tileComponent)
    {
        if (tileComponent == _tileComponent)
        {
            var tileBounds = tileComponent.GetBounds();
            var last = SollaRix.Client.GameMath.RealPosition(tileBounds[1]);
            var first = SollaRix.Client.GameMath.RealPosition(tileBounds[0]);
            var averagePosition = (last + first) / 2f;

            var fx = UnityEngine.Object.Instantiate(_constructionFinishedEffect, averagePosition, Quaternion.identity) as GameObject;
            if (fx == null)
            {
                Debug.LogError("Unable to instantiate ConstructionFinishedEffect");
                return;
            }

            var particleSystem = fx.GetComponentInChildren<ParticleSystem>();
            if (particleSystem == null)
            {
                Debug.LogWarning("ParticleSystem is missing");
                return;
            }

            var timeToDie = particleSystem.duration;
            fx.transform.SetParent(tileComponent.transform.parent);
            UnityEngine.Object.Destroy(fx, timeToDie);
            SollaRix.Client.UI.MusicManager.PlayObjectBuildingFinishSound();
        }
    }

    /// <summary>
    /// Does nothing when the scenario instance is gone or the prefab is already cleared. Clearing
    /// the prefab makes IsEnabled false, so a second call returns early.
    /// </summary>
    public void Destroy()
    {
        if ((SollaRix.Client.Network.Scenarios.BuildingProcessScenario.Instance == null) || !IsEnabled)
        {
            return;
        }

        SollaRix.Client.Network.Scenarios.BuildingProcessScenario.Instance.BuildingFinished -= OnBuildingFinished;
        _constructionFinishedEffect = null;
    }
}

namespace Assets.Scripts.Client.FX.CityBuilder
{
    /// <summary>
    /// Shows an effect while the tile view is in the Construction or Upgrading state and removes it
    /// when the view reaches Built.
    /// </summary>
    [Serializable]
    public class FXConstructionProcess : IBuildingFX
    {
        [SerializeField]
        private GameObject _constructionProcessEffect;

        private TileComponent _tileComponent;
        private bool _isSubscribedToDeactivated;
        /// <summary>
        /// Holds the live instance so that the Built state can destroy it.
        /// </summary>
        private GameObject _effect;

        public bool IsEnabled
        {
            get { return _constructionProcessEffect != null; }
        }

        public IBuildingFX GetInitializedCopy(TileComponent tileComponent)
        {
            var copy = new FXConstructionProcess();
            copy.Initialize(this, tileComponent);
            return copy;
        }

        private void Initialize(FXConstructionProcess fxConstructionProcess, TileComponent tileComponent)
        {
            _constructionProcessEffect = fxConstructionProcess._constructionProcessEffect;
            _tileComponent = tileComponent;

            // Subscribes first, then runs the handler with the current state, so a tile that is
            // already under construction gets its effect at once.
            tileComponent.View.StateChanged += ViewOnStateChanged;
            ViewOnStateChanged(tileComponent.View.State);
        }

        private void ViewOnStateChanged(TileViewComponentState tileViewComponentState)
        {
            switch (tileViewComponentState)
            {
                case TileViewComponentState.Construction:
                case TileViewComponentState.Upgrading:
                    var tileBounds = _tileComponent.GetBounds();
                    var last = SollaRix.Client.GameMath.RealPosition(tileBounds[1]);
                    var first = SollaRix.Client.GameMath.RealPosition(tileBounds[0]);
                    var averagePosition = (last + first) / 2f;

                    _effect = UnityEngine.Object.Instantiate(_constructionProcessEffect, averagePosition, Quaternion.identity) as GameObject;
                    if (_effect == null)
                    {
                        Debug.LogError("Unable to instantiate ConstructionProcessEffect", _tileComponent);
                        return;
                    }

                    var particleSystem = _effect.GetComponentInChildren<ParticleSystem>();
                    if (particleSystem == null)
                    {
                        Debug.LogWarning("ParticleSystem is missing");
                        return;
                    }

                    // Parenting to the tile keeps the effect with the building. A missing
                    // ParticleSystem returns before this step.
                    _effect.transform.SetParent(_tileComponent.transform);
                    break;
                // Reaching Built with a live effect destroys it and calls Destroy. Destroy
                // unsubscribes from state changes, so this copy ignores every later state.
                case TileViewComponentState.Built:
                    if (_effect != null)
                    {
                        UnityEngine.Object.Destroy(_effect);
                        Destroy();
                    }

                    break;
            }
        }

        private void OnDeactivated(EditController editController, bool b)
        {
            if (!b)
            {
                var tileBounds = _tileComponent.GetBounds();
                var last = SollaRix.Client.GameMath.RealPosition(tileBounds[1]);
                var first = SollaRix.Client.GameMath.RealPosition(tileBounds[0]);
                var averagePosition = (last + first) / 2f;

                _effect = UnityEngine.Object.Instantiate(_constructionProcessEffect, averagePosition, Quaternion.identity) as GameObject;
                if (_effect == null)
                {
                    Debug.LogError("Unable to instantiate ConstructionProcessEffect");
                }
                else
                {
                    var particleSystem = _effect.GetComponentInChildren<ParticleSystem>();
                    if (particleSystem == null)
                    {
                        Debug.LogWarning("ParticleSystem is missing");
                        return;
                    }

                    _effect.transform.SetParent(_tileComponent.transform);
                }

                EditController.Instance.Deactivated -= OnDeactivated;
                _isSubscribedToDeactivated = false;
            }
        }

        private void OnBuildingFinished(TileComponent tileComponent)
        {
            if (tileComponent == _tileComponent)
            {
                if (_effect == null)
                {
                    Debug.LogWarning("ConstructionProcessEffect is missing. It should still be here.");
                    return;
                }

                UnityEngine.Object.Destroy(_effect);
                Destroy();
            }
        }

        /// <summary>
        /// Clearing the prefab turns IsEnabled false, so a repeated call skips the unsubscription.
        /// </summary>
        public void Destroy()
        {
            if (!IsEnabled)
            {
                return;
            }

            _constructionProcessEffect = null;
            _tileComponent.View.StateChanged -= ViewOnStateChanged;
        }
    }
}
