/*
 * Adapts a Unity SocialPlatforms user profile to the game's profile interface. Id, Username and
 * Icon are read from the wrapped profile each time, so they reflect whatever the platform
 * currently holds. The interface members are implemented explicitly.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;


namespace SollaRix.Client.SocialNetworks.Impl.GameCenter
{
    public sealed class GameCenterUserProfile : ISocialNetworkUserProfile
    {
        private readonly IUserProfile _userProfile;

        public GameCenterUserProfile(IUserProfile userProfile)
        {
            this._userProfile = userProfile;
        }

        #region ISocialNetworkUserProfile implementation

        public event Action<ISocialNetworkUserProfile, bool> IconLoaded;

        string ISocialNetworkUserProfile.Id
        {
            get { return this._userProfile.id; }
        }

        string ISocialNetworkUserProfile.Username
        {
            get { return this._userProfile.userName; }
        }

        Texture2D ISocialNetworkUserProfile.Icon
        {
            get { return this._userProfile.image; }
        }

        void ISocialNetworkUserProfile.LoadIcon()
        {
        }
        #endregion
    }
}
