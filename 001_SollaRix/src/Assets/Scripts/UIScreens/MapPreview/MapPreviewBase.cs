/*
 * Base component for map preview panels. It holds a map-name label and a back button, logs missing
 * references on Awake, and raises BackClick with itself when the button is clicked while active.
 * Calls to Activate and Deactivate must be paired, because each Activate adds another Click
 * handler.
 */
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.UIScreens.MapPreview
{
    public abstract class MapPreviewBase : MonoBehaviour
    {
        [SerializeField]
        private UILabel _mapNameLabel;

        [SerializeField]
        private UIButtonController _backButtonController;

        protected MapPreviewBase()
        {
        }

        public event System.Action<MapPreviewBase> BackClick;

        /// <summary>
        /// Reads and writes the label directly, so _mapNameLabel must be assigned.
        /// </summary>
        public string MapName
        {
            get { return _mapNameLabel.text; }
            set { _mapNameLabel.text = value; }
        }


        protected virtual void Awake()
        {
            if (_mapNameLabel == null)
            {
                Debug.LogError("MapNameLabel reference missing", this);
            }

            if (_backButtonController == null)
            {
                Debug.LogError("BackButtonController reference missing", this);
            }
        }

        private void BackButtonControllerOnClick(UIButtonController uiButtonController)
        {
            BackClick.SafeInvoke(this);
        }

        /// <summary>
        /// Shows the back button and subscribes to its Click; Deactivate undoes both.
        /// </summary>
        public virtual void Activate()
        {
            if (_backButtonController != null)
            {
                _backButtonController.SetActive(true);
                _backButtonController.Click += BackButtonControllerOnClick;
            }
        }

        public virtual void Deactivate()
        {
            if (_backButtonController != null)
            {
                _backButtonController.SetActive(false);
                _backButtonController.Click -= BackButtonControllerOnClick;
            }
        }
    }
}
