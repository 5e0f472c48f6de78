/*
 * Drives the player's own castle screen: it shows the nickname, level, rating, builders, shield
 * time and the gold, elixir and crystal balances, and it swaps the revert and apply buttons in and
 * out as the edit controller starts and ends edit mode. Awake builds the resource calculator and
 * label map once. OpenScreen subscribes to player, builder, building and PvE map events and starts
 * a relay activity that refreshes the shield label. CloseScreen removes most of those
 * subscriptions and stops the activities. Applying edits checks storage capacity, routes any
 * crystal cost through a pay-with-crystals scenario, then deducts the other costs and ends
 * editing.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens;
using Assets.Scripts.UIScreens.Builder.Shop;
using Assets.Scripts.UIScreens.MapPreview;
using System;
using System.Collections.Generic;
using System.Globalization;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Mechanics.Buildings.Resources;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UIScreens.Builder;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Enums;
using SollaRix.Services.Messages;
using UnityEngine;

namespace SollaRix.Client.UI
{
	/// <summary>
	/// Unity adds EnergyUpdateComponent alongside this script, so the GetComponent call in Awake
	/// normally finds it; Awake still logs an error if it is absent.
	/// </summary>
	[RequireComponent(typeof(EnergyUpdateComponent))]
	public sealed class PlayerCastleScreen : MonoBehaviour
	{
        /// <summary>
        /// Raised only after the player accepts the castle-run message box, which the
        /// play-player-map button opens when a raid can start.
        /// </summary>
        public event Action StartSelfRaidRequest;
		
		/// <summary>
		/// Marked Serializable so Unity can fill these scene references from the inspector; Awake
		/// and the handlers read them without null checks unless a check is shown.
		/// </summary>
		[Serializable]
		public sealed class PlayerСastleСontrols
		{
			public Transform MapBackground;
			public Transform CameraSwitcher;
			public GameObject Panel;

			public TileUIController TileUIController;

			public GameObject ShopButtonGameObject;
			public UIButtonController RevertChangesButton;
			public UIButtonController ApplyChangesButton;

			public UIButtonController PlayPlayerMapButton;
			public SendMessageButton MessageButton;

			public UILabelController NicknameLabel;
			public UILabelController RatingLabel;
			public UILabelController LevelLabel;
			public UILabelController GoldLabel;
			public UISlider GoldSlider;
			public UILabelController ElixirLabel;
			public UISlider ElixirSlider;
			public UILabelController CrystalsLabel;
			public UILabelController BuildersLabel;
			public UILabelController ShieldLabel;
			
			public UILabel CrystalsRequiredToApplyChangesLabel;

			public UIMessageBoxController PlayerCastleRunMessageBox;

			public UIPayWithCrystalsScenario PayWithCrystalsScenario;

			/// <summary>
			/// Deactivated when edit mode starts and reactivated when it ends, through the static
			/// SetActive helper, which skips null entries.
			/// </summary>
			public GameObject[] DisableInEditModeGameObjects;

			public UIButtonController OpenBattleMapController;

			public NotificationLabelComponent NotificationLabelComponent;

			public UIButtonController BuyCrystalsButtonController;
			public UIButtonController BuyBuildersButtonController;
			public UIButtonController BuyShieldButtonController;
			
			public string GoldResourceName = "Gold";
			public string ElixirResourceName = "Elixir";
			/// <summary>
			/// Token in the upgrade-storages message text that is replaced with GoldResourceName or
			/// ElixirResourceName; it matches the token in the default MessageText below.
			/// </summary>
			public string ResourceMask = "%RESOURCE";

			/// <summary>
			/// A composite format with {0} for the capacity; when it is null or empty, ShowResource
			/// prints the bare capacity instead.
			/// </summary>
			public string MaxGoldFormat;
			public UILabel MaxGoldLabel;
			public string MaxElixirFormat;
			public UILabel MaxElixirLabel;

			public UIMaskedMessageBoxController UpgradeStoragesMessageBox;

			/// <summary>
			/// Copied onto UpgradeStoragesMessageBox each time ApplyChangesButtonOnClick shows it,
			/// before the resource name is substituted.
			/// </summary>
			public UIMessageBoxSettings UpgradeStoragesMessageBoxSettings = new UIMessageBoxSettings
			{
				AcceptButtonText = "OK!",
				MessageText = "Upgrade your %RESOURCE storages first!",
				TitleText = "SORRY!",
			};
			
			public GameObject[] DisableOnScreenClose;
		}
		
		/// <summary>
		/// Holds every activity OpenScreen starts; CloseScreen calls StopExecution on all entries
		/// in it.
		/// </summary>
		private readonly List<IGameLogicActivity> _activities = new List<IGameLogicActivity>();

		public PlayerСastleСontrols Controls;
		private BuildingProgressManager _buildingProgressManagerPanel;
		private ChampionTrainingProgressManager _championTrainingProgressManagerPanel;
		private ShopController _shop;
		private CastleUnderAttackScreen _playerCastleUnderAttack;
		private bool _inboxNotificationShown;
		private EnergyUpdateComponent _energyUpdateComponent;
		private ResourcesRequiredForBuildCalculator resourceCalculator;

		/// <summary>
		/// The field initializer reads PlayerModel.Instance when the component is constructed,
		/// which is before Awake, so the model singleton must already exist by then.
		/// </summary>
		private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

		/// <summary>
		/// Only Gems, Gold and Mana are added in Awake; ShowCurrentResources skips any other
		/// required resource type because it has no label here.
		/// </summary>
		private readonly IDictionary<ResourceTypes, UILabel> resourceLabels =
			new Dictionary<ResourceTypes, UILabel>();

		private void Awake()
		{
			resourceCalculator = new ResourcesRequiredForBuildCalculator(
				resources,
				ReferenceDataScenario.Instance,
				EditController.Instance);
			
			// Mana is shown through the elixir label; these are the same labels that ShowResource
			// writes, so ShowCurrentResources and ShowPlayerData overwrite each other's text.
			resourceLabels.Add(ResourceTypes.Gems, Controls.CrystalsLabel.Label);
			resourceLabels.Add(ResourceTypes.Gold, Controls.GoldLabel.Label);
			resourceLabels.Add(ResourceTypes.Mana, Controls.ElixirLabel.Label);

			_buildingProgressManagerPanel = GameUI.BuildingProgressManager;
			_championTrainingProgressManagerPanel = GameUI.ChampionTrainingProgressManager;
			_shop = GameUI.ShopController;
			_playerCastleUnderAttack = GameUI.PlayerCastleUnderAttack;
			// The main level loads before the first login, which hides what a refused one showed.
			PlayerIdentityScenario.Instance.PlayerLogin += OnPlayerLogin;
			_energyUpdateComponent = GetComponent<EnergyUpdateComponent>();
			if (_energyUpdateComponent == null)
			{
				Debug.LogError("Energy update component is missing");
			}

			// These two button subscriptions are made once and removed only in OnDestroy, so they
			// survive close and reopen, unlike the buy-button subscriptions that OpenScreen and
			// CloseScreen pair.
			Controls.PlayPlayerMapButton.Click += PlayPlayerMapButtonOnClick;
			Controls.OpenBattleMapController.Click += PlayAtGlobalMapOnClick;
		}

		private void OnDisable()
		{
			// Drops the pay-with-crystals handlers so that a scenario ending while this component
			// is disabled no longer reaches AcceptEditResults; UnsuscribeScenario accepts a null
			// scenario.
			UnsuscribeScenario(Controls.PayWithCrystalsScenario);
		}

		/// <summary>
		/// Removes every subscription this class can make, including the one-shot login and PvE map
		/// handlers, in case they never fired.
		/// </summary>
		private void OnDestroy()
		{
			EditController.Instance.Activated -= EditControllerOnActivated;
			EditController.Instance.Deactivated -= EditControllerOnDeactivated;
			
			EditController.Instance.ValidateChanges -= ApplyChangesButtonOnValidate;

			PlayerIdentityScenario.Instance.PlayerLogin -= OnPlayerLogin;
			PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerDataUpdate;
			
			PveMapsScenario.Instance.PveMapNamesAvailable -= OnPveMapNamesAvailable;
			
			BuildersManager.Instance.BuildersUpdate -= OnBuildersUpdate;
			BuildingsManager.Instance.DataUpdated -= OnBuildingsDataUpdated;

			Controls.PlayPlayerMapButton.Click -= PlayPlayerMapButtonOnClick;
			Controls.OpenBattleMapController.Click -= PlayAtGlobalMapOnClick;

			EditController.Instance.Activated -= EditControllerOnActivated;
			EditController.Instance.Deactivated -= EditControllerOnDeactivated;
		}

		public void OpenScreen()
		{
			MusicManager.PlayCityBuilderMusic();
			MusicManager.PlayAmbientSound();

			Controls.Panel.SetActive(true);
			_buildingProgressManagerPanel.gameObject.SetActive(true);
			
			if (_championTrainingProgressManagerPanel != null)
			{
				_championTrainingProgressManagerPanel.gameObject.SetActive(true);
			}

			// Takes the current PvE availability; if the map names arrive later,
			// OnPveMapNamesAvailable sets the button again.
			Controls.OpenBattleMapController.Button.isEnabled = PveMapsScenario.Instance.PveMapsAvailable;

			// Reopening the screen while editing is still active brings back the revert and apply
			// buttons and their click handlers.
			if (EditController.Instance.Active)
			{
				ShowRevertChangesButton();
				ShowApplyChangesButton();
			}
			else
			{
				HideRevertChangesButton();
				HideApplyChangesButton();
			}

			ShowPlayerData();
			Controls.BuyBuildersButtonController.Click += BuyBuildersButtonControllerOnClick;
			Controls.BuyCrystalsButtonController.Click += BuyCrystalsButtonControllerOnClick;
			Controls.BuyShieldButtonController.Click += BuyShieldButtonControllerOnClick;
			PlayerIdentityScenario.Instance.PlayerLogin += OnPlayerLogin;
			PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerDataUpdate;
			PveMapsScenario.Instance.PveMapNamesAvailable += OnPveMapNamesAvailable;
			
			BuildersManager.Instance.BuildersUpdate += OnBuildersUpdate;
			BuildingsManager.Instance.DataUpdated += OnBuildingsDataUpdated;

			// The relay activity carries Controls and calls UpdateUiControls as its Update
			// callback, which keeps the shield countdown current while the screen is open.
			var uiControlsRefreshActivity = new RelayActivity<PlayerСastleСontrols>(Controls)
			{
				Update = UpdateUiControls
			};

			uiControlsRefreshActivity.StartExecution();
			_activities.Add(uiControlsRefreshActivity);

			GameUI.InboxNotificationWindow.Initialize();

			// Removing before adding leaves exactly one subscription for each handler, even if
			// OpenScreen runs twice without CloseScreen in between.
			EditController.Instance.Activated -= EditControllerOnActivated;
			EditController.Instance.Deactivated -= EditControllerOnDeactivated;

			EditController.Instance.Activated += EditControllerOnActivated;
			EditController.Instance.Deactivated += EditControllerOnDeactivated;
		}

		/// <summary>
		/// Does nothing before a player exists. A positive shield time is formatted with
		/// ToUIString; zero or negative time shows "none".
		/// </summary>
		void UpdateUiControls(PlayerСastleСontrols playerСastleСontrols)
		{
			var player = PlayerIdentityScenario.Instance.Player;
			if (player == null)
			{
				return;
			}

			if (Controls.ShieldLabel != null)
			{
				var shieldTime = player.ShieldRemains;

				Controls.ShieldLabel.Text = shieldTime > TimeSpan.Zero ? shieldTime.ToUIString() : "none";
			}
		}

		public void CloseScreen()
		{
			MusicManager.StopAmbient();

			// Do not forget to save the camera position
			CameraController.Instance.SaveCameraOverGrid();
			CityBuilderController.Instance.MapGameObject.SetActive(false);
			
			// PlayerLogin and PveMapNamesAvailable are not removed here, because both handlers
			// unsubscribe themselves the first time they run.
			BuildersManager.Instance.BuildersUpdate -= OnBuildersUpdate;
			BuildingsManager.Instance.DataUpdated -= OnBuildingsDataUpdated;
			PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerDataUpdate;
			Controls.BuyBuildersButtonController.Click -= BuyBuildersButtonControllerOnClick;
			Controls.BuyCrystalsButtonController.Click -= BuyCrystalsButtonControllerOnClick;
			Controls.BuyShieldButtonController.Click -= BuyShieldButtonControllerOnClick;

			Controls.Panel.SetActive(false);
			_buildingProgressManagerPanel.gameObject.SetActive(false);
			if (_championTrainingProgressManagerPanel != null)
			{
				_championTrainingProgressManagerPanel.gameObject.SetActive(false);
			}

            // Activities are stopped but kept in the list, so a later OpenScreen adds a new one
            // rather than restarting these.
            foreach (IGameLogicActivity activity in _activities)
            {
				activity.StopExecution();
            }

			EditController.Instance.Activated -= EditControllerOnActivated;
			EditController.Instance.Deactivated -= EditControllerOnDeactivated;
		}

        public void SetPanelActive(bool isTrue)
        {
            Controls.Panel.SetActive(isTrue);
        }


		/// <summary>
		/// Skipped when nobody is logged in; it forwards to OnPlayerDataUpdate so that the energy
		/// component is refreshed along with the labels.
		/// </summary>
		[Obsolete]
		public void ShowPlayerData()
		{
			var player = PlayerIdentityScenario.Instance.Player;
			
			if (player != null)
			{
				OnPlayerDataUpdate(player);
			}
		}

		/// <summary>
		/// Building changes can alter storage capacities, so the whole player panel is redrawn,
		/// including the max labels and sliders.
		/// </summary>
		void OnBuildingsDataUpdated()
		{
			ShowPlayerData();
		}

		void OnBuildersUpdate()
		{
			ShowPlayerData();
		}

		/// <summary>
		/// Removes itself, so it hides the under-attack screen once for each subscription, from
		/// Awake or from OpenScreen.
		/// </summary>
		void OnPlayerLogin()
		{
			PlayerIdentityScenario.Instance.PlayerLogin -= OnPlayerLogin;
			_playerCastleUnderAttack.Hide();
		}

		/// <summary>
		/// The message-box handlers are added on every show and removed in PlayerCastleRunOnClosed,
		/// so they do not pile up as long as the box is either closed or accepted.
		/// </summary>
		void PlayPlayerMapButtonOnClick(UIButtonController uiButtonController)
		{
			if (MapPreviewScreen.CanStartRaid())
			{
				Controls.PlayerCastleRunMessageBox.Closed += PlayerCastleRunOnClosed;
				Controls.PlayerCastleRunMessageBox.Accepted += PlayerCastleRunOnAccepted;
				Controls.PlayerCastleRunMessageBox.Show();
			}
			else
			{
				Controls.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.NoChampions);
			}

		}

		/// <summary>
		/// CloseScreen runs first, so this screen's event subscriptions and refresh activity are
		/// stopped before the battle map opens.
		/// </summary>
		private void PlayAtGlobalMapOnClick(UIButtonController uiButtonController)
		{
			if (MapPreviewScreen.CanStartRaid())
			{
				CloseScreen();

				GameUI.BattleMapScreen.OpenScreeen();
			}
			else
			{
				Controls.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.NoChampions);
			}
		}

		void PlayerCastleRunOnClosed(UIMessageBoxController messageBox)
		{
			messageBox.Closed -= PlayerCastleRunOnClosed;
			messageBox.Accepted -= PlayerCastleRunOnAccepted;

			messageBox.Hide();
		}

		/// <summary>
		/// Calls the closed handler first, which unsubscribes and hides the box, and only then
		/// raises StartSelfRaidRequest.
		/// </summary>
		void PlayerCastleRunOnAccepted(UIMessageBoxController messageBox)
		{
			PlayerCastleRunOnClosed(messageBox);

			StartSelfRaidRequest.SafeInvoke();
		}

		/// <summary>
		/// A one-shot handler: after the names arrive it unsubscribes and enables the battle-map
		/// button only if PvE maps are available.
		/// </summary>
		void OnPveMapNamesAvailable(MapGeneralInfoContainer[] maps)
		{
			PveMapsScenario.Instance.PveMapNamesAvailable -= OnPveMapNamesAvailable;
			Controls.OpenBattleMapController.Button.isEnabled = PveMapsScenario.Instance.PveMapsAvailable;
		}

		void OnPlayerDataUpdate(PlayerContainer playerContainer)
		{
			ShowPlayerData(playerContainer);

			if (_energyUpdateComponent == null)
			{
				Debug.LogError("EnergyUpdateComponent is null");
				return;
			}

			_energyUpdateComponent.OnPlayerUpdate(playerContainer);
		}

		/// <summary>
		/// Turns off EasyTouch's NGUI mode while editing; HideRevertChangesButton turns it back on.
		/// </summary>
		void ShowRevertChangesButton()
		{
			Controls.RevertChangesButton.gameObject.SetActive(true);
			Controls.RevertChangesButton.Click += RevertChangesButtonOnClick;

			EasyTouch.instance.enabledNGuiMode = false;
		}

		void HideRevertChangesButton()
		{
			Controls.RevertChangesButton.gameObject.SetActive(false);
			Controls.RevertChangesButton.Click -= RevertChangesButtonOnClick;

			EasyTouch.instance.enabledNGuiMode = true;
		}

		void ShowApplyChangesButton()
		{
			Controls.ApplyChangesButton.gameObject.SetActive(true);
			Controls.ApplyChangesButton.Click += ApplyChangesButtonOnClick;
			
			// Lets the edit controller enable or disable the apply button as the layout becomes
			// valid or invalid, through ApplyChangesButtonOnValidate.
			EditController.Instance.ValidateChanges += ApplyChangesButtonOnValidate;
		}

		void HideApplyChangesButton()
		{
			Controls.ApplyChangesButton.gameObject.SetActive(false);
			Controls.ApplyChangesButton.Click -= ApplyChangesButtonOnClick;
			EditController.Instance.ValidateChanges -= ApplyChangesButtonOnValidate;
		}

		void EditControllerOnActivated(EditController editController, SollaRix.Client.GameMap.MapLoaders.PlayerCastle.MapContainer mapContainer)
		{
			ShowRevertChangesButton();
			ShowApplyChangesButton();

			SetActive(Controls.DisableInEditModeGameObjects, false);
		}

		/// <summary>
		/// The bool argument is not used; every deactivation restores the non-edit controls.
		/// </summary>
		void EditControllerOnDeactivated(EditController editController, bool b)
		{
			HideRevertChangesButton();
			HideApplyChangesButton();

			SetActive(Controls.DisableInEditModeGameObjects, true);
		}

		private void BuyShieldButtonControllerOnClick(UIButtonController uiButtonController)
		{
			_shop.OpenShieldsSection(true);
		}

		private void BuyCrystalsButtonControllerOnClick(UIButtonController uiButtonController)
		{
			_shop.OpenTreasureSection(true);
		}

		private void BuyBuildersButtonControllerOnClick(UIButtonController uiButtonController)
		{
			_shop.OpenEconomySection(true);
		}

		void RevertChangesButtonOnClick(UIButtonController uiButtonController)
		{
			// The revert path passes true to Deactivate, while AcceptEditResults passes false
			// after paying; no resources are touched here.
			EditController.Instance.Deactivate(true);
			TileUIController.Instance.Deactivate();
		}

		/// <summary>
		/// Crystals are skipped in the capacity check. A cost blocks only when it exceeds both the
		/// balance and the capacity. For example, 5000 gold needed with 3000 held and capacity 4000
		/// shows the upgrade-storages box and spends nothing. 3500 needed exceeds only the balance,
		/// so it passes this check.
		/// </summary>
		void ApplyChangesButtonOnClick(UIButtonController uiButtonController)
		{
			var requiredResources = resourceCalculator.CalculateRequiredResources();
			var resourceType = ResourceTypes.Gems;

			foreach (var requiredResource in requiredResources)
			{
				if (requiredResource.Key == resourceType)
				{
					continue;
				}

				// if valid requires resource, then check for capacity upgrade notification.
				if (requiredResource.Value > resources.Get(requiredResource.Key) &&
					requiredResource.Value > resources.GetCapacity(requiredResource.Key))
				{
					var messagebox = Controls.UpgradeStoragesMessageBox;

					if (messagebox != null)
					{
						Controls.UpgradeStoragesMessageBoxSettings.ApplyTo(messagebox);

						// Any blocking type other than Gold is named as elixir in the message.
						var resource = requiredResource.Key == ResourceTypes.Gold
							? Controls.GoldResourceName
							: Controls.ElixirResourceName;
						
						messagebox.SetMessageMaskValue(Controls.ResourceMask, resource);
						messagebox.Closed += UpgradeStoragesMessageBoxClosed;
						messagebox.Accepted += UpgradeStoragesMessageBoxClosed;
						messagebox.Show();
						
						return;
					}

					Debug.LogError("Upgrade storages message box reference missing");
					return;
				}
			}

			// TryGetValue leaves 0 when there is no crystal cost, which takes the direct
			// AcceptEditResults branch.
			var crystalsRequired = 0;

			requiredResources.TryGetValue(resourceType, out crystalsRequired);

			if (crystalsRequired > 0)
			{
				var scenario = Controls.PayWithCrystalsScenario;

				if (scenario == null)
				{
					Debug.LogError("PayWithGemsScenario reference missing!", this);
					return;
				}

				// Handlers are attached before StartScenario, so a result reported during that
				// call still reaches them.
				scenario.Succeed += OnPayWithCrystalsScenarioSucceed;
				scenario.Failed += UnsuscribeScenario;

				scenario.StartScenario(crystalsRequired);
			}
			else
			{
				AcceptEditResults();
			}
		}

		/// <summary>
		/// The bool parameter is unused; it lets this method be attached to Failed as well as being
		/// called directly.
		/// </summary>
		void UnsuscribeScenario(UIPayWithCrystalsScenario scenario, bool crystalsUsed = false)
		{
			if (scenario != null)
			{
				scenario.Succeed -= OnPayWithCrystalsScenarioSucceed;
				scenario.Failed -= UnsuscribeScenario;
			}
		}

		void OnPayWithCrystalsScenarioSucceed(UIPayWithCrystalsScenario scenario)
		{
			UnsuscribeScenario(scenario);

			AcceptEditResults();
		}

		/// <summary>
		/// Recomputes the costs rather than reusing the click-time result, deducts every
		/// non-crystal cost, and sets ReplenishMissingResources whenever a crystal entry exists,
		/// even if its value is zero.
		/// </summary>
		void AcceptEditResults()
		{
			var resourceType = ResourceTypes.Gems;
			var requiredResources = resourceCalculator.CalculateRequiredResources();

			foreach (var requiredResource in requiredResources)
			{
				if (requiredResource.Key != resourceType)
				{
					resources.Discard(requiredResource.Key, requiredResource.Value);
				}
			}

			BuildingProcessScenario.Instance.ReplenishMissingResources =
				requiredResources.ContainsKey(resourceType);

			EditController.Instance.Deactivate(false);
			TileUIController.Instance.Deactivate();

			ShowPlayerData();
		}

		void ApplyChangesButtonOnValidate(bool isEnabled)
		{
			Controls.ApplyChangesButton.GetComponent<UIButton>().isEnabled = isEnabled;
		}
		
		/// <summary>
		/// Each labelled resource shows its balance, followed by the cost when the cost is
		/// positive. For example, 1200 gold with 300 required reads "1200 - 300"; a cost of 0 reads
		/// "1200".
		/// </summary>
		public void ShowCurrentResources()
		{
			var requiredResources = resourceCalculator.CalculateRequiredResources();

			foreach (var requiredResource in requiredResources)
			{
				var resource = requiredResource.Key;
				var current = resources.Get(resource);

				if (resourceLabels.ContainsKey(resource))
				{
					var resourceLabel = resourceLabels[resource];

					if (requiredResource.Value > 0)
					{
						resourceLabel.text = string.Format("{0} - {1}", current, requiredResource.Value);
					}
					else
					{
						resourceLabel.text = string.Format("{0}", current);
					}
				}
			}
			
			var crystalsKey = ResourceTypes.Gems;

			if (requiredResources.ContainsKey(crystalsKey))
			{
				// For example, 50 crystals required with 20 held gives 30, so the label is
				// activated and shows 30. When the difference is 0 or less, the label is left as
				// it was.
				var resourceValue = requiredResources[crystalsKey] - resources.Get(crystalsKey);

				if (resourceValue > 0)
				{
					Controls.CrystalsRequiredToApplyChangesLabel.gameObject.SetActive(resourceValue > 0);
					Controls.CrystalsRequiredToApplyChangesLabel.text = resourceValue.ToString(CultureInfo.InvariantCulture);
				}
			}
		}
		
		/// <summary>
		/// Builder counts come from BuildersManager rather than from the player container, so
		/// builder updates redraw through ShowPlayerData without a server update.
		/// </summary>
		void ShowPlayerData(PlayerContainer player)
		{
			Controls.NicknameLabel.Text = player.Login;
			Controls.LevelLabel.Text = player.CurrentLevel.ToString(CultureInfo.InvariantCulture);
			Controls.RatingLabel.Text = player.Rating.ToString(CultureInfo.InvariantCulture);

			Controls.BuildersLabel.Text = string.Format("{0}/{1}",
				BuildersManager.Instance.FreeBuildersCount,
				BuildersManager.Instance.TotalBuildersCount);

			ShowResource(ResourceTypes.Gems, Controls.CrystalsLabel);
			ShowResource(ResourceTypes.Gold, Controls.GoldLabel, Controls.MaxGoldLabel, 
				Controls.GoldSlider, Controls.MaxGoldFormat);
			ShowResource(ResourceTypes.Mana, Controls.ElixirLabel, Controls.MaxElixirLabel, 
				Controls.ElixirSlider, Controls.MaxElixirFormat);
		}

		/// <summary>
		/// Optional controls are skipped when null. The slider gets current divided by capacity, so
		/// 750 of 1000 gives 0.75; a capacity of 0 makes this a float division by zero.
		/// </summary>
		void ShowResource(ResourceTypes resourceType, UILabelController resourceLabel,
			UILabel maxResourceLabel = null, UISlider resourceSlider = null, string resourceFormat = null)
		{
			var current = resources.Get(resourceType);
			var max = resources.GetCapacity(resourceType);

			if (resourceLabel != null)
			{
				resourceLabel.Text = current.ToString(CultureInfo.InvariantCulture);
			}

			if (maxResourceLabel != null)
			{
				maxResourceLabel.text = string.IsNullOrEmpty(resourceFormat)
					? max.ToString(CultureInfo.InvariantCulture)
					: string.Format(resourceFormat, max);
			}

			if (resourceSlider != null)
			{
				resourceSlider.value = current / (float)max;
			}
		}
		
		/// <summary>
		/// A null or empty array does nothing, and null entries are skipped.
		/// </summary>
		static void SetActive (GameObject[] gameObjects, bool isActive)
		{
			if (gameObjects != null && gameObjects.Length > 0)
			{
				for (int i = 0, length = gameObjects.Length; i < length; ++i)
				{
					var gameObject = gameObjects [i];

					if (gameObject != null)
					{
						gameObject.SetActive (isActive);
					}
				}
			}
		}
		
		/// <summary>
		/// Attached to both Accepted and Closed, so either way out hides the box and removes both
		/// subscriptions.
		/// </summary>
		void UpgradeStoragesMessageBoxClosed(UIMessageBoxController messageBoxController)
		{
			messageBoxController.Hide();

			messageBoxController.Accepted -= UpgradeStoragesMessageBoxClosed;
			messageBoxController.Closed -= UpgradeStoragesMessageBoxClosed;
		}
	}
}
