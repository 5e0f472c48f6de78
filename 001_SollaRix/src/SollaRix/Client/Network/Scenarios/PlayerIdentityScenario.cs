/*
 * Tracks the logged-in player for one network session. Once connected it logs in with the device
 * identifier and acts on the login result: it retries, logs a message, or raises an event. After a
 * successful login it waits for the repositories to load, then fills the player, the champion
 * lists and the castle map and raises their update events. Profile changes and resource purchases
 * both go to the server, and the answers replace or patch the shared Player. Stop logs out,
 * detaches the handlers and clears most event subscribers.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Client.Network.Chat;
using SollaRix.Services.Chat.Containers;
using SollaRix.Client.Analytics;
using SollaRix.Client.ApplicationInfo;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Handlers;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Gems;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.Credentials;
using SollaRix.Services.MapFormats.v4;
using SollaRix.Scripts;
using UnityEngine;

namespace SollaRix.Client.Network.Scenarios
{
	public sealed class PlayerIdentityScenario : INetworkScenario
	{
		/// <summary>
		/// The only instance; the private constructor keeps others from being made.
		/// </summary>
		public static readonly PlayerIdentityScenario Instance = new PlayerIdentityScenario();

		public event Action PlayerLogin;
		public event Action PlayerNicknameRequest;
		public event Action PlayerNicknameRequestStarted;
		public event Action NewPlayer;
		public event Action<PlayerContainer> PlayerUpdate;
		public event Action<List<PlayerChampionContainer>> PlayerChampionsUpdate;
		public event Action<Map> PlayerMapAvailable;
		public event Action<TimeSpan> PlayerCastleUnderAttack;
		public event Action<string> IncorrectClientVersion;

		/// <summary>
		/// Seconds to wait before retrying a login while the server is in maintenance.
		/// </summary>
		private const float RepeatLoginInterval = 1f;
		/// <summary>
		/// Set by PlayerRegistrationFinished when the profile state was 0; the next profile update
		/// response clears it and raises NewPlayer once.
		/// </summary>
		private bool _newPlayer;
		private bool _isAlreadyLogin;
		/// <summary>
		/// Set once a name is chosen and never reset here, so from then on each profile update
		/// response also sends a chat profile update.
		/// </summary>
		private bool _hasKickassNonServerGeneratedName;
		/// <summary>
		/// Int32.MinValue until the first login response; Stop falls back to it for logout when
		/// Player is still null.
		/// </summary>
		private int _id = Int32.MinValue;

		private PlayerIdentityScenario()
		{
		}

		#region INetworkScenario

		/// <summary>
		/// If already connected it logs in at once; otherwise the Connected event starts the login.
		/// </summary>
		void INetworkScenario.Start()
		{
			ConnectionScenario.Instance.Connected += OnConnectionStatusChanged;

			NetworkLogic.Instance.Identity.GetPlayerDataResponse += OnGetPlayerDataResponse;
			NetworkLogic.Instance.Identity.UpdateProfileResponse += OnUpdateProfileResponse;
			NetworkLogic.Instance.Resources.PurchaseResourcesResponse += OnPurchaseResourcesResponse;

			if (NetworkLogic.Instance.ConnectionStatus == Lidgren.Network.NetConnectionStatus.Connected)
			{
				TryLoginUser();
			}
		}

		void INetworkScenario.Stop()
		{ 		
			if (NetworkLogic.Instance.ConnectionStatus == Lidgren.Network.NetConnectionStatus.Connected)
			{
				// Uses the loaded player's id when there is one, otherwise the id from the login
				// response.
				NetworkLogic.Instance.Identity.Logout(Player != null ? Player.Id : _id);
			}

			ConnectionScenario.Instance.Connected -= OnConnectionStatusChanged;
			_isAlreadyLogin = false;
			// The champions are the session's (a training started here and refused is among them); the next login's
			// repository brings them again, and the taverns and forges read them before it does.
			PlayerChampions.Clear();

			var identityHandler = NetworkLogic.Instance.Identity;
			identityHandler.LoginResponse -= OnLoginResponse;
			identityHandler.LogoutResponse -= OnLogoutResponse;
			identityHandler.UpdateProfileResponse -= OnUpdateProfileResponse;
			identityHandler.GetPlayerDataResponse -= OnGetPlayerDataResponse;

			var resourceHandler = NetworkLogic.Instance.Resources;
			resourceHandler.PurchaseResourcesResponse -= OnPurchaseResourcesResponse;

			// Drops every external subscriber to these events so a later Start begins with none;
			// NewPlayer and IncorrectClientVersion keep theirs.
			PlayerCastleUnderAttack = null;
			PlayerChampionsUpdate = null;
			PlayerLogin = null;
			PlayerMapAvailable = null;
			PlayerNicknameRequest = null;
			PlayerNicknameRequestStarted = null;
			PlayerUpdate = null;
		}

		#endregion
		
		public Map PlayerMap { get; private set; }
		public PlayerContainer Player { get; private set; }

		/// <summary>
		/// True from a Success login response until Stop.
		/// </summary>
		public bool IsPlayerLoggedIn { get { return _isAlreadyLogin; } }

		readonly List<PlayerChampionContainer> _playerChampions = new List<PlayerChampionContainer> ();
		public List<PlayerChampionContainer> PlayerChampions { get { return _playerChampions; } }

		readonly List<PlayerChampionBuildingContainer> _playerChampionBuildings = new List<PlayerChampionBuildingContainer> ();
		public List<PlayerChampionBuildingContainer> PlayerChampionBuildings { get { return _playerChampionBuildings; } }
				
		readonly List<ChampionGraveLocationContainer> _championGraves = new List<ChampionGraveLocationContainer>();
		public List<ChampionGraveLocationContainer> ChampionGraves { get { return _championGraves; } }

		/// <summary>
		/// Needs Player to be loaded. A profile state of 0 is sent as 1 and marks a new player; any
		/// other state is sent unchanged, for example 3 stays 3.
		/// </summary>
		public void PlayerRegistrationFinished(string playerLogin)
		{
			_newPlayer = Player.ProfileState == 0;

			Player.Login = playerLogin;
						
			PlayerNicknameRequestStarted.SafeInvoke();

			_hasKickassNonServerGeneratedName = true;
			NetworkLogic.Instance.Identity.UpdateProfile(_id, playerLogin,
				Player.ProfileState == 0 ? 1 : Player.ProfileState);
		}

		/// <summary>
		/// Keeps the current login and changes only the state.
		/// </summary>
		public void UpdateProfileState(int state)
		{
			NetworkLogic.Instance.Identity.UpdateProfile(_id, Player.Login, state);
		}

		public void UpdatePlayerMap(Map map)
		{
			PlayerMap = map;
		}

		/// <summary>
		/// Raises PlayerUpdate with the current Player; OnGetPlayerDataResponse uses it after
		/// refreshing.
		/// </summary>
		[Obsolete ("Update automatically after resources updated!")]
		public void UpdatePlayerBill()
		{
			PlayerUpdate.SafeInvoke(Player);
		}

		public void UpdateChampions()
		{
			PlayerChampionsUpdate.SafeInvoke(_playerChampions);
		}

		[Obsolete ("Use ApplicationController.Restart() instead")]
		public void Restart()
		{
			ApplicationController.Instance.Restart();
		}

		/// <summary>
		/// Unsubscribes itself, so it handles one response, then restarts the application.
		/// </summary>
		void OnLogoutResponse(IdentityContainer identityContainer)
		{
			NetworkLogic.Instance.Identity.LogoutResponse -= OnLogoutResponse;

			ApplicationController.Instance.Restart();
		}

		/// <summary>
		/// Looks for the first grave with this id and removes it locally before asking the server
		/// to harvest it; an unknown id changes nothing and sends no request.
		/// </summary>
		public void HarvestChampionGrave(int graveId)
		{
			var index = -1;
			for (int i = 0, len = ChampionGraves.Count; i < len; i++)
			{
				var grave = ChampionGraves[i];

				if (grave.Id != graveId) continue;

				index = i;
				break;
			}

			if (index >= 0)
			{
				ChampionGraves.RemoveAt(index);
				NetworkLogic.Instance.Champions.HarvestChampionGrave(graveId);
			}
		}

		public void RequestPlayerNickname()
		{
			PlayerNicknameRequest.SafeInvoke();
		}

		#region Login

		void OnConnectionStatusChanged()
		{
			TryLoginUser();
		}

		/// <summary>
		/// Removing before adding leaves exactly one subscription, even when retries call this
		/// again and again.
		/// </summary>
		void TryLoginUser()
		{
			NetworkLogic.Instance.Identity.LoginResponse -= OnLoginResponse;
			NetworkLogic.Instance.Identity.LoginResponse += OnLoginResponse;
			NetworkLogic.Instance.Identity.Login(ApplicationInfoService.Provider.UniqueDeviceIdentifier);
		}

		/// <summary>
		/// Unsubscribes first; each retry path resubscribes through TryLoginUser.
		/// </summary>
		void OnLoginResponse(IdentityContainer container)
		{
			NetworkLogic.Instance.Identity.LoginResponse -= OnLoginResponse;
			// The id is kept whatever the result.
			_id = container.Id;

			switch (container.LoginResult)
			{
				case PlayerLoginResult.Success:
					var clientUserId = container.Id.ToString();
					Statistics.Instance.SetUserId(clientUserId);
					StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Player_Logged_In);

					PlayerLogin.SafeInvoke();

					// Repositories load only after a successful login; OnLoadRepositoriesFinished
					// detaches itself when they finish.
					LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
					LoadRepositoriesScenario.Instance.LoadRepositories();

					// Set after PlayerLogin is raised, so PlayerLogin handlers still see
					// IsPlayerLoggedIn as false.
					_isAlreadyLogin = true;
					break;
				case PlayerLoginResult.ServerMaintenance:
					GameLogic.Instance.AfterSeconds(RepeatLoginInterval, TryLoginUser);
					break;
				// No retry and no event follow a ban.
				case PlayerLoginResult.Banned:
					Debug.LogWarning("Player banned");
					break;
				case PlayerLoginResult.PlayerUnderAttack:
					// The raid time left is rounded up to whole seconds, so 12.3 s waits 13 s
					// before the next login.
					GameLogic.Instance.AfterSeconds(Mathf.Ceil((float) container.RaidTimeRemains.TotalSeconds), TryLoginUser);
					PlayerCastleUnderAttack.SafeInvoke(container.RaidTimeRemains);
					break;
				case PlayerLoginResult.AlreadyLogin:
					// Retries immediately with no delay, so repeated AlreadyLogin answers keep
					// sending requests back to back.
					TryLoginUser();
					break;
				// No retry; listeners get the URL from the response.
				case PlayerLoginResult.IncorrectClientVersion:
					IncorrectClientVersion.SafeInvoke(container.ClientUrl);
					break;
				default:
					Debug.LogError("Unhandled PlayerLoginResult." + container.LoginResult);
					break;
			}
		}

		/// <summary>
		/// Each list is cleared and then refilled, so a second login keeps no old entries; a null
		/// or empty array leaves it empty.
		/// </summary>
		void OnLoadRepositoriesFinished(DesignDataRepositoryContainer design, InstanceDataRepositoryContainer instance)
		{
			LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;

			Player = instance.Player;

			PlayerChampions.Clear();
			if (instance.Champions != null && instance.Champions.Length > 0)
			{
				PlayerChampions.AddRange(instance.Champions);
			}

			PlayerChampionBuildings.Clear();
			if (instance.ChampionsForBuildings != null && instance.ChampionsForBuildings.Length > 0)
			{
				PlayerChampionBuildings.AddRange(instance.ChampionsForBuildings);
			}
			PlayerChampionsUpdate.SafeInvoke(PlayerChampions);

			var building = BuildingProcessScenario.Instance;
			// Built from the building scenario's current Finished and Progress values.
			PlayerMap = MapConverter.Convert(building.Finished, building.Progress);
			// Events go out in this order: champions, player, map, and last the nickname request.
			PlayerUpdate.SafeInvoke(Player);
			PlayerMapAvailable.SafeInvoke(PlayerMap);

			// A login that is still the device id is the one the server made: the player is asked for a name.
			if (Player.Login == ApplicationInfoService.Provider.UniqueDeviceIdentifier)
				RequestPlayerNickname();
		}

		#endregion

		/// <summary>
		/// Copies the server's id, login and state into Player, which must already be loaded.
		/// </summary>
		void OnUpdateProfileResponse(UpdateProfileContainer container)
		{
			_id = container.Id;

			if (_newPlayer)
			{
				_newPlayer = false;
				NewPlayer.SafeInvoke();
			}

			Player.Id = container.Id;
			Player.Login = container.Login;
			Player.ProfileState = container.ProfileState;
			PlayerUpdate.SafeInvoke(Player);

			if (_hasKickassNonServerGeneratedName) {
				ChatLogic.Instance.UpdateProfile.Send(new ChatEmptyContainer ());
			}
		}

		/// <summary>
		/// The purchase details are not used; fresh player data is requested, and
		/// OnGetPlayerDataResponse handles the answer.
		/// </summary>
		void OnPurchaseResourcesResponse(GemsResourcePurchaseContainer gemsResourcePurchaseContainer)
		{
			NetworkLogic.Instance.Identity.GetPlayerData();
		}

		/// <summary>
		/// Replaces the Player object as a whole instead of copying fields into it.
		/// </summary>
		void OnGetPlayerDataResponse(PlayerContainer playerContainer)
		{
			Player = playerContainer;
			UpdatePlayerBill();
		}
	}
}
