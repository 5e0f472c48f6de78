using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.Buildings.Mines
{
    /// <summary>
    /// Controls 'Nor enough gold/elixir' label.
    /// </summary>
    public sealed class MinesResourceBlockedTextController : MonoBehaviour
    {
        /// <summary>
        /// Reference to <see cref="UILabel"/> component.
        /// </summary>
        public UILabel Label;

        /// <summary>
        /// How long label should be shown.
        /// </summary>
        public float SecondsOnScreen;

        /// <summary>
        /// Text color.
        /// </summary>
        public Color TextColor;

        /// <summary>
        /// Captured from the label's text in Awake, so the label must hold a format string with {0}
        /// for the resource name.
        /// </summary>
        private string _format;
        private float _remains;

        #region Members
        /// <summary>
        /// Inform about resource shortage.
        /// </summary>
        /// <param name="resource">Resource.</param>
        public void Show(ResourceTypes resource)
        {
            // Any resource other than Gold is reported as "elixir".
            this.Label.text = string.Format(this._format, resource == ResourceTypes.Gold ? "gold" : "elixir");
            this.Label.gameObject.SetActive(true);
            // Calling again while shown restarts the full countdown.
            this._remains = this.SecondsOnScreen;
        }
        #endregion

        #region Unity
        private void Awake()
        {
            if (this.Label != null)
            {
                this._format = this.Label.text;
                this.Label.gameObject.SetActive(false);
                this.Label.color = this.TextColor;
                this.Label.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("Label reference missing", this);
            }
        }

        private void Update()
        {
            // A zero or negative remainder means nothing is shown, so the label is not hidden
            // again every frame.
            if (this._remains <= 0f)
            {
                return;
            }

            this._remains -= Time.deltaTime;
            if (this._remains <= 0f)
            {
                this.Label.gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
