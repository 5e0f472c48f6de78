/*
 * Gives the unit's material a glowing, untextured look while its invisibility ultimate is active
 * and restores it when the ultimate ends. Initialize takes the skinned mesh's material instance
 * and subscribes to the ultimate's start and end events; Destroy unsubscribes. Start turns
 * _UseTexture off and applies the configured emission and color; end sets _UseTexture back to 1,
 * emission to 0 and color to black.
 */
using System;
using SollaRix.Client;
using UnityEngine;

namespace Assets.Scripts.Client.FX.Character
{
    [Serializable]
    public class FXShadowInvisibility : ICharacterFX
    {
        [SerializeField] private Color _frenselColor;
        /// <summary>
        /// Range limits the inspector slider to 0–11; the value is written straight to _emission
        /// when the ultimate starts.
        /// </summary>
        [SerializeField, Range(0f, 11f)] private float _frenselEmission;

        private UnitController _unitController;

        private Material _material;

        public void Initialize(UnitController unitController)
        {
            _unitController = unitController;
            SkinnedMeshRenderer skinnedMeshRenderer = _unitController.transform.GetComponentInChildren<SkinnedMeshRenderer>();
            if (skinnedMeshRenderer == null)
            {
                Debug.LogError("FXShadowInvisibility: Unable to find SkinnedMeshRenderer");
                return;
            }

            // This is the same per-renderer material instance that FXIncomingDamage gets from this
            // renderer, so both write the same _emission and _color properties.
            _material = skinnedMeshRenderer.GetComponent<Renderer>().material;
            _unitController.Invisibility.UltEffectStarted += InvisibilityOnUltEffectStarted;
            _unitController.Invisibility.UltEffectEnded += InvisibilityOnUltEffectEnded;
        }

        private void InvisibilityOnUltEffectStarted()
        {
            _material.SetFloat("_UseTexture", 0);
            _material.SetFloat("_emission", _frenselEmission);
            _material.SetColor("_color", _frenselColor);
        }

        private void InvisibilityOnUltEffectEnded()
        {
            _material.SetFloat("_UseTexture", 1);
            _material.SetFloat("_emission", 0);
            _material.SetColor("_color", Color.black);
        }

        public void Destroy()
        {
            if (_unitController != null)
            {
                _unitController.Invisibility.UltEffectStarted -= InvisibilityOnUltEffectStarted;
                _unitController.Invisibility.UltEffectEnded -= InvisibilityOnUltEffectEnded;
            }
        }
    }
}
