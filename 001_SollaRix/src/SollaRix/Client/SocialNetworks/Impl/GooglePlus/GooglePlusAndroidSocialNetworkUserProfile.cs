/*
 * Adapts a Unity SocialPlatforms user profile for Google Play to the game's profile interface. Id,
 * Username and Icon are read from the wrapped profile each time they are accessed. Callers reach
 * these members through the interface type, because they are implemented explicitly.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace SollaRix.Client.SocialNetworks.Impl.GooglePlus
{
    public sealed class GooglePlusAndroidSocialNetworkUserProfile : ISocialNetworkUserProfile
    {
        public event Action<ISocialNetworkUserProfile, bool> IconLoaded;
    
        private readonly IUserProfile _userProfile;
        string ISocialNetworkUserProfile.Id
        {
            get { return _userProfile.id; }
        }

        string ISocialNetworkUserProfile.Username
        {
            get { return this._userProfile.userName; }
        }

        Texture2D ISocialNetworkUserProfile.Icon
        {
            get { return this._userProfile.image; }
        }

        public GooglePlusAndroidSocialNetworkUserProfile(IUserProfile userProfile)
        {
            this._userProfile = userProfile;
        }

        void ISocialNetworkUserProfile.LoadIcon()
        {
        }
    }
}
