/*
 * Friends leaderboard. It starts a scenario that fetches Facebook friends. When the scenario
 * finishes, it builds items sorted by rating from highest to lowest, numbers them from 1 and
 * raises OnDataLoaded. The handler removes itself from the scenario when the scenario finishes.
 */
namespace SollaRix.UIScreens.Builder.Leaderboard.Impl
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using SollaRix.Client.Extensions;
	using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
	using SollaRix.Services.Containers.Credentials;
	using SollaRix.Services.Enums.Credentials;
	using UnityEngine;

	public sealed class SocialNetworkLeaderboard : ILeaderboard
	{
		public event Action<IEnumerable<ILeaderboardItem>> OnDataLoaded;

		void ILeaderboard.LoadDataAsync()
		{
			var getFriendsScenario = new GetSocialNetworkFriendsScenario
			{
				SocialNetworkType = SocialNetworks.Facebook
			};
			getFriendsScenario.Finished += GetFriendsScenarioOnFinished;
			getFriendsScenario.Start();
		}

		/// <summary>
		/// The handler is removed first, so this scenario instance cannot call it twice.
		/// </summary>
		private void GetFriendsScenarioOnFinished(GetSocialNetworkFriendsScenario getSocialNetworkFriendsScenario, SocialNetworks socialNetworkType, IList<FriendInfoContainer> friendInfoContainers)
		{
			getSocialNetworkFriendsScenario.Finished -= GetFriendsScenarioOnFinished;

			// A null list returns without raising OnDataLoaded, so listeners get no callback for
			// this load.
			if (friendInfoContainers == null)
			{
				Debug.LogError("You not just forever alone, but you have no possibility to have some friends. Server says you have null friends and that should be fixed!");
				return;
			}

			// ToList fixes the sorted order so that positions and the raised sequence agree.
			var data = friendInfoContainers.Select(friendContainer => new SocialNetworkLeaderboardItem { Id = friendContainer.Id, Rating = friendContainer.Rating, Username = friendContainer.Name, SocialNetworkId = friendContainer.FriendId, SocialNetworkType = socialNetworkType}).OrderByDescending(friend => friend.Rating).ToList();
			foreach (SocialNetworkLeaderboardItem item in data)
			{
				// Position is the sorted index plus one; for example, ratings 50, 30, 30 give 1,
				// 2, 3, with the stable sort keeping tied friends in their received order.
				item.Position = data.IndexOf(item) + 1;
			}
			this.OnDataLoaded.SafeInvoke(data.Cast<ILeaderboardItem>());
		}
	}
}
