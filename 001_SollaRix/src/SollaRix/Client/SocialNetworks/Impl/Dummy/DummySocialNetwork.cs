using System;
using System.Collections.Generic;

using SollaRix.Client.Extensions;
using SollaRix.Services.Enums.Credentials;
using UnityEngine;

namespace SollaRix.Client.SocialNetworks.Impl.Dummy
{
    public sealed class DummySocialNetwork : ISocialNetwork
    {
        public bool IsUserInteractionAvailable
        {
            // Always false.
            get { return false; }
        }

        public SollaRix.Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; set; }

        public ISocialNetworkUserProfile Local { get; private set; }

        public List<ISocialNetworkUserProfile> Friends { get; private set; }

        public void Initialize()
        {

        }

        public void Login(Action<ISocialNetwork, bool> callback)
        {
            // A new random Id is generated on each login, so the local user's id differs from one
            // login to the next.
            Local = new DummySocialNetworkUserProfile()
            {
                Id = Guid.NewGuid().ToString(),
                Username = "Nobody Noone"
            };

            Friends = new List<ISocialNetworkUserProfile>();
            // Reports success through the callback at once, on the calling thread.
            callback.SafeInvoke(this, true);
        }

        public void SilentLogin()
        {
            // Only logs. Local is not set, so only Login produces a profile.
            Debug.Log("SilentLogin for DummySocialNetwork");
        }

        public void Logout(Action<ISocialNetwork, bool> callback)
        {
            // Only the profile is cleared. Friends keeps the list from the last login.
            Local = null;
            callback.SafeInvoke(this, true);
        }
    }
}
