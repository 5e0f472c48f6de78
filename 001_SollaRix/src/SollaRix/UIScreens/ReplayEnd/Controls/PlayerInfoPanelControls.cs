/*
 * Summary panel for one player that adds a rating change to the defender panel controls. Setting
 * Rating stores the value and writes it with invariant culture, so the digits do not depend on the
 * device's locale.
 */
namespace SollaRix.UIScreens.ReplayEnd.Controls {
    using System;
    using System.Globalization;
    using UnityEngine;
    using Replay.Controls;

    [Serializable]
    public sealed class PlayerInfoPanelControls : DefenderPanelControls {
        public UILabel RatingLabel;

        private int _rating;

        public int Rating {
            get {
                return _rating;
            }

            set {
                _rating = value;
                if (RatingLabel != null) {
                    RatingLabel.text = value.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Runs the base checks first, then logs an error if the rating label is missing.
        /// </summary>
        public override void ValidateReferences(UnityEngine.Object context) {
            base.ValidateReferences(context);

            if (RatingLabel == null) {
                Debug.LogError("RatingLabel reference missing!", context);
            }
        }
    }
}
