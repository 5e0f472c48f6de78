using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.UI;
using UnityEngine;

namespace SollaRix.Services.Messages
{
    /// <summary>
    /// The chat's send button: a click on its object, delivered by the UI as an OnClick message,
    /// plays the tap sound and raises onButtonClick while the component is enabled.
    /// </summary>
    public sealed class SendMessageButton : MonoBehaviour
    {
        public event Action onButtonClick;

        public void OnClick()
        {
            if (enabled)
            {
                MusicManager.PlayButtonTapSound();
                GameUI.OnUIActivated();
                onButtonClick.SafeInvoke();
            }
        }
    }
}
