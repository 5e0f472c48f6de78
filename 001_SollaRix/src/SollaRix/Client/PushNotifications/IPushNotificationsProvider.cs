/*
 * A push provider that is initialized with a callback and an optional id; it exposes a token and
 * can be cleared.
 */
using System;

namespace SollaRix.Client.PushNotifications
{
    public interface IPushNotificationsProvider
    {
        string Token { get; }
        void Initialize( Action<String> initialized, string id = null);
        void Clear();
    }
}
