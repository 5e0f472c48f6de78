/*
 * Leaderboard entry from a social network that, besides the base row data, finds the matching
 * profile and puts its icon on the row. The profile is the local user's when the ids match, and
 * otherwise the friend with that id. If the icon is missing, it is requested and IconLoaded is
 * subscribed. The handler removes itself after one call, and StopIconDownloading removes it
 * earlier so a late icon is not shown.
 */
using System.Linq;
using SollaRix.Client.SocialNetworks;
using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
using UnityEngine;

namespace SollaRix.UIScreens.Builder.Leaderboard.Impl
{
	public sealed class SocialNetworkLeaderboardItem : CommonLeaderboardItem
	{
		private LeaderboardItemView _view;

		public SocialNetworkLeaderboardItem()
		{ }

		/// <summary>
		/// Id of the item in social network's profile
		/// </summary>
		public string SocialNetworkId { get; set; }

		/// <summary>
		/// The type of social network item belong to
		/// </summary>
		public Services.Enums.Credentials.SocialNetworks SocialNetworkType { get; set; }

		public override void SetData(LeaderboardItemView view, bool isPlayerItem, Color backgroundColor)
		{
			base.SetData(view, isPlayerItem, backgroundColor);

			var socialNetwork = SocialNetworksManagerComponent.Instance.Manager.GetSocialNetwork(SocialNetworkType);
			if (socialNetwork == null)
			{
				Debug.Log(string.Format("No network found for {0}", SocialNetworkType));
				return;
			}

			var profile = socialNetwork.Local.Id == SocialNetworkId
				? socialNetwork.Local
				: socialNetwork.Friends.FirstOrDefault(f => f.Id == SocialNetworkId);
			if (profile == null)
			{
				Debug.LogError(string.Format("No profile found in social network {0} for {1}",
				                                       SocialNetworkType,
				                                       SocialNetworkId));
				return;
			}

			// Kept for the icon callback; set only once a profile is found.
			_view = view;

			if (profile.Icon == null)
			{
				profile.LoadIcon();
				profile.IconLoaded += ProfileOnIconLoaded;
			}
			else
			{
				// The icon is already present, so it is applied at once through the same handler,
				// whose unsubscribe then removes nothing.
				ProfileOnIconLoaded(profile, true);
			}
		}

		public override void StopIconDownloading()
		{
			base.StopIconDownloading();

			var socialNetwork = SocialNetworksManagerComponent.Instance.Manager.GetSocialNetwork(SocialNetworkType);
			if (socialNetwork == null)
			{
				Debug.Log(string.Format("No network found for {0}", SocialNetworkType));
				return;
			}
			
			var profile = socialNetwork.Local.Id == SocialNetworkId
				? socialNetwork.Local
				: socialNetwork.Friends.FirstOrDefault(f => f.Id == SocialNetworkId);
			if (profile == null)
			{
				Debug.LogError(string.Format("No profile found in social network {0} for {1}",
				                                       SocialNetworkType,
				                                       SocialNetworkId));
				return;
			}
			
			// Uses the same profile lookup as SetData, so the handler is removed from the profile
			// it was added to.
			profile.IconLoaded -= ProfileOnIconLoaded;
		}

		private void ProfileOnIconLoaded(ISocialNetworkUserProfile profile, bool success)
		{
			// Removed first so each subscription delivers at most one icon.
			profile.IconLoaded -= ProfileOnIconLoaded;
			if (success)
			{
				_view.SetIcon(profile.Icon);
			}
			else
			{
				Debug.LogError(string.Format("Unable to load icon for user {0}", Id));
			}
		}
	}
}
