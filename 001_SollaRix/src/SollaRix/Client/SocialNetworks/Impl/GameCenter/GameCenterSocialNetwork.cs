/*
 * Connects the game to Game Center through Unity's GameCenterPlatform, exposing the signed-in
 * player and friends as social profiles and forwarding achievement progress. Initialize creates
 * the platform and at once starts a login with no callback. Login stores the callback and
 * authenticates the local user. A successful authentication loads friends, and that completion
 * builds Local and Friends and reports true. Alongside this, it waits until AchievementsManager
 * holds the player's achievements before making the initial report. Initialize must run before
 * Login or SilentLogin, because both dereference the platform field it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SollaRix.Client.Extensions;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Assets.Scripts.Client.SocialNetworks;
using Assets.Scripts.UIControllers.Achievements;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Enums.Credentials;

namespace SollaRix.Client.SocialNetworks.Impl.GameCenter
{
    using SocialNetworks = global::SollaRix.Services.Enums.Credentials.SocialNetworks;

    public sealed class GameCenterSocialNetwork : IAchievementNetwork, ISocialNetwork
    {
        /// <summary>
        /// Created in Initialize and null until then.
        /// </summary>
        private GameCenterPlatform _platform;
        /// <summary>
        /// Replaced by every Login call, so a callback from an earlier Login that is still pending
        /// is never invoked.
        /// </summary>
        private Action<ISocialNetwork, bool> _loginCallback;

        //
        // Constructors
        //
        public GameCenterSocialNetwork()
        {
        }

        /// <summary>
        /// Becomes true once OnLoadFriends has built the local profile; nothing in this class sets
        /// Local back to null.
        /// </summary>
        public bool IsAuthorized
        {
            get { return Local != null; }
        }

        #region ISocialNetwork implementation

        /// <summary>
        /// Is user able to interact manually during the login process (i.e. enter password).
        /// </summary>
        public bool IsUserInteractionAvailable
        {
            get { return false; }
        }

        public ISocialNetworkUserProfile Local { get; private set; }

        public List<ISocialNetworkUserProfile> Friends { get; private set; }

        public SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.GameCenter; }
        }

        /// <summary>
        /// Initializes social network.
        /// </summary>
        /// <remarks>
        /// For SocialNetworks that need initialization (i.e. providing endpoints, credentials, etc), 
        /// Initialize function should be used BEFORE any other function.
        /// For more info check <see cref="ISocialNetwork.Initialize"/>
        /// </remarks>
        public void Initialize()
        {
            this._platform = new GameCenterPlatform();
            Debug.Log("Initializing GameCenter");
            // Initialization attempts a login with no callback, so its outcome shows only through
            // Local and IsAuthorized.
            this.Login(null);
        }

        /// <summary>
        /// Logins with certain network.
        /// </summary>
        /// <param name="callback">Callback that indicates if login request is completed. Is true if suceed, otherwise - false.</param>
        public void Login(Action<ISocialNetwork, bool> callback)
        {
            this._loginCallback = callback;
            // The outcome arrives in OnAuthenticate; the stored callback is reported from there on
            // failure or from OnLoadFriends on success.
            _platform.localUser.Authenticate(OnAuthenticate);
        }

        /// <summary>
        /// Logins in silently if user has already authenticated with network before
        /// </summary>
        /// <remarks>
        /// This function is used for SocialNetworks that support interactionless authentication/logins.
        /// </remarks>
        public void SilentLogin()
        {
            this.Login(null);
        }

        public void Logout(Action<ISocialNetwork, bool> callback)
        {
            Debug.LogError("Logout for GameCenterNetwork is not implemented and should never be called!");
        }

        #endregion

        private void OnAuthenticate(bool success)
        {
            Debug.Log(string.Format("OnAuthenticate(success: {0})", success));

            if (success)
            {
                if (_platform.localUser != null)
                {
                    // Local and Friends are filled, and success reported, only when the friend
                    // load completes, not here.
                    _platform.localUser.LoadFriends(OnLoadFriends);
                    // If the player's achievements have not arrived yet, the initial report waits
                    // for the AchievementsReceived event; otherwise it runs right away.
                    if (AchievementsManager.Instance.PlayerAchievementsContainer == null)  
                        AchievementsManager.Instance.AchievementsReceived += OnAchievementsReceived;
                    else
                        MakeInitialReport();
                }
                else
                {
                    Debug.LogError("LocalUser is null!");
                    _loginCallback.SafeInvoke(this, false);
                }
            }
            else
            {
                _loginCallback.SafeInvoke(this, false);
            }
        }

        private void OnLoadFriends(bool success)
        {
            Debug.Log(string.Format("OnLoadFriends(success: {0})", success));

            // Built regardless of the success flag, so a failed friend load still produces a
            // signed-in profile and a true result.
            Local = new GameCenterUserProfile(_platform.localUser);
            // Each platform friend is wrapped in a GameCenterUserProfile, and ToList takes a
            // snapshot of the list at this moment.
            Friends = _platform.localUser.friends.Select(f => (ISocialNetworkUserProfile)new GameCenterUserProfile(f)).ToList();
            this._loginCallback.SafeInvoke(this, true);
        }

        #region IAchievementNetwork implementation

        public void ReportAchievementProgress(SocialNetworkAchievement achievement)
        {
            // Progress is dropped without a message when no login has completed yet.
            if (IsAuthorized)
            {
                // SocialId maps each network type to that network's achievement id; without a Game
                // Center entry the report is skipped and an error is logged.
                if (achievement.SocialId.ContainsKey(SocialNetworkType))
                {
                    // The result comes back asynchronously and is only logged; a failed report is
                    // not retried.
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
            // Unsubscribing first means this subscription runs once and does not fire again on
            // later achievement updates.
            AchievementsManager.Instance.AchievementsReceived -= OnAchievementsReceived;
            MakeInitialReport();
        }

        private void MakeInitialReport()
        {
        }

        #endregion



    }
}
