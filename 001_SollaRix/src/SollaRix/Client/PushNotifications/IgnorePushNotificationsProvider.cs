/*
 * Provider that reports a fixed token at once and only logs when asked to clear.
 */
using SollaRix.Client.Extensions;
using System;
using UnityEngine;


namespace SollaRix.Client.PushNotifications
{
    internal sealed class IgnorePushNotificationsProvider : IPushNotificationsProvider
    {
        string IPushNotificationsProvider.Token
        {
            get { return this.token; }
        }

        void IPushNotificationsProvider.Initialize(Action<string> initialized, string id = null)
        {
            // Calls back synchronously inside Initialize with the fixed token; the id argument is
            // ignored.
            this.token = "Editor: inititalized";
            initialized.SafeInvoke(this.token);
        }
        void IPushNotificationsProvider.Clear()
        {
            Debug.Log("Editor: pushes cleared.");
        }

        private string token = "Editor: not inititalized";
    }
}
