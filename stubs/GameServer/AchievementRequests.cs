// Stand-in for the game server (not the real server): achievements - the list, a completion pushed as the player
// does what one counts, and the reward claimed once.
using System;
using System.Collections.Generic;
using System.Linq;
using Lidgren.Network;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Enums.Achievement;
using SollaRix.Services.Enums.Events;
using SollaRix.Services.Enums.Network;

namespace SollaRix.GameServer
{
	/// <summary>
	/// The player's achievements: an entry for every tier of every chain from the start (the client moves a row to its
	/// next tier by reading that tier's entry in the list it holds, and asks for no new list at a completion), the
	/// rewards not yet taken and the ids of those taken.
	/// </summary>
	public sealed partial class PlayerState
	{
		public readonly List<PlayerAchievementEntryContainer> Achievements = new List<PlayerAchievementEntryContainer>();

		public readonly List<PlayerAchievementRewardEntryContainer> AchievementRewards = new List<PlayerAchievementRewardEntryContainer>();

		public readonly HashSet<int> TakenAchievementRewards = new HashSet<int>();

		/// <summary>
		/// Completions not yet pushed to the player's client.
		/// </summary>
		public readonly List<AchievementCompletedContainer> UnsentAchievements = new List<AchievementCompletedContainer>();

		public int LastAchievementEntryId;
	}

	public sealed partial class Players
	{
		/// <summary>
		/// What the client keeps of the player's achievements. A player seen for the first time gets every tier of
		/// every chain; a daily entry started on an earlier day (UTC) starts again today. Each entry tells how
		/// long is left of its day.
		/// </summary>
		public PlayerAchievementsContainer GetAchievements(PlayerState state)
		{
			AchievementEntryContainer[] design = _design.Design.Achievements;
			DateTime now = DateTime.UtcNow;

			if (state.Achievements.Count == 0)
			{
				foreach (AchievementEntryContainer tier in design)
					OpenAchievement(state, tier);
			}

			foreach (PlayerAchievementEntryContainer entry in state.Achievements)
			{
				if (!Achievement(entry.AchievementId).Daily)
					continue;

				if (entry.StartedDatetime.Value.Date < now.Date)
				{
					entry.CurrentProgress = 0;
					entry.Completed = false;
					entry.CompletedDatetime = null;
					entry.StartedDatetime = now;
				}

				entry.RemainTime = now.Date.AddDays(1) - now;
			}

			return new PlayerAchievementsContainer
			{
				PlayerAchievements = state.Achievements.ToArray(),
				PlayerAchievementRewards = state.AchievementRewards.ToArray(),
				OpResult = OperationResult.Ok
			};
		}

		/// <summary>
		/// The rewards not taken, for the instance repository: the completions not yet pushed reach the client with
		/// them, so they are not pushed again.
		/// </summary>
		public PlayerAchievementRewardEntryContainer[] GetAchievementRewards(PlayerState state)
		{
			state.UnsentAchievements.Clear();
			return state.AchievementRewards.ToArray();
		}

		/// <summary>
		/// Counts what the player did towards the open tier of each chain of that type, the first one not completed
		/// (call it where the server does it: a building finished, a raid won, ...); the next tier counts from there on,
		/// so the entry the client already holds for it stays right. An entry that reaches its Count is completed: its
		/// reward waits to be taken and the completion waits to be pushed to the player's client.
		/// </summary>
		public void OnPlayerDid(PlayerState state, AchievementType type, int amount)
		{
			GetAchievements(state);

			foreach (PlayerAchievementEntryContainer entry in state.Achievements.Where(e => !e.Completed && PreviousTiersCompleted(state, e)).ToList())
			{
				AchievementEntryContainer design = Achievement(entry.AchievementId);

				if (design.AchievementType != type)
					continue;

				entry.CurrentProgress += amount;

				if (entry.CurrentProgress < design.Count)
					continue;

				entry.Completed = true;
				entry.CompletedDatetime = DateTime.UtcNow;

				var reward = new PlayerAchievementRewardEntryContainer
				{
					Id = ++state.LastAchievementEntryId,
					AchievementId = design.Id,
					CompletedDatetime = entry.CompletedDatetime,
					OpResult = OperationResult.Ok
				};
				state.AchievementRewards.Add(reward);

				state.UnsentAchievements.Add(new AchievementCompletedContainer { Id = entry.Id, AchievementId = design.Id, RewardContainer = reward, OpResult = OperationResult.Ok });
			}
		}

		/// <summary>
		/// Each reward entry is taken once: its achievement's crystals go to the player.
		/// </summary>
		public TakeAchievementRewardResult TakeAchievementReward(PlayerState state, int rewardId)
		{
			PlayerAchievementRewardEntryContainer reward = state.AchievementRewards.Find(r => r.Id == rewardId);

			if (reward == null)
				return state.TakenAchievementRewards.Contains(rewardId) ? TakeAchievementRewardResult.ErrorRewardAlreadyTaken : TakeAchievementRewardResult.ErrorAchievementNotFound;

			state.AchievementRewards.Remove(reward);
			state.TakenAchievementRewards.Add(rewardId);
			state.Player.Crystals += Achievement(reward.AchievementId).CrystalsReward;

			return TakeAchievementRewardResult.Success;
		}

		private AchievementEntryContainer Achievement(int id)
		{
			return Array.Find(_design.Design.Achievements, a => a.Id == id);
		}

		private bool PreviousTiersCompleted(PlayerState state, PlayerAchievementEntryContainer entry)
		{
			return _design.Design.Achievements.Where(a => a.NextAchievementId == entry.AchievementId)
				.All(previous => state.Achievements.Exists(e => e.AchievementId == previous.Id && e.Completed));
		}

		private static void OpenAchievement(PlayerState state, AchievementEntryContainer design)
		{
			var entry = new PlayerAchievementEntryContainer
			{
				Id = ++state.LastAchievementEntryId,
				AchievementId = design.Id,
				StartedDatetime = DateTime.UtcNow,
				OpResult = OperationResult.Ok
			};

			state.Achievements.Add(entry);
		}
	}

	public sealed partial class GamePeer
	{
		/// <summary>
		/// Events: the achievement list (no request container) and the claim of rewards.
		/// </summary>
		private void OnEvents(NetConnection connection, Session session, EventOpTypes opType, NetIncomingMessage msg)
		{
			switch (opType)
			{
				case EventOpTypes.GetAchievements:
					Send(connection, session, OperationTypes.Events, (byte) opType,
						session.Player != null ? _players.GetAchievements(session.Player) : NotLoggedIn(new PlayerAchievementsContainer()));
					return;

				case EventOpTypes.TakeAchievementReward:
					var request = ContainerSerializer.Read<TakeAchievementRewardContainer>(msg);
					var reply = new TakeAchievementRewardResponseContainer { Result = TakeAchievementRewardResult.Success, OpResult = OperationResult.Ok };

					if (session.Player == null)
					{
						Send(connection, session, OperationTypes.Events, (byte) opType, NotLoggedIn(reply));
						return;
					}

					foreach (int id in request.Ids ?? new List<int>())
					{
						int crystals = session.Player.Player.Crystals;
						TakeAchievementRewardResult result = _players.TakeAchievementReward(session.Player, id);
						Log("player {0} takes achievement reward {1}: {2}, crystals {3} -> {4}", session.Player.Player.Id, id, result, crystals, session.Player.Player.Crystals);

						if (result != TakeAchievementRewardResult.Success && reply.Result == TakeAchievementRewardResult.Success)
							reply.Result = result;
					}

					Send(connection, session, OperationTypes.Events, (byte) opType, reply);
					return;
			}

			Log("no answer for Events sub-op {0}", opType);
		}

		/// <summary>
		/// After each request of a logged-in player: its completions not yet pushed go out (Events/AchievementCompleted).
		/// </summary>
		private void PushAchievements(NetConnection connection, Session session)
		{
			if (session.Player == null)
				return;

			foreach (AchievementCompletedContainer completed in session.Player.UnsentAchievements)
			{
				Log("player {0} completed achievement {1}", session.Player.Player.Id, completed.AchievementId);
				Send(connection, session, OperationTypes.Events, (byte) EventOpTypes.AchievementCompleted, completed);
			}

			session.Player.UnsentAchievements.Clear();
		}
	}
}
