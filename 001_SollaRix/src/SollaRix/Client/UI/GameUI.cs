/*
 * Holds inspector references to the game's UI screens and controllers, and exposes each through a
 * static property on the single instance set in Awake. Awake also initialises registration, moves
 * several screens onto this object's layer and subscribes to the player's castle-under-attack
 * event, which OnDestroy removes. Start turns fog off and waits one frame before starting the game
 * UI. The members marked obsolete manage a shared window background with one click callback, open
 * and close screens, and record whether any UI was activated during the current frame.
 */
using System;
using SollaRix.Client.Camera;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using UnityEngine;

using SollaRix.UIScreens.Inbox.Notification;
using SollaRix.UIScreens.LostServerConnection;
using SollaRix.UIScreens.Replay;
using SollaRix.UIScreens.ReplayEnd;

namespace SollaRix.Client.UI
{
  public sealed class GameUI : MonoBehaviour
  {
    #region Fields

    /// <summary>
    /// Every screen reference is set in the inspector; the static properties below read these
    /// fields through Instance.
    /// </summary>
    [SerializeField]
    private UICamera _camera;

    [SerializeField]
    private RaidScreen _raidScreen;

    [SerializeField]
    private VictoryDefeatPanelController _victoryDefeatPanel;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.RegistrationScreen _registration;

    [SerializeField]
    private CityEditor _cityEditor;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.MapPreview.MapPreviewScreen _mapPreview;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.Builder.Shop.ShopController _shopController;

    [SerializeField]
    private PlayerCastleScreen _playerСastle;

    [SerializeField]
    private BuildingProgressManager _buildingProgressManager;

    [SerializeField]
    private ChampionTrainingProgressManager _championTrainingProgressManager;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo.BuildingInfoManagerComponent _buildingInfoManagerComponent;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.CastleUnderAttackScreen _playerCastleUnderAttack;

    [SerializeField]
    private global::Assets.Scripts.UIControllers.CloudsController _cloudsController;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.BattleMap.PVE.MapController _mapController;

    [SerializeField]
    private ReplayScreenController _replayScreen;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.Info.InfoWindowsController _infoWindowsController;

    [SerializeField]
    private ReplayEndScreenController _replayEndScreen;

    [SerializeField]
    private InboxNotificationPanelController _inboxNotificationWindow;

    [SerializeField]
    private global::Assets.Scripts.UIControllers.UIWindowBackgroundController windowBackgroundController;

    [SerializeField]
    private global::Assets.Scripts.UIControllers.NotificationLabelComponent _notificationLabelComponent;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.BattleMap.BattleMapController _battleMapScreen;

    [SerializeField]
    private LostServerConnectionScreenController _lostServerConnectionScreen;

    [SerializeField]
    private SollaRix.Scripts.UIScreens.Builder.Leaderboard.LeaderboardScreen _leaderboardScreen;

    [SerializeField]
    private global::Assets.Scripts.Client.Tutorial.UI.MultiplePointersController _multiplePointersController;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.Inbox.Journal.BattleLog.DefenseLogSectionController _defenseLogSectionController;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.Inbox.Journal.BattleLog.AttackLogSectionController _attackLogSectionController;

    [SerializeField]
    private InboxJournalPanelController _inboxJournalPanelController;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.BattleMap.PVP.OpponentSelectionScreen _opponentSelectionScreen;

    [SerializeField]
    private PveView _pveView;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.MapPreview.PvpView _pvpView;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.MapPreview.VisitView _visitView;

    [SerializeField]
    private global::Assets.Scripts.UIScreens.MapPreview.RevengeView _revengeView;
    
    /// <summary>
    /// Invoked by Update once per frame whenever it is not null.
    /// </summary>
    [Obsolete]
    private Action _updateAction;

    [Obsolete]
    private Action _backFromRaid;

    /// <summary>
    /// The single callback for window background clicks; EnableWindowBackground replaces it and
    /// warns if one was already set.
    /// </summary>
    [Obsolete]
    private Action _backgroundClickAction;

    /// <summary>
    /// Frame number of the last OnUIActivated call, compared with Time.frameCount by
    /// AnyUIActivated.
    /// </summary>
    private static int _frames;

    #endregion Fields

    #region Props

    /// <summary>
    /// Set by the first GameUI to run Awake. Every static accessor below dereferences it, so using
    /// one before that throws a NullReferenceException.
    /// </summary>
    public static GameUI Instance { get; private set; }
    public static UICamera Camera { get { return Instance._camera; } }

    public static global::Assets.Scripts.UIScreens.BattleMap.PVE.MapController MapController { get { return Instance._mapController; } }
    public static global::Assets.Scripts.UIControllers.CloudsController CloudsController { get { return Instance._cloudsController; } }

    public static global::Assets.Scripts.UIScreens.CastleUnderAttackScreen PlayerCastleUnderAttack { get { return Instance._playerCastleUnderAttack; } }
    public static global::Assets.Scripts.UIScreens.Builder.Buildings.BuildingInfo.BuildingInfoManagerComponent BuildingInfoManagerComponent { get { return Instance._buildingInfoManagerComponent; } }
    public static ChampionTrainingProgressManager ChampionTrainingProgressManager { get { return Instance._championTrainingProgressManager; } }

    public static BuildingProgressManager BuildingProgressManager { get { return Instance._buildingProgressManager; } }
    public static global::Assets.Scripts.UIScreens.MapPreview.MapPreviewScreen MapPreviewScreen { get { return Instance._mapPreview; } }
    public static RaidScreen RaidScreen { get { return Instance._raidScreen; } }
    public static global::Assets.Scripts.UIScreens.Builder.Shop.ShopController ShopController { get { return Instance._shopController; } }
    public static PlayerCastleScreen PlayerCastle { get { return Instance._playerСastle; } }
    public static VictoryDefeatPanelController VictoryDefeatPanelController { get { return Instance._victoryDefeatPanel; } }
    public static CityEditor CityEditor { get { return Instance._cityEditor; } }
    public static ReplayScreenController ReplayScreen { get { return Instance._replayScreen; } }
    public static ReplayEndScreenController ReplayEndScreen { get { return Instance._replayEndScreen; } }
    public static InboxNotificationPanelController InboxNotificationWindow { get { return Instance._inboxNotificationWindow; } }
    public static global::Assets.Scripts.UIScreens.Info.InfoWindowsController InfoWindow { get { return Instance._infoWindowsController; } }
    public static global::Assets.Scripts.UIControllers.NotificationLabelComponent NotificationLabelComponent { get { return Instance._notificationLabelComponent; } }
    public static global::Assets.Scripts.UIScreens.BattleMap.BattleMapController BattleMapScreen { get { return Instance._battleMapScreen; } }
    public static LostServerConnectionScreenController LostServerConnectionScreen { get { return Instance._lostServerConnectionScreen; } }
    public static SollaRix.Scripts.UIScreens.Builder.Leaderboard.LeaderboardScreen LeaderboardScreen { get { return Instance._leaderboardScreen; } }
    public static global::Assets.Scripts.Client.Tutorial.UI.MultiplePointersController MultiplePointersController { get { return Instance._multiplePointersController; } }
    public static global::Assets.Scripts.UIScreens.Inbox.Journal.BattleLog.DefenseLogSectionController DefenseLogSectionController { get { return Instance._defenseLogSectionController; } }
    public static global::Assets.Scripts.UIScreens.Inbox.Journal.BattleLog.AttackLogSectionController AttackLogSectionController { get { return Instance._attackLogSectionController; } }
    public static InboxJournalPanelController InboxJournalPanelController { get { return Instance._inboxJournalPanelController; } }
    public static global::Assets.Scripts.UIScreens.BattleMap.PVP.OpponentSelectionScreen OpponentSelectionScreen { get { return Instance._opponentSelectionScreen; } }
    public static PveView PvEView { get { return Instance._pveView; } }
    public static global::Assets.Scripts.UIScreens.MapPreview.PvpView PvPView { get { return Instance._pvpView; } }
    public static global::Assets.Scripts.UIScreens.MapPreview.VisitView VisitView { get { return Instance._visitView; } }
    public static global::Assets.Scripts.UIScreens.MapPreview.RevengeView RevengeView { get { return Instance._revengeView; } }
    #endregion Props

    #region Methods

    /// <summary>
    /// A second GameUI leaves the first as Instance and returns here, so it neither initialises
    /// registration nor subscribes to the castle event.
    /// </summary>
    private void Awake()
    {
      if (Instance != null)
      {
        Debug.LogWarning("object was created earlier");
        return;
      }

      Instance = this;

      if (_registration != null)
      {
        _registration.Init();
      }

      // dirty hack for instantiate prefabs from projector
      if (_registration != null)
      {
        _registration.gameObject.SetLayer(gameObject.layer);
      }

      // The lost-connection and castle-under-attack screens get the same layer move, and each is
      // skipped when it is not assigned.
      if (_lostServerConnectionScreen != null)
      {
        _lostServerConnectionScreen.gameObject.SetLayer(gameObject.layer);
      }

      if (_playerCastleUnderAttack != null)
      {
        _playerCastleUnderAttack.gameObject.SetLayer(gameObject.layer);
      }
      
      // Unsubscribed at destroy, so PlayerIdentityScenario keeps no reference to this object.
      PlayerIdentityScenario.Instance.PlayerCastleUnderAttack += OnPlayerCastleUnderAttack;
    }

    private void OnDestroy()
    {
      PlayerIdentityScenario.Instance.PlayerCastleUnderAttack -= OnPlayerCastleUnderAttack;
    }

    /// <summary>
    /// Because of yield return null, StartGameUI runs on the next frame, after the Start methods of
    /// objects loaded in the same frame as this one.
    /// </summary>
    private System.Collections.IEnumerator Start()
    {
      RenderSettings.fog = false;

      yield return null;
      GameLogic.Instance.GameStartBehaviour.StartGameUI();
    }

    /// <summary>
    /// With no action set this is only a per-frame null check.
    /// </summary>
    private void Update()
    {
      if (_updateAction != null)
      {
        _updateAction();
      }
    }

    /// <summary>
    /// Each call subscribes OnWindowBackgroundClick again, so calls must alternate with
    /// DisableWindowBackground for a click to run the action only once.
    /// </summary>
    [Obsolete]
    public void EnableWindowBackground(Action backgroundClickAction)
    {
      // With no background controller it logs an error and leaves any stored action as it was.
      if (windowBackgroundController == null)
      {
        Debug.LogError("No window background controller for blocking dialogs");
        return;
      }

      if (_backgroundClickAction != null)
      {
        Debug.LogWarning("Background click action will be overwritten!");
      }

      _backgroundClickAction = backgroundClickAction;

      windowBackgroundController.Show();
      windowBackgroundController.Click += OnWindowBackgroundClick;
    }

    [Obsolete]
    public void DisableWindowBackground()
    {
      if (windowBackgroundController == null)
      {
        return;
      }

      windowBackgroundController.Click -= OnWindowBackgroundClick;
      windowBackgroundController.Hide();
      _backgroundClickAction = null;
    }

    [Obsolete]
    private void OnWindowBackgroundClick(global::Assets.Scripts.UIControllers.UIWindowBackgroundController background)
    {
      // A click with no stored action is ignored.
      if (_backgroundClickAction != null)
      {
        _backgroundClickAction();
      }
    }

    /// <summary>
    /// Receives the time left from PlayerIdentityScenario's event and forwards it to the
    /// castle-under-attack screen through the static accessor.
    /// </summary>
    [Obsolete]
    private void OnPlayerCastleUnderAttack(TimeSpan timeRemains)
    {
      PlayerCastleUnderAttack.Show(timeRemains);
    }

    [Obsolete]
    public void OpenPlayerCastlePanel()
    {
      _playerСastle.OpenScreen();
    }

    [Obsolete]
    public void ClosePlayerCastlePanel()
    {
      _playerСastle.CloseScreen();
    }

    [Obsolete]
    public void BackToLevelSelectButtonClick()
    {
      // The raid screen is closed before the callback runs, so the callback sees it already
      // closed.
      _raidScreen.CloseScreen();

      // _backFromRaid is never assigned in this class, so nothing is called unless something else
      // sets it.
      if (_backFromRaid != null)
      {
        _backFromRaid();
      }
    }

    [Obsolete]
    public void BackToEditorFromRaid()
    {
      // Does the same steps as CityEditor.ReOpenScreen: opens the editor, restores the saved
      // camera framing, then centres it.
      _cityEditor.OpenScreen();
      CameraController.Instance.RestoreCameraOverGrid();
      CameraController.Instance.CityBuilder.ShiftToCenter();
    }

    [Obsolete]
    public static bool AnyUIActivated
    {
      // True only during the frame in which OnUIActivated was last called, and false from the next
      // frame on until it is called again.
      get { return _frames == Time.frameCount; }
    }

    [Obsolete]
    public static void OnUIActivated()
    {
      _frames = Time.frameCount;
    }
    #endregion Methods
  }
}
