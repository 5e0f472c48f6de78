/*
 * Sends identity requests (login, logout, profile fetch and update, push token, player deletion)
 * to the server and turns the server's replies into typed events. Each request method builds a
 * container and passes it to NetworkLogic.SendToServer. It uses reliable ordered delivery, the
 * Identity operation byte and one sub-operation byte. OperationResponse reads that sub-operation
 * byte back from an incoming message, reads the matching container and raises the event for it.
 * Platform and Version are set by the caller and only read when Login builds its container.
 */
using System;
using JetBrains.Annotations;
using Lidgren.Network;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Client.Extensions;
using SollaRix.Services.Enums;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using UnityEngine;

namespace SollaRix.Client.Network.Handlers
{
	/// <summary>
	/// Routes Identity replies by the sub-operation byte that follows the operation type, and sends
	/// the matching requests on the Main channel.
	/// </summary>
	public sealed class IdentityHandler : INetworkHandler
	{
		/// <summary>
		/// Copied into each Login container; it stays at the enum's default value until the caller
		/// sets it.
		/// </summary>
		public Platform Platform;

		/// <summary>
		/// Sent as ClientVersion by Login, so a caller that never sets it sends the empty string.
		/// </summary>
		public string Version = string.Empty;

		[PublicAPI]
		public event Action<IdentityContainer> LoginResponse;

		[PublicAPI]
		public event Action<IdentityContainer> LogoutResponse;

		[PublicAPI]
		public event Action<PlayerContainer> GetPlayerDataResponse;

		[PublicAPI]
		public event Action<UpdateProfileContainer> UpdateProfileResponse;

		[PublicAPI]
		public event Action<SetPushTokenContainer> SetPushNotificationsDeviceTokenResponse;

		[PublicAPI]
		public event Action<SetSocialNetworkIdResponseContainer> SetSocialNetworkIdResponse;

		[PublicAPI]
		public event Action<MigratePlayerBySocialNetworkIdResponseContainer> MigratePlayerBySocialNetworkIdResponse;

		[PublicAPI]
		public event Action<GetSocialNetworkFriendsInfoResponseContainer> GetSocialNetworkFriendsInfoResponse;

		OperationTypes INetworkHandler.OperationType { get { return OperationTypes.Identity; } }

		/// <summary>
		/// The sub-operation byte must be read before GetObject, because the container body starts
		/// right after it. Nothing in this method catches exceptions, so a failed read goes up to
		/// whoever called OperationResponse. The Inapp, Map and other handlers wrap their switch in
		/// try/catch instead.
		/// </summary>
		void INetworkHandler.OperationResponse(NetIncomingMessage inc)
		{
			var opType = (IdentityOpType)inc.ReadByte();
			switch (opType)
			{
				// A Profile reply answers GetPlayerData and raises GetPlayerDataResponse.
				case IdentityOpType.Profile:
					var playerCont = NetworkLogic.GetObject<PlayerContainer>(inc);
					NetworkLog.ValidateOpResult(playerCont, opType);
					GetPlayerDataResponse.SafeInvoke(playerCont);
					break;
				case IdentityOpType.Login:
					// resultCont is declared in this case and reused by the Logout case below,
					// because all switch cases share one scope; removing or moving this
					// declaration breaks the Logout case.
					var resultCont = NetworkLogic.GetObject<IdentityContainer>(inc);
					NetworkLog.ValidateOpResult(resultCont, opType);
					LoginResponse.SafeInvoke(resultCont);
					break;
				case IdentityOpType.Logout:
					resultCont = NetworkLogic.GetObject<IdentityContainer>(inc);
					NetworkLog.ValidateOpResult(resultCont, opType);
					LogoutResponse.SafeInvoke(resultCont);
					break;
				case IdentityOpType.UpdateProfile:
					var retCont = NetworkLogic.GetObject<UpdateProfileContainer>(inc);
					NetworkLog.ValidateOpResult(retCont, opType);
					UpdateProfileResponse.SafeInvoke(retCont);
					break;
				case IdentityOpType.SetPushToken:
					var response = NetworkLogic.GetObject<SetPushTokenContainer>(inc);
					NetworkLog.ValidateOpResult(response, opType);
					SetPushNotificationsDeviceTokenResponse.SafeInvoke(response);
					break;
				case IdentityOpType.SetSocialNetworkId:
					var scResponse = NetworkLogic.GetObject<SetSocialNetworkIdResponseContainer>(inc);
					NetworkLog.ValidateOpResult(scResponse, opType);
					SetSocialNetworkIdResponse.SafeInvoke(scResponse);
					break;
				case IdentityOpType.MigratePlayerBySocialNetworkId:
					var snResponse = NetworkLogic.GetObject<MigratePlayerBySocialNetworkIdResponseContainer>(inc);
					NetworkLog.ValidateOpResult(snResponse, opType);
					MigratePlayerBySocialNetworkIdResponse.SafeInvoke(snResponse);
					break;
				case IdentityOpType.GetSocialNetworkFriendsInfo:
					var sncResponse = NetworkLogic.GetObject<GetSocialNetworkFriendsInfoResponseContainer>(inc);
					NetworkLog.ValidateOpResult(sncResponse, opType);
					GetSocialNetworkFriendsInfoResponse.SafeInvoke(sncResponse);
					break;
				// Any other sub-operation, including the DeletePlayer byte, is read as an
				// IdentityContainer and only its DebugMessage is logged; no event fires.
				default:
					var t = NetworkLogic.GetObject<IdentityContainer>(inc);
					NetworkLog.Log("Identity: " + t.DebugMessage);
					break;
			}
		}

		/// <summary>
		/// The reply comes back through the Login case of OperationResponse and raises
		/// LoginResponse.
		/// </summary>
		public void Login(string deviceId)
		{
			var container = new IdentityContainer
			{
				DeviceId = deviceId,
				Platform = Platform,
				ClientVersion = Version
			};
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.Login, container, Channels.Main);
		}

		public void SetPushNotificationsDeviceToken(string token, string deviceId)
		{
			var container = new SetPushTokenContainer { DeviceId = deviceId, PushToken = token };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.SetPushToken, container, Channels.Main);
		}

		/// <summary>
		/// Sends an empty IdentityContainer under the Profile byte; the reply raises
		/// GetPlayerDataResponse.
		/// </summary>
		public void GetPlayerData()
		{
			var container = new IdentityContainer();
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.Profile, container, Channels.Main);
		}

		public void UpdateProfile(int playerId, string login, int profileState)
		{
			var container = new UpdateProfileContainer { Id = playerId, Login = login, ProfileState = profileState };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.UpdateProfile, container, Channels.Main);
		}

		/// <summary>
		/// No case in OperationResponse handles DeletePlayer, so a reply with that byte reaches the
		/// default branch and is only logged.
		/// </summary>
		public void DeletePlayer()
		{
			var container = new IdentityContainer();
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.DeletePlayer, container, Channels.Main);
		}

		/// <summary>
		/// Only Id is set on the container; the reply raises LogoutResponse.
		/// </summary>
		public void Logout(int id)
		{
			var container = new IdentityContainer { Id = id };
			NetworkLogic.SendToServer(NetDeliveryMethod.ReliableOrdered, (byte)OperationTypes.Identity, (byte)IdentityOpType.Logout, container, Channels.Main);
		}
	}
}
