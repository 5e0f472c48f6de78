/*
 * Extends the PvE map preview with the map's level and the rating the player would gain or lose.
 * Each property stores its value first. It then writes the value to its label using the current
 * culture, and skips the label when it is not assigned. Awake reports missing labels after the
 * base class has run its own checks.
 */
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts.UIScreens.MapPreview
{
    public class RevengeView : PveView
    {
        [SerializeField] private UILabel _playerLevelLabel;
        [SerializeField] private UILabel _mapRatingGainLabel;
        [SerializeField] private UILabel _mapRatingLossLabel;        

        private int _mapLevel;
        private int _mapRatingGain;
        private int _mapRatingLoss;
        
        /// <summary>
        /// The map level is displayed through _playerLevelLabel.
        /// </summary>
        public int MapLevel
        {
            get { return _mapLevel; }
            set
            {
                _mapLevel = value;
                if (_playerLevelLabel != null)
                {
                    _playerLevelLabel.text = _mapLevel.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        public int MapRatingGain
        {
            get { return _mapRatingGain; }
            set
            {
                _mapRatingGain = value;
                if (_mapRatingGainLabel != null)
                {
                    _mapRatingGainLabel.text = _mapRatingGain.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        public int MapRatingLoss
        {
            get { return _mapRatingLoss; }
            set
            {
                _mapRatingLoss = value;
                if (_mapRatingLossLabel != null)
                {
                    _mapRatingLossLabel.text = _mapRatingLoss.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// The base Awake runs first, so PveView's reference errors are logged before these.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            if (_playerLevelLabel == null)
            {
                Debug.LogError("PlayerLevelLabel reference missing", this);
            }
            if (_mapRatingGainLabel == null)
            {
                Debug.LogError("MapRatingGainLabel reference missing", this);
            }
            if (_mapRatingLossLabel == null)
            {
                Debug.LogError("MapRatingLossLabel reference missing", this);
            }
        }
    }
}
