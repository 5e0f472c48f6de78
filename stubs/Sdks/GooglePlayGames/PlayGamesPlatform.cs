// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames.PlayGamesPlatform): not the real plugin.
// No Google service is reached: signing in signs in the one local user named by SOLLARIX_SOCIAL_USER (friends from
// SOLLARIX_SOCIAL_FRIENDS) and fails when none is set.
using System;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform _instance;

        private readonly PlayGamesLocalUser _localUser = new PlayGamesLocalUser();

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return _instance ?? (_instance = new PlayGamesPlatform()); }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            // The configuration is ignored, unlike the plugin, which builds its client from it.
            // Any earlier instance is replaced here by a fresh, signed-out one.
            _instance = new PlayGamesPlatform();
        }

        public ILocalUser localUser
        {
            get { return _localUser; }
        }

        /// <summary>
        /// silent only changes what the real plugin shows; the stand-in shows nothing either way.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent)
        {
            _localUser.Authenticate(callback);
        }

        public void SignOut()
        {
            _localUser.SignOut();
        }

        /// <summary>
        /// Succeeds for a signed-in user; the progress goes to the log only.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // Any non-empty id succeeds while signed in, whether or not such an achievement
            // exists; in the plugin the answer comes from the Google service.
            bool success = _localUser.authenticated && !string.IsNullOrEmpty(achievementID);
            if (DebugLogEnabled)
            {
                Debug.Log(string.Format("[Google Play Games stand-in] ReportProgress {0} {1}: {2}", achievementID, progress, success));
            }

            if (callback != null)
            {
                callback(success);
            }
        }

        private class PlayGamesUserProfile : IUserProfile
        {
            public PlayGamesUserProfile(string id, string userName, bool isFriend)
            {
                this.id = id;
                this.userName = userName;
                this.isFriend = isFriend;
            }

            public string id { get; protected set; }
            public string userName { get; protected set; }
            public bool isFriend { get; private set; }

            /// <summary>
            /// No pictures: the profile has none.
            /// </summary>
            public Texture2D image
            {
                get { return null; }
            }
        }

        private sealed class PlayGamesLocalUser : PlayGamesUserProfile, ILocalUser
        {
            public PlayGamesLocalUser()
                : base(string.Empty, string.Empty, false)
            {
                friends = new IUserProfile[0];
            }

            public bool authenticated { get; private set; }

            public IUserProfile[] friends { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                // Each call reads the environment again, so a later sign-in can switch to another
                // user or fail. The plugin signs in a Google account.
                var user = SocialUserSetting.Local;
                authenticated = user != null;
                id = authenticated ? user.Id : string.Empty;
                userName = authenticated ? user.Name : string.Empty;
                if (!authenticated)
                {
                    Debug.Log(string.Format("[Google Play Games stand-in] no local user: set {0}", SocialUserSetting.UserVariable));
                }

                if (callback != null)
                {
                    callback(authenticated);
                }
            }

            public void LoadFriends(Action<bool> callback)
            {
                friends = authenticated
                    ? SocialUserSetting.Friends.Select(f => (IUserProfile)new PlayGamesUserProfile(f.Id, f.Name, true)).ToArray()
                    : new IUserProfile[0];
                if (callback != null)
                {
                    callback(authenticated);
                }
            }

            public void SignOut()
            {
                authenticated = false;
                id = string.Empty;
                userName = string.Empty;
                friends = new IUserProfile[0];
            }
        }
    }
}
