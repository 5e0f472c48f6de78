using System;
using UnityEngine;

namespace SollaRix.Client.SocialNetworks.Impl.Dummy
{
    /// <summary>
    /// Plain profile data for the dummy network. It has no icon source, so Icon stays null unless a
    /// caller assigns it, and LoadIcon throws NotSupportedException, which means callers must not
    /// request an icon.
    /// </summary>
    public sealed class DummySocialNetworkUserProfile : ISocialNetworkUserProfile
    {
        public string Id { get; set; }

        public string Username { get; set; }

        public Texture2D Icon { get; set; }
        public event Action<ISocialNetworkUserProfile, bool> IconLoaded;

        public void LoadIcon()
        {
            throw new NotSupportedException("The dummy social network has no user icons.");
        }
    }
}
