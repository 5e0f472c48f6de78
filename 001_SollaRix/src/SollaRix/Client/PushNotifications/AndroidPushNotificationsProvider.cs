/*
 * Registers the device with GCM for push messages and keeps the resulting token. The constructor
 * installs error and unregister callbacks. Initialize installs a one-shot registration callback
 * and then starts registration with the given sender id.
 */
using SollaRix.Client.Extensions;
using System;
using UnityEngine;



namespace SollaRix.Client.PushNotifications
{
    public sealed class AndroidPushNotificationsProvider : IPushNotificationsProvider
    {
        string IPushNotificationsProvider.Token
        {
            get { return this.token; }
        }

        public AndroidPushNotificationsProvider()
        {
            GCM.Initialize();
            GCM.SetErrorCallback(this.OnError);
            GCM.SetUnregisteredCallback(this.OnUnregister);
        }

        void IPushNotificationsProvider.Initialize(Action<string> initialized, string senderId)
        {
            // The callback ignores its argument and reads the id from GCM, then passes it on and
            // removes itself, so later registrations do not call initialized again.
            GCM.SetRegisteredCallback(id =>
            {
                this.token = GCM.GetRegistrationId();
                initialized.SafeInvoke(this.token);
                GCM.SetRegisteredCallback(null);
            });

            GCM.Register(new string[] { senderId });
        }

        void IPushNotificationsProvider.Clear()
        {
        }

        private void OnError(string error)
        {
            Debug.LogError("Push notifications error: " + error);
        }

        private void OnUnregister(string registrationId)
        {
            this.token = string.Empty;
        }

        private string token = "Not initialized";
    }
}
