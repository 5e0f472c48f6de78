// Stand-in for the game server (not the real server): the castle shield bought with gems, and its end pushed to the client.
using System;
using System.Collections.Generic;
using Lidgren.Network;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.Shield;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Enums.Shield;

namespace SollaRix.GameServer
{
	/// <summary>
	/// When the shield ends and when each shield can be bought again.
	/// </summary>
	public sealed partial class PlayerState
	{
		public DateTime ShieldEnds;

		public bool ShieldEndTold = true;

		public readonly Dictionary<int, DateTime> ShieldCooldownEnds = new Dictionary<int, DateTime>();
	}

	public sealed partial class GamePeer
	{
		/// <summary>
		/// Players with a shield or a cooldown running, with the connection that bought it (told when the shield ends).
		/// </summary>
		private readonly Dictionary<PlayerState, KeyValuePair<NetConnection, Session>> _shielded = new Dictionary<PlayerState, KeyValuePair<NetConnection, Session>>();

		private DateTime _lastShieldCheck;

		/// <summary>
		/// A shield not cooling down, paid with its PriceInGems, adds its DurationSpan to what is left
		/// and starts its CooldownSpan.
		/// </summary>
		private void OnShield(NetConnection connection, Session session, ShieldOpTypes opType, NetIncomingMessage msg)
		{
			if (opType != ShieldOpTypes.Purchase)
			{
				Log("no answer for Shield sub-op {0}", opType);
				return;
			}

			var request = ContainerSerializer.Read<ShieldProcessContainer>(msg);
			PlayerState state = session.Player;

			if (state == null)
			{
				Send(connection, session, OperationTypes.Shield, (byte) opType, NotLoggedIn(request));
				return;
			}

			DateTime now = DateTime.UtcNow;
			ShieldEntryContainer shield = Array.Find(_design.Design.Shields, s => s.Id == request.Id);
			DateTime cooldownEnds;
			state.ShieldCooldownEnds.TryGetValue(request.Id, out cooldownEnds);

			request.OpResult = OperationResult.Error;

			if (shield == null)
				request.DebugMessage = "No shield " + request.Id;
			else if (cooldownEnds > now)
				request.DebugMessage = "Shield " + request.Id + " cools down for " + (cooldownEnds - now);
			else if (!_players.DiscardResources(state, ResourceTypes.Gems, shield.PriceInGems, false))
				request.DebugMessage = "Not enough gems: " + shield.PriceInGems + " needed";
			else
			{
				state.ShieldEnds = (state.ShieldEnds > now ? state.ShieldEnds : now) + shield.DurationSpan;
				state.ShieldCooldownEnds[shield.Id] = now + shield.CooldownSpan;
				state.ShieldEndTold = false;
				_shielded[state] = new KeyValuePair<NetConnection, Session>(connection, session);
				UpdateShield(state, now);
				request.OpResult = OperationResult.Ok;
			}

			Log("player {0} shield {1}: {2} {3}; shield left {4}", state.Player.Id, request.Id, request.OpResult, request.DebugMessage, state.Player.ShieldRemains);
			Send(connection, session, OperationTypes.Shield, (byte) opType, request);
		}

		/// <summary>
		/// Keeps the shielded players' ShieldRemains and cooldowns current and pushes IsEnded when a
		/// shield runs out.
		/// </summary>
		private void CheckShields()
		{
			DateTime now = DateTime.UtcNow;

			if (now - _lastShieldCheck < TimeSpan.FromSeconds(0.5))
				return;

			_lastShieldCheck = now;

			foreach (PlayerState state in new List<PlayerState>(_shielded.Keys))
			{
				UpdateShield(state, now);
				KeyValuePair<NetConnection, Session> to = _shielded[state];

				if (!state.ShieldEndTold && state.ShieldEnds <= now)
				{
					state.ShieldEndTold = true;
					Log("player {0} shield ended", state.Player.Id);

					if (to.Key.Status == NetConnectionStatus.Connected && to.Value.Player == state)
						Send(to.Key, to.Value, OperationTypes.Shield, (byte) ShieldOpTypes.IsEnded, new ShieldProcessContainer { OpResult = OperationResult.Ok });
				}

				// Kept while a cooldown runs, so that the next login sees it as it is.
				if (state.ShieldEndTold && state.Player.ShieldCooldownRemainsList.Count == 0)
					_shielded.Remove(state);
			}
		}

		private static void UpdateShield(PlayerState state, DateTime now)
		{
			state.Player.ShieldRemains = state.ShieldEnds > now ? state.ShieldEnds - now : TimeSpan.Zero;
			state.Player.ShieldCooldownRemainsList = new List<CoolDownItem>();

			foreach (KeyValuePair<int, DateTime> cooldown in state.ShieldCooldownEnds)
			{
				if (cooldown.Value > now)
					state.Player.ShieldCooldownRemainsList.Add(new CoolDownItem { ShieldId = cooldown.Key, CooldownTimeSpan = cooldown.Value - now });
			}
		}
	}
}
