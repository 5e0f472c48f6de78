// Stand-in for the game server (not the real server): the in-app purchases (Inapp), verified against the design data's crystal packs.
using System.Collections.Generic;
using System.Text.Json;
using Lidgren.Network;
using SollaRix.Services.Containers.Inapps;
using SollaRix.Services.Enums.Inapps;
using SollaRix.Services.Enums.Network;

namespace SollaRix.GameServer
{
	/// <summary>
	/// design.json "CrystalPacks": the store's product id of each pack and the crystals it gives.
	/// </summary>
	public sealed partial class DesignData
	{
		public CrystalPack[] CrystalPacks { get; set; }

		public CrystalPack GetCrystalPack(string productId)
		{
			return System.Array.Find(CrystalPacks ?? new CrystalPack[0], p => p.ProductId == productId);
		}
	}

	public sealed class CrystalPack
	{
		public string ProductId { get; set; }

		public int Crystals { get; set; }
	}

	public sealed partial class Players
	{
		/// <summary>
		/// The store orders already credited, whoever bought them: an order counts once.
		/// </summary>
		public readonly HashSet<string> CreditedOrders = new HashSet<string>();
	}

	public sealed partial class GamePeer
	{
		private void OnInapp(NetConnection connection, Session session, InappOpType opType, NetIncomingMessage msg)
		{
			if (opType != InappOpType.VerifyInapp)
			{
				Log("no answer for Inapp sub-op {0}", opType);
				return;
			}

			var request = ContainerSerializer.Read<VerifyInappContainer>(msg);

			if (session.Player == null)
			{
				Send(connection, session, OperationTypes.Inapp, (byte) opType, NotLoggedIn(request));
				return;
			}

			string refusal = VerifyInapp(session.Player, request.InappData);
			request.OpResult = refusal == null ? OperationResult.Ok : OperationResult.Error;
			request.DebugMessage = refusal;

			// The answer names the data it is about; the client reads its Item either way.
			if (request.InappData == null)
				request.InappData = new AndroidInappDataContainer();

			Send(connection, session, OperationTypes.Inapp, (byte) opType, request);
		}

		/// <summary>
		/// An Android purchase: Receipt is the store's purchase data (JSON with "orderId" and
		/// "productId"), Signature the store's signature of it. A known pack bought in an order not
		/// credited before gives the player that pack's crystals. Returns why it was refused, or null.
		/// </summary>
		private string VerifyInapp(PlayerState state, InappDataContainerBase data)
		{
			var android = data as AndroidInappDataContainer;

			if (android == null || string.IsNullOrEmpty(android.Receipt))
				return Refuse(state, "no Android purchase data");

			string orderId;

			try
			{
				using (JsonDocument purchase = JsonDocument.Parse(android.Receipt))
				{
					JsonElement value;
					orderId = purchase.RootElement.TryGetProperty("orderId", out value) ? value.GetString() : null;
					data.Item = purchase.RootElement.TryGetProperty("productId", out value) ? value.GetString() : null;
				}
			}
			catch (JsonException)
			{
				return Refuse(state, "purchase data is not JSON");
			}

			CrystalPack pack = _design.GetCrystalPack(data.Item);

			if (pack == null)
				return Refuse(state, "unknown product " + data.Item);

			if (string.IsNullOrEmpty(orderId) || !_players.CreditedOrders.Add(orderId))
				return Refuse(state, "order missing or already credited: " + orderId);

			state.Player.Crystals += pack.Crystals;
			Log("player {0} bought {1} (order {2}): {3} crystals, now {4}", state.Player.Id, pack.ProductId, orderId, pack.Crystals, state.Player.Crystals);
			return null;
		}

		private static string Refuse(PlayerState state, string reason)
		{
			Log("player {0} purchase refused: {1}", state.Player.Id, reason);
			return reason;
		}
	}
}
