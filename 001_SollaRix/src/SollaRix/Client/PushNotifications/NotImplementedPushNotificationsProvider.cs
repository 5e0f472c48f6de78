/*
 * Provider whose token is a fixed string and whose Initialize and Clear only log a warning naming
 * the operating system.
 */
using System;
using UnityEngine;




namespace SollaRix.Client.PushNotifications
{
    internal sealed class NotImplementedPushNotificationsProvider : IPushNotificationsProvider
    {
        string IPushNotificationsProvider.Token
        {
            get { return "Not implemented"; }
        }

        /// <summary>
        /// The initialized callback is never called, so anything waiting on it gets no token.
        /// </summary>
        void IPushNotificationsProvider.Initialize(Action<string> initialized, string id = null)
        {
            Debug.LogWarning(string.Format("Push notifications are not implemented for {0}!", SystemInfo.operatingSystem));
        }
        void IPushNotificationsProvider.Clear()
        {
            Debug.LogWarning(string.Format("Push notifications are not implemented for {0}!", SystemInfo.operatingSystem));
        }
    }
}
