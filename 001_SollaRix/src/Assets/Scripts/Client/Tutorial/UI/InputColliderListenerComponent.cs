/*
 * Relays an OnClick message sent to this GameObject as ClickEvent, passing this component; the
 * empty default delegate keeps the event non-null.
 */
using System;
using SollaRix.Client.Extensions;
using UnityEngine;

namespace Assets.Scripts.Client.Tutorial.UI
{
    public sealed class InputColliderListenerComponent : MonoBehaviour
    {
        public event Action<InputColliderListenerComponent> ClickEvent = delegate { };

        private void OnClick()
        {
            ClickEvent.SafeInvoke(this);
        }
    }
}
