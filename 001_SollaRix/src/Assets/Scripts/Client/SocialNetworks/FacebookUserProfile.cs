/*
 * Wraps a Facebook user id and display name as a social network profile and fetches its avatar
 * from the Graph API picture endpoint. LoadIcon starts a coroutine on the GameLogic instance. The
 * coroutine builds the URL, creates a texture whose size and format come from the GameConst asset,
 * waits for the download, fills the texture and raises IconLoaded. Icon is assigned before the
 * download finishes, so anyone reading it early gets the blank texture until IconLoaded fires.
 */
using System;
using System.Collections;
using Facebook;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.SocialNetworks;
using UnityEngine;

namespace Assets.Scripts.Client.SocialNetworks
{
    public class FacebookUserProfile : ISocialNetworkUserProfile
    {
        public FacebookUserProfile(string id, string username)
        {
            Id = id;
            Username = username;
        }

        #region ISocialNetworkUserProfile implementation

        public event Action<ISocialNetworkUserProfile, bool> IconLoaded;

        public string Id { get; private set; }
        public string Username { get; private set; }
        public Texture2D Icon { get; private set; }

        public void LoadIcon()
        {
            GameLogic.Instance.StartCoroutine(LoadPicture());
        }

        #endregion

        private IEnumerator LoadPicture()
        {
            var www = new WWW(GetAvatarURL(Id, "square"));
            Icon = new Texture2D(
                SingletonResourcesAsset<GameConst>.Instance.FacebookLeaderboardAvatarSize,
                SingletonResourcesAsset<GameConst>.Instance.FacebookLeaderboardAvatarSize,
                SingletonResourcesAsset<GameConst>.Instance.FacebookLeaderboardAvatarFormat,
                false);
            yield return www;

            www.LoadImageIntoTexture(Icon);

            // Subscribers get this profile after LoadImageIntoTexture has put the downloaded image
            // into the texture created above.
            IconLoaded.SafeInvoke(this, Icon != null);
        }

        private static string GetAvatarURL(String facebookId, String type = null, int? width = null, int? height = null)
        {
            // For id "123" with only type "square" given, the result is the base URL plus
            // "&type=square&return_ssl_resources=1&access_token=" and the current token. Width and
            // height are left out when null, and each parameter starts with "&" because the base
            // already holds the "?".
            string url = string.Format("https://graph.facebook.com/{0}/{1}", facebookId, "picture?g");

            string query = width.HasValue ? "&width=" + width : String.Empty;
            query += height.HasValue ? "&height=" + height : String.Empty;
            query += type != null ? "&type=" + type : String.Empty;
            query += string.Format("&return_ssl_resources=1&access_token={0}", FB.AccessToken);

            url += query;
            return url;
        }
    }
}
