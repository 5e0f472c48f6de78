namespace Assets.Scripts.UIControllers
{
    using UnityEngine;
    using SollaRix.Client.UI;

    /// <summary>
    /// Defines the methods that notify Main UI controller about user actions.
    /// </summary>
    public sealed class GameUINotificator : MonoBehaviour
    {
        /// <summary>
        /// Notifies the Main UI controller that it has been clicked.
        /// </summary>
        public void OnClick()
        {
            // NGUI sends these messages even when the component is disabled, so the enabled check
            // is needed.
            if (!this.enabled)
            {
                return;
            }

            GameUI.OnUIActivated();
        }

        /// <summary>
        /// Notifies the Main UI controller that it has been hovered.
        /// </summary>
        /// <param name="isHover">Indicates the hover state.</param>
        public void OnHover(bool isHover)
        {
            // Only hover entry notifies; hover exit does nothing.
            if (!this.enabled || !isHover)
            {
                return;
            }

            GameUI.OnUIActivated();
        }

        /// <summary>
        /// Notifies the Main UI controller that it has been pressed.
        /// </summary>
        /// <param name="isPressed">Indicates the press state.</param>
        public void OnPress(bool isPressed)
        {
            if (!this.enabled)
            {
                return;
            }

            // Notifies on both press and release.
            GameUI.OnUIActivated();
        }
    }
}
