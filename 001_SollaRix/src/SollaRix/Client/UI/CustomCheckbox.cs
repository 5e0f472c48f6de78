using System;
using UnityEngine;

namespace SollaRix.Client.UI
{
    /// <summary>
    /// Indicates behavior of custom UI checkbox
    /// </summary>
    public class CustomCheckbox : MonoBehaviour
    {
        /// <summary>
        /// Associated label component
        /// </summary>
        public UILabel Label;    

        /// <summary>
        /// Is fired on UI.onClick event
        /// </summary>
        public event Action<CustomCheckbox> OnClickInvoke;

        /// <summary>
        /// Is fired on UI.onClick event
        /// </summary>
        private void OnClick()
        {
            // Only forwards NGUI's OnClick message to subscribers; with none subscribed the click
            // is ignored.
            if (OnClickInvoke != null)
            {
                OnClickInvoke(this);
            }
        }
    }
}
