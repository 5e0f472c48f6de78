/*
 * Castle-visit preview that shows the castle owner's level and rating. Each property setter keeps
 * the number even when its label is missing. It writes the number with the current culture only
 * when the label exists. Awake logs every missing label after the base checks.
 */
using System.Globalization;
using UnityEngine;

namespace Assets.Scripts.UIScreens.MapPreview
{
    public class VisitView : MapPreviewBase
    {
        /// <summary>
        /// These are public fields rather than serialized private ones, so code outside this class
        /// can also assign or replace them.
        /// </summary>
        public UILabel CastleOwnerRatingLabel;
        public UILabel CastleOwnerLevelLabel;

        private int _ownerLevel;
        private int _ownerRating;

        public int CastleOwnerLevel
        {
            get { return _ownerLevel; }
            set
            {
                _ownerLevel = value;
                if (CastleOwnerLevelLabel != null)
                {
                    CastleOwnerLevelLabel.text = _ownerLevel.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        public int CastleOwnerRating
        {
            get { return _ownerRating; }
            set
            {
                _ownerRating = value;
                if (CastleOwnerRatingLabel != null)
                {
                    CastleOwnerRatingLabel.text = _ownerRating.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();

            if (CastleOwnerLevelLabel == null)
            {
                Debug.LogError("CastleOwnerLevelLabel reference missing", this);
            }
            if (CastleOwnerRatingLabel == null)
            {
                Debug.LogError("CastleOwnerRatingLabel reference missing", this);
            }
        }
    }
}
