// Stand-in for the Unity engine (not the engine): the social platform interfaces and Game Center.
// Sign-in signs in the one local user named by SOLLARIX_GAMECENTER_USER and fails when none is set.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void LoadFriends(Action<bool> callback);
        IUserProfile[] friends { get; }
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    using UnityEngine.SocialPlatforms;

    public class GameCenterPlatform : ISocialPlatform
    {
        private readonly LocalUser m_LocalUser = new LocalUser();

        public ILocalUser localUser { get { return m_LocalUser; } }

        /// <summary>Succeeds for a signed-in user; nothing is sent anywhere.</summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null) callback(m_LocalUser.authenticated && !string.IsNullOrEmpty(achievementID));
        }

        private sealed class LocalUser : ILocalUser
        {
            private string m_Name = string.Empty;

            public string userName { get { return m_Name; } }
            public string id { get { return authenticated ? "G:" + m_Name : "0"; } }
            public bool isFriend { get { return false; } }
            public Texture2D image { get { return null; } }
            public IUserProfile[] friends { get; private set; } = new IUserProfile[0];
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                string user = Environment.GetEnvironmentVariable("SOLLARIX_GAMECENTER_USER");
                authenticated = !string.IsNullOrEmpty(user);
                m_Name = authenticated ? user : string.Empty;
                if (callback != null) callback(authenticated);
            }

            public void LoadFriends(Action<bool> callback)
            {
                // The friend list is always emptied and the callback reports only whether a user
                // is signed in, unlike Unity's Game Center platform, which loads the player's
                // actual friends.
                friends = new IUserProfile[0];
                if (callback != null) callback(authenticated);
            }
        }
    }
}
