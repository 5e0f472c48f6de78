/*
 * Connects the game to Google Play Games on Android, exposing the signed-in player and friends as
 * profiles and forwarding achievement progress. Initialize builds a configuration with an
 * invitation handler, activates the PlayGamesPlatform instance and authenticates silently if a
 * PlayerPrefs flag records an earlier successful login. Login stores the callback and
 * authenticates the local user. OnAuthenticate then loads friends and schedules the initial
 * achievement report, and OnLoadFriends fills the profiles, sets the flag and reports success.
 * Failed authentication and Logout clear the flag, so the next start skips the silent sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.SocialNetworks;
using Assets.Scripts.UIControllers.Achievements;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using SollaRix.Client.Extensions;
using SollaRix.Client.SocialNetworks;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Enums.Credentials;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using Debug = UnityEngine.Debug;

namespace SollaRix.Client.SocialNetworks.Impl.GooglePlus
{
    using SocialNetworks = global::SollaRix.Services.Enums.Credentials.SocialNetworks;

    public sealed class GooglePlusAndroidSocialNetwork : IAchievementNetwork, ISocialNetwork
    {
        /// <summary>
        /// PlayerPrefs key for the saved login flag: set to 1 after friends load and to 0 after a
        /// failure or logout; a missing key reads as 0.
        /// </summary>
        private const string PlayerPrefsKey = "{81F6C108-37FB-4F1B-9104-E355BF44C5C9}";

        private ISocialNetworkUserProfile _local;
        private List<ISocialNetworkUserProfile> _friends;
        /// <summary>
        /// Replaced by each Login call; the silent authentication in Initialize does not touch it.
        /// </summary>
        private Action<ISocialNetwork, bool> _loginCallback;
        /// <summary>
        /// Set in Initialize; Login, Logout and progress reporting dereference it, so Initialize
        /// must come first.
        /// </summary>
        private GooglePlayGames.PlayGamesPlatform _platform;

        //
        // ISocialNetwork implementation
        //

        #region ISocialNetwork implementation

        public bool IsAuthorized
        {
            // True after OnLoadFriends builds the local profile, false again after Logout.
            get { return _local != null; }
        }
        /// <summary>
        /// Is user able to interact manually during the login process (i.e. enter password).
        /// </summary>
        bool ISocialNetwork.IsUserInteractionAvailable
        {
            get { return true; }
        }

        public SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.GooglePlus; }
        }

        ISocialNetworkUserProfile ISocialNetwork.Local
        {
            get { return _local; }
        }

        List<ISocialNetworkUserProfile> ISocialNetwork.Friends
        {
            get { return _friends; }
        }

        void ISocialNetwork.SilentLogin()
        {
            // Takes the same localUser.Authenticate path as Login, with no callback, rather than
            // the silent Authenticate call used in Initialize.
            Login(null);
        }

        /// <summary>
        /// Initializes social network.
        /// </summary>
        /// <remarks>
        /// For SocialNetworks that need initialization (i.e. providing endpoints, credentials, etc), 
        /// Initialize function should be used BEFORE any other function.
        /// For more info check <see cref="ISocialNetwork.Initialize"/>
        /// </remarks>
        void ISocialNetwork.Initialize()
        {
            var config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().WithInvitationDelegate(OnInvitation).Build();
            // The configuration is applied here, before Instance is read on the next lines, so the
            // invitation handler is in place.
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            _platform = PlayGamesPlatform.Instance;
            
            // On a first launch the key is absent and GetInt returns 0, so no authentication
            // happens until Login is called.
            var isUserLoggedInBefore = PlayerPrefs.GetInt(PlayerPrefsKey, 0) != 0;
            if (isUserLoggedInBefore)
            {
                // Shares OnAuthenticate with Login; if it fails the flag is reset to 0 and later
                // launches skip this step until a login succeeds again.
                _platform.Authenticate(OnAuthenticate, silent: true);
            }
        }

        /// <summary>
        /// Logins with certain network.
        /// </summary>
        /// <param name="callback">Callback that indicates if login request is completed. Is true if suceed, otherwise - false.</param>
        void ISocialNetwork.Login(Action<ISocialNetwork, bool> callback)
        {
            Login(callback);
        }

        void ISocialNetwork.Logout(Action<ISocialNetwork, bool> callback)
        {
            _local = null;
            // Only the local profile is cleared, so Friends still returns the last loaded list
            // after signing out.
            _platform.SignOut();
            
            // With the flag at 0, the next Initialize will not sign in silently.
            PlayerPrefs.SetInt(PlayerPrefsKey, 0);

            callback.SafeInvoke(this, true);
        }

        #endregion

        private void Login(Action<ISocialNetwork, bool> callback)
        {
            _loginCallback = callback;
            _platform.localUser.Authenticate(OnAuthenticate);
        }

        private void OnInvitation(Invitation invitation, bool shouldAutoAccept)
        {
            Debug.Log(string.Format("OnInvitation(invitation: {0}, shouldAutoAccept: {1})", invitation, shouldAutoAccept));
        }

        private void OnAuthenticate(bool success)
        {
            Debug.Log(string.Format("OnAuthenticate(success: {0})", success));

            if (success)
            {
                if (_platform.localUser != null)
                {
                    // Profiles are built and success reported when the friend load completes; the
                    // achievement report runs now or when AchievementsReceived fires.
                    _platform.localUser.LoadFriends(OnLoadFriends);
                    if (AchievementsManager.Instance.PlayerAchievementsContainer == null)
                        AchievementsManager.Instance.AchievementsReceived += OnAchievementsReceived;
                    else
                        MakeInitialReport();
                }
                else
                {
                    Debug.LogError("LocalUser is null!");
                    // Clearing the flag here keeps a broken session from triggering silent sign-in
                    // on the next start.
                    PlayerPrefs.SetInt(PlayerPrefsKey, 0);
                    _loginCallback.SafeInvoke(this, false);
                }
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPrefsKey, 0);
                _loginCallback.SafeInvoke(this, false);
            }
        }

        private void OnLoadFriends(bool success)
        {
            Debug.Log(string.Format("OnLoadFriends(success: {0})", success));

            // Built regardless of the success flag, so a failed friend load still counts as a
            // login.
            _local = new GooglePlusAndroidSocialNetworkUserProfile(_platform.localUser);
            _friends = _platform.localUser.friends.Select(f => (ISocialNetworkUserProfile)new GooglePlusAndroidSocialNetworkUserProfile(f)).ToList();
            // Set only here, once the profiles exist; Initialize reads this value on the next
            // launch.
            PlayerPrefs.SetInt(PlayerPrefsKey, 1);
            _loginCallback.SafeInvoke(this, true);
        }

        #region IAchievementNetwork implementation

        public void ReportAchievementProgress(SocialNetworkAchievement achievement)
        {
            if (IsAuthorized)
            {
                // SocialId maps each network type to its achievement id; achievements without a
                // Google Play entry are skipped with an error.
                if (achievement.SocialId.ContainsKey(SocialNetworkType))
                {
                    // The result comes back asynchronously and is only logged, with no retry.
                    _platform.ReportProgress(achievement.SocialId[SocialNetworkType], achievement.Progress, success =>
                    {
                        Debug.Log(success
                            ? string.Format("Successfully reported progress to SocialNetwork: {0} for achievement: {1} with id: {2}",
                            SocialNetworkType, achievement.Name, achievement.SocialId[SocialNetworkType])
                            : string.Format("Failed to report progress to SocialNetwork: {0} for achievement: {1} with id: {2}",
                            SocialNetworkType, achievement.Name, achievement.SocialId[SocialNetworkType]));
                    });
                }
                else
                    Debug.LogErrorFormat("Unable to report achievement progress for achievement {0}. It's SocialId is not set.", achievement.Name);
            }
        }

        private void OnAchievementsReceived(PlayerAchievementsContainer playerAchievementsContainer)
        {
            // Removes the subscription before reporting, so the initial report runs once per
            // subscription.
            AchievementsManager.Instance.AchievementsReceived -= OnAchievementsReceived;
            MakeInitialReport();
        }

        private void MakeInitialReport()
        {
        }

        #endregion
    }
}
