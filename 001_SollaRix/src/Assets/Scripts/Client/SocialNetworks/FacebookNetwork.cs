using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Client.SocialNetworks;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.SocialNetworks;
using SollaRix.Services.Enums.Credentials;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;
using Debug = UnityEngine.Debug;

// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Client.SocialNetworks
{
    using SocialNetworks = global::SollaRix.Services.Enums.Credentials.SocialNetworks;

    /// <summary>
    /// Provides login flow and profile to Unity Facebook Sdk
    /// </summary>
    public class FacebookNetwork : ISocialNetwork
    {
        /// <summary>
        /// Both names are checked against the granted list from /me/permissions, and the same
        /// array, joined with ", ", is the scope string passed to FB.Login.
        /// </summary>
        private readonly string[] _requiredPermissions = { "public_profile", "user_friends" };

        /// <summary>
        /// Held across the chain of Graph callbacks so the final step can report to the caller;
        /// only CacheProfiles clears it after success.
        /// </summary>
        private Action<ISocialNetwork, bool> _onLoginOuterCallback;

        //
        // Constructors
        //
        public FacebookNetwork()
        {
        }

        /// <summary>
        /// Is user able to interact manually during the login process (i.e. enter password).
        /// </summary>
        public bool IsUserInteractionAvailable
        {
            get { return true; }
        }

        public SocialNetworks SocialNetworkType
        {
            get { return SocialNetworks.Facebook; }
        }

        public ISocialNetworkUserProfile Local { get; private set; }

        public List<ISocialNetworkUserProfile> Friends { get; private set; }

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
            // FB.Init runs only once per process; a second Initialize call does nothing and
            // OnInitComplete does not fire again.
            if (!FB.IsInitialized)
            {
                FB.Init(OnInitComplete);
            }
        }

        private void OnInitComplete()
        {
            if (FB.IsLoggedIn)
            {
                Debug.Log("FacebookSDK logged in automatically");
            }
        }

        /// <summary>
        /// Logins with certain network.
        /// </summary>
        /// <param name="callback">Callback that indicates if login request is completed. Is true if suceed, otherwise - false.</param>
        public void Login(Action<ISocialNetwork, bool> callback)
        {
            this._onLoginOuterCallback = callback;

            // A session restored by the SDK skips FB.Login; with no cached profile the flow starts
            // at OnLoggedIn with an empty, error-free result so permissions are still checked.
            if (FB.IsLoggedIn)
            {
                if (Local == null)
                {
                    OnLoggedIn(new FBResult(string.Empty, null));
                }
                else
                {
                    // With a profile already cached the new callback is stored but never invoked.
                    Debug.LogWarning(string.Format("Calling FacebookNetwork.Login with callback: {0}, while already logged in.", callback));
                }
            }
            else
            {
                FB.Login(string.Join(", ", _requiredPermissions), OnLoggedIn);
            }
        }


        public void SilentLogin()
        {
            Debug.Log("SilentLogin for Facebook");
        }

        /// <summary>
        /// Silently logs out of social network.
        /// </summary>
        /// <remarks>
        /// This function is used for SocialNetworks that support interactionless authentication/logins.
        /// If there was no previous interactionless login to network, callback returns true.
        /// Social network should be able to log user out without user interaction, so it should not be confused with Login.
        /// If you need user interaction in process of logging out, you might need to implement you own interface 
        /// that might behave exactly like Login in particular network.
        /// </remarks>
        /// <param name="callback">Callback that indicates if logout request is completed. Is true if suceed, otherwise - false.</param>
        public void Logout(Action<ISocialNetwork, bool> callback)
        {
            // Local is cleared but Friends keeps the last list. Error paths pass a null callback
            // here, which SafeInvoke is relied on to ignore.
            FB.Logout();
            Local = null;
            callback.SafeInvoke(this, true);
        }

        private void OnLoggedIn(FBResult result)
        {
            // Each Graph step checks the session again first, because it can end while a request
            // is in flight.
            if (!FB.IsLoggedIn)
            {
                Debug.LogError("Player is not logged in after LoginOperation");
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            if (result.Error != null)
            {
                // On an error the session is closed before the failure is reported, so the next
                // Login calls FB.Login again instead of reusing this session.
                Logout(null);
                Debug.LogError(string.Format("Error: {0}", result.Error));
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            Debug.Log("User logged into facebook");

            FB.API("/me/permissions", HttpMethod.GET, CheckPermissions);
        }

        private void CheckPermissions(FBResult result)
        {
            if (!FB.IsLoggedIn)
            {
                Debug.LogError("Player is not logged in after CheckPermission");
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            if (result.Error != null)
            {
                Logout(null);
                Debug.LogError(string.Format("Error: {0}", result.Error));
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            // Any required permission not marked "granted" sends the flow to revoke all
            // permissions and then end the login. The list is parsed again for the log message.
            if (_requiredPermissions.Except(DeserializeJSONPermissions(result.Text)).Any())
            {
                FB.API("/me/permissions", HttpMethod.DELETE, OnRevokeAllPermissions);
                Debug.Log("Missing following permissions: " + string.Join(", ", _requiredPermissions.Except(DeserializeJSONPermissions(result.Text)).ToArray()));
            }
            else
            {
                // One request returns the player's name and the friends edge, so the local profile
                // and friends are built from the same response.
                FB.API("/me?fields=id,name,friends.fields(name,id)", HttpMethod.GET, CacheProfiles);
            }
        }

        private void OnRevokeAllPermissions(FBResult result)
        {
            if (!FB.IsLoggedIn)
            {
                Debug.LogError("Player is not logged in after OnRevokeAllpermissions");
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            if (result.Error != null)
            {
                Logout(null);
                Debug.LogError(string.Format("Error: {0}", result.Error));
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            var data = Json.Deserialize(result.Text) as Dictionary<string, object>;

            if (data == null || !data.ContainsKey("success"))
            {
                Logout(null);
                Debug.LogError("OnRevokeAllPermissions response object either is null or doesn't contain required data");
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            // The success flag is accepted as a boolean or as the string "true", since the
            // response may give either.
            if (data["success"].Equals(true) || data["success"].Equals("true"))
            {
                // After a successful revoke the session is closed and the login reported as failed,
                // so the next Login asks for the permissions again.
                Logout(null);
                Debug.LogError("Required permissions were declined.");
                _onLoginOuterCallback.SafeInvoke(this, false);
            }
            else
            {
                Logout(null);
                Debug.LogError("Unable to revoke permissions.");
                _onLoginOuterCallback.SafeInvoke(this, false);
            }
        }

        /// <summary>
        /// The session is not checked again here, and an error does not log out, unlike the earlier
        /// steps.
        /// </summary>
        private void CacheProfiles(FBResult result)
        {
            if (result.Error != null)
            {
                Debug.LogError(result.Error);
                _onLoginOuterCallback.SafeInvoke(this, false);
                return;
            }

            var profile = DeserializeJSONProfile(result.Text);

            // The id comes from the SDK session, not from the response; only the name is read from
            // the JSON.
            Local = new FacebookUserProfile(FB.UserId, profile["name"]);

            var friends = DeserializeJSONFriends(result.Text);

            Friends = new List<ISocialNetworkUserProfile>();

            // Each friend entry must be a dictionary with string "id" and "name" values, or the
            // casts throw.
            foreach (Dictionary<string, object> friend in friends)
            {
                var friendProfile = new FacebookUserProfile((string) friend["id"], (string) friend["name"]);
                Friends.Add(friendProfile);
            }

            // The callback is cleared only after it has been invoked, so a re-entrant Login from
            // inside it is overwritten by this assignment.
            _onLoginOuterCallback.SafeInvoke(this, true);
            _onLoginOuterCallback = null;
        }

        private static Dictionary<string, string> DeserializeJSONProfile(string response)
        {
            var responseObject = Json.Deserialize(response) as Dictionary<string, object>;
            object nameH;
            var profile = new Dictionary<string, string>();

            if (responseObject.TryGetValue("name", out nameH))
            {
                profile["name"] = (string) nameH;
            }

            return profile;
        }

        private static IEnumerable<object> DeserializeJSONFriends(string response)
        {
            var responseObject = Json.Deserialize(response) as Dictionary<string, object>;
            object friendsH;
            var friends = new List<object>();


            // Entries from "invitable_friends" come first and "friends" entries are appended to
            // them; when only "friends" is present it is added to the empty list.
            if (responseObject.TryGetValue("invitable_friends", out friendsH))
            {
                friends = (List<object>) ((Dictionary<string, object>) friendsH)["data"];
            }
            if (responseObject.TryGetValue("friends", out friendsH))
            {
                friends.AddRange((List<object>) ((Dictionary<string, object>) friendsH)["data"]);
            }

            return friends;
        }

        private static IEnumerable<string> DeserializeJSONPermissions(string response)
        {
            var responseObject = Json.Deserialize(response) as Dictionary<string, object>;
            if (responseObject == null)
            {
                return null;
            }

            if (!responseObject.ContainsKey("data"))
            {
                return null;
            }

            var dataList = responseObject["data"] as List<object>;

            // Only entries with status "granted" count; declined permissions are left out, so they
            // show up as missing.
            return dataList == null
                ? null
                : dataList.Cast<Dictionary<string, object>>()
                    .Where(x => x.ContainsKey("permission") && x.ContainsKey("status") && x["status"].Equals("granted"))
                    .Select(x => (string)x["permission"]);
        }
    }
}
