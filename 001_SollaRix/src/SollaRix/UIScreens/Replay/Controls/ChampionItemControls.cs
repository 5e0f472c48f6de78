/*
 * Drives one champion slot in the replay screen. The Health, IsDead and IsSelected properties
 * store their value and mirror it onto a widget when that widget is assigned. ShowChampion
 * activates the icon whose GameObject name equals the champion string, and hides the whole slot
 * when the string is null or empty. ShowCooldown starts a radial countdown that Update advances
 * each frame through the _update delegate until UpdateCooldown clears it. Awake only logs missing
 * references and does not stop the component.
 */
using System;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace SollaRix.UIScreens.Replay.Controls
{
    public sealed class ChampionItemControls : MonoBehaviour
    {
        [SerializeField]
        private UISlider _healthSlider;

        [SerializeField]
        private GameObject _selectionWidget;

        [SerializeField]
        private GameObject _deadWidget;

        [SerializeField]
        private UISprite _cooldownWidget;

        [SerializeField]
        private GameObject[] _championIcons;

        public float Health
        {
            get { return _health; }
            set
            {
                _health = value;
                if (_healthSlider != null)
                {
                    _healthSlider.value = value;
                }
            }
        }

        public bool IsDead
        {
            get { return _isDead; }
            set
            {
                _isDead = value;
                if (_deadWidget != null)
                {
                    _deadWidget.SetActive(_isDead);
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                if (_selectionWidget != null)
                {
                    _selectionWidget.SetActive(value);
                }
            }
        }

        public void ShowChampion(string champion)
        {
            for (int i = 0, length = _championIcons.Length; i < length; i++)
            {
                var championIcon = _championIcons[i];
                if (championIcon != null)
                {
                    // Exact string comparison with the icon GameObject's name, so icons must be
                    // named after the champion identifiers.
                    championIcon.SetActive(champion == championIcon.name);
                }
            }
            // Icons are updated before this, so an empty champion also leaves every named icon
            // inactive.
            gameObject.SetActive(!string.IsNullOrEmpty(champion));
        }

        /// <summary>
        /// Restarts the countdown from full even if one is already running, replacing the earlier
        /// cooldown time.
        /// </summary>
        public void ShowCooldown(float cooldownTime)
        {
            _cooldownTime = cooldownTime;
            _cooldownTimeElapsed = 0;
            _cooldownWidget.fillAmount = 1;
            _cooldownWidget.gameObject.SetActive(true);
            _update = UpdateCooldown;
        }

        private void UpdateCooldown()
        {
            _cooldownTimeElapsed += Time.deltaTime;
            // With a 4-second cooldown, after 1 second the fill is 1 - 1/4 = 0.75. A cooldown of 0
            // goes straight to the else branch on the first frame, so the division is never
            // reached.
            if (_cooldownTimeElapsed < _cooldownTime)
            {
                _cooldownWidget.fillAmount = 1 - _cooldownTimeElapsed / _cooldownTime;
            }
            else
            {
                _cooldownWidget.gameObject.SetActive(false);
                // Clearing the delegate ends per-frame work until the next ShowCooldown.
                _update = null;
            }
        }

        private void Awake()
        {
            if (_healthSlider == null)
            {
                Debug.LogError("HealthSlider reference missing", this);
            }
            if (_selectionWidget == null)
            {
                Debug.LogError("SelectionWidget reference missing", this);
            }
            if (_deadWidget == null)
            {
                Debug.LogError("DeadWidget reference missing", this);
            }
            if (_championIcons == null)
            {
                Debug.LogError("ChampionIcons reference missing", this);
            }
            if (_cooldownWidget == null)
            {
                Debug.LogError("CooldownWidget reference missing", this);
            }
        }

        /// <summary>
        /// Runs whatever step _update holds; ShowCooldown sets it and UpdateCooldown clears it.
        /// </summary>
        private void Update()
        {
            _update.SafeInvoke();
        }

        private bool _isDead;
        private float _health;
        private bool _isSelected;
        private Action _update;
        private float _cooldownTime;
        private float _cooldownTimeElapsed;
    }
}
