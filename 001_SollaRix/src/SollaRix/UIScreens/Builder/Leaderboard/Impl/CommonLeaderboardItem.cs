/*
 * Global top-players leaderboard. CommonLeaderboard asks the network leaderboards handler for the
 * list and turns each response entry into a CommonLeaderboardItem, then raises OnDataLoaded with
 * the resulting sequence. CommonLeaderboardItem has public setters for position, rating, name and
 * id, exposes them read-only through explicit ILeaderboardItem members, and fills a
 * LeaderboardItemView.
 */
namespace SollaRix.UIScreens.Builder.Leaderboard.Impl
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using SollaRix.Client.Extensions;
	using SollaRix.Client.Network;
	using SollaRix.Client.Network.Handlers;
	using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
	using SollaRix.Services.Containers.LeaderBoards;
	using UnityEngine;

	public class CommonLeaderboardItem : ILeaderboardItem
	{
		#region Implementation of ILeaderboardItem
		public int Position { get; set; }
		public LeaderboardPositionChange PositionChange { get; set; }
		public string Username { get; set; }
		public int Rating { get; set; }
		public int Id { get; set; }

		/// <summary>
		/// The visit button is hidden on the player's own row, and the view keeps a reference to
		/// this item.
		/// </summary>
		public virtual void SetData(LeaderboardItemView view, bool isPlayerItem, Color backgroundColor)
		{
			view.BackgroundColor = backgroundColor;
			view.VisitButtonVisible = !isPlayerItem;
			view.LeaderboardItem = this;
		}

		/// <summary>
		/// Empty here; overrides may supply behaviour.
		/// </summary>
		public virtual void StopIconDownloading()
		{
		}

		int ILeaderboardItem.Position
		{
			get { return this.Position; }
		}

		LeaderboardPositionChange ILeaderboardItem.PositionChange
		{
			get { return this.PositionChange; }
		}

		string ILeaderboardItem.Username
		{
			get { return this.Username; }
		}

		int ILeaderboardItem.Rating
		{
			get { return this.Rating; }
		}

		int ILeaderboardItem.Id
		{
			get { return this.Id; }
		}
		#endregion
	}

	public sealed class CommonLeaderboard : ILeaderboard
	{
		public event Action<IEnumerable<ILeaderboardItem>> OnDataLoaded;

		/// <summary>
		/// The handler is removed before it is added on every call, so each response is
		/// answered once.
		/// </summary>
		void ILeaderboard.LoadDataAsync()
		{
			LeaderboardsHandler lb = NetworkLogic.Instance.Leaderboards;
			lb.GetPlayersTopResponse -= OnGetPlayersTopResponse;
			lb.GetPlayersTopResponse += OnGetPlayersTopResponse;
			lb.GetPlayersTop();
		}

		private void OnGetPlayersTopResponse(PlayersListContainer container)
		{
			// Select is lazy, so items are built when a subscriber enumerates the sequence, and
			// again on every enumeration. The server rank becomes Position as it is, and
			// PositionChange is always PositionKept.
			this.OnDataLoaded.SafeInvoke(container.PlayerItemContainers.Select(playerContainer => (ILeaderboardItem)new CommonLeaderboardItem()
			{
				Id = playerContainer.Id,
				Position = playerContainer.Rank,
				PositionChange = LeaderboardPositionChange.PositionKept,
				Rating = playerContainer.Rating,
				Username = playerContainer.Nickname
			}));
		}
	}
}
