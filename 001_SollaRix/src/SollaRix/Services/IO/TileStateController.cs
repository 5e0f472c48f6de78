/*
 * Sets how one map piece looks in the city builder by tinting and greying the renderers under it.
 * Editor events go to the current ITileState, which can switch to another state through SetState
 * and call back the colour, grey-scale and glow methods of ITileContext. The renderers and their
 * starting colours are gathered on first use, and while the glow is on, Update repaints every
 * frame by pulling the last set colour toward white.
 */
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using UnityEngine;

namespace SollaRix.Services.IO
{
    /// <summary>
    /// Look of a map piece in the city builder (state pattern, see ITileState): resting, selected
    /// (selection colour and a glow), new (greyed until the edit is applied) or in error (the
    /// conflict colour). It tints every renderer under the piece.
    /// </summary>
    public sealed class TileStateController : MonoBehaviour, ITileContext
    {
        /// <summary>
        /// Shader float that SetGrayScale sets to 1 and SetDefaultGrayScale sets back to 0.
        /// </summary>
        private const string DesaturateProperty = "_Desaturate";

        private ITileState _state;
        private ITileState _defaultState;
        private ITileState _newState;
        private ITileState _selectedState;
        private ITileState _errorState;

        private Renderer[] _renderers;
        private Color[] _defaultColors;
        /// <summary>
        /// The last colour set through SetColor. The glow blends from it and StopGlow restores it,
        /// and SetDefaultColor resets it to white.
        /// </summary>
        private Color _color = Color.white;
        private bool _glow;
        private float _glowTime;

        private void Awake()
        {
            _defaultState = new DefaultState(this);
            _newState = new NewState(this);
            _selectedState = new SelectedState(this);
            _errorState = new ConflictedState(this);
            // The four state objects are built once and reused, so the Get...State methods always
            // hand back the same instances.
            _state = _defaultState;
        }

        private void Update()
        {
            if (!_glow)
            {
                return;
            }
            var gameConst = SingletonResourcesAsset<GameConst>.Instance;
            var period = gameConst.CityBuildingGlowTime;
            _glowTime += Time.deltaTime;
            // Position in the glow cycle, from 0 to 1. For example, a period of 2 and a glow time
            // of 3.5 give 1.5 / 2 = 0.75. A period of zero or less keeps the phase at 0.
            var phase = period > 0 ? (_glowTime % period) / period : 0f;
            var glow = gameConst.CityBuildingGlowCurve != null ? gameConst.CityBuildingGlowCurve.Evaluate(phase) : 0f;
            // Each channel moves toward 1 by the curve value: red 0.4 with glow 0.5 gives 0.4 +
            // 0.6 * 0.5 = 0.7. Alpha is kept, and _color itself is left unchanged.
            ApplyColor(new Color(
                _color.r + (1f - _color.r) * glow,
                _color.g + (1f - _color.g) * glow,
                _color.b + (1f - _color.b) * glow,
                _color.a));
        }

        #region Editor events

        public void OnSelect()
        {
            // Goes through State rather than _state, so an event arriving before Awake still finds
            // a state.
            State.OnSelect();
        }

        public void OnDeselect()
        {
            State.OnDeselect();
        }

        public void OnNewBuilding()
        {
            State.OnNewBuilding();
        }

        public void OnCancelEditing()
        {
            State.OnCancelEditing();
        }

        #endregion

        #region ITileContext

        public void SetState(ITileState s)
        {
            // The new state is made current before it applies its look.
            _state = s;
            s.ApplyState();
        }

        public void SetColor(Color color)
        {
            _color = color;
            ApplyColor(color);
        }

        public void SetDefaultColor()
        {
            var renderers = Renderers;
            for (var i = 0; i < renderers.Length; i++)
            {
                if (renderers[i] != null)
                {
                    // Puts back the colour recorded when the renderers were first collected; both
                    // arrays are filled together, so their indexes match.
                    renderers[i].material.color = _defaultColors[i];
                }
            }
            _color = Color.white;
        }

        public void SetGrayScale()
        {
            SetDesaturate(1f);
        }

        public void SetDefaultGrayScale()
        {
            SetDesaturate(0f);
        }

        public void StartGlow()
        {
            _glow = true;
            // Restarts the pulse from phase 0.
            _glowTime = 0f;
        }

        public void StopGlow()
        {
            _glow = false;
            // Update stops repainting once the glow is off, so the unblended colour is painted
            // back here.
            ApplyColor(_color);
        }

        public void RestoreMaterialToDefault()
        {
            SetDefaultGrayScale();
            SetDefaultColor();
        }

        public TileComponent GetTileComponent()
        {
            return GetComponent<TileComponent>();
        }

        public ITileState GetNewState()
        {
            return _newState;
        }

        public ITileState GetDefaultState()
        {
            return _defaultState;
        }

        public ITileState GetErrorState()
        {
            return _errorState;
        }

        public ITileState GetSelectedState()
        {
            return _selectedState;
        }

        #endregion

        private ITileState State
        {
            get
            {
                if (_state == null)
                {
                    // Builds the states on demand when an editor event comes before Awake has run.
                    Awake();
                }
                return _state;
            }
        }

        /// <summary>
        /// Collected on first use, with the colours they had then as the defaults.
        /// </summary>
        private Renderer[] Renderers
        {
            get
            {
                if (_renderers == null)
                {
                    _renderers = GetComponentsInChildren<Renderer>();
                    _defaultColors = new Color[_renderers.Length];
                    for (var i = 0; i < _renderers.Length; i++)
                    {
                        _defaultColors[i] = _renderers[i].material.color;
                    }
                }
                return _renderers;
            }
        }

        private void ApplyColor(Color color)
        {
            var renderers = Renderers;
            for (var i = 0; i < renderers.Length; i++)
            {
                // Skips renderers destroyed after they were collected.
                if (renderers[i] != null)
                {
                    renderers[i].material.color = color;
                }
            }
        }

        private void SetDesaturate(float value)
        {
            var renderers = Renderers;
            for (var i = 0; i < renderers.Length; i++)
            {
                if (renderers[i] != null)
                {
                    renderers[i].material.SetFloat(DesaturateProperty, value);
                }
            }
        }
    }
}
