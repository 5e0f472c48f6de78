/*
 * Gives tutorial commands one object through which to reach the game's singletons, GameUI parts
 * and player data. Apart from TutorialScreen, every member fetches its target on each access, so
 * it reflects whichever instance is current at that moment. The screen controller is found once,
 * in the constructor, through a marker looked up by a fixed hash. All members except the public
 * AchievementsManager are explicit interface implementations, reachable only through an
 * ITutorialCommandLinks reference.
 */
using Assets.Scripts.Client.Tutorial.UI;
using Assets.Scripts.UIControllers.Achievements;
using Assets.Scripts.UIScreens.BattleMap;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.Analytics;
using SollaRix.Client.Camera;
using SollaRix.Client.Character;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Model;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.PushNotifications;
using SollaRix.Client.Tutorial.UI;
using SollaRix.Client.UI;
using PushNotificationsService = SollaRix.Client.PushNotifications.PushNotificationsService;

namespace SollaRix.Client.Tutorial
{
    /// <summary>
    /// ССылки на все игровые объекты для запуска команд.
    /// </summary>
    public sealed class TutorialCommandLinks : ITutorialCommandLinks
    {
        /// <summary>
        /// Two literals are joined at compile time into one key. It must equal the Hash under which
        /// the library holds the tutorial screen marker, otherwise Get yields null.
        /// </summary>
        private const string TutorialScreenHaskKey = "UI Root/TutorialScreen" +
                                                     "SollaRix.Client.Tutorial.TutorialMarkerComponent1";
        /// <summary>
        /// Resolved once, so if the tutorial screen object is later replaced, this field still
        /// points at the old controller.
        /// </summary>
        private readonly ITutorialScreenController _component;

        public TutorialCommandLinks(IMarkerStaticLibrary library)
        {
            // The marker must be present and must be a Component when this runs, because the
            // result is used below without a null check.
            var playerComponent = library.Get(TutorialScreenHaskKey) as UnityEngine.Component;
            // Finds the TutorialScreenController on the marker's GameObject and keeps it through
            // its ITutorialScreenController interface.
            _component = playerComponent.GetComponent<TutorialScreenController>();
        }

        LoadRepositoriesScenario ITutorialCommandLinks.RepositoriesScenario
        {
            get { return LoadRepositoriesScenario.Instance; }
        }

        MultiplePointersController ITutorialCommandLinks.MultiplePointersController
        {
            // GameUI members are read statically on each call, so these properties return whatever
            // GameUI holds at that moment.
            get { return GameUI.MultiplePointersController; }
        }

        ITutorialScreenController ITutorialCommandLinks.TutorialScreen
        {
            get { return _component; }
        }

        RaidController ITutorialCommandLinks.RaidController
        {
            get { return RaidController.Instance; }
        }

        GameConst ITutorialCommandLinks.GameConst
        {
            get { return SingletonResourcesAsset<GameConst>.Instance; }
        }

        BattleMapController ITutorialCommandLinks.BattleMapController
        {
            get { return GameUI.BattleMapScreen; }
        }

        CharacterManager ITutorialCommandLinks.CharacterManager
        {
            get { return CharacterManager.Instance; }
        }

        DefaultInputHandlingPolicy ITutorialCommandLinks.DefaultInputHandlingPolicy
        {
            get { return DefaultInputHandlingPolicy.Instance; }
        }

        PlayerMapLoader ITutorialCommandLinks.PlayerMapLoader
        {
            get { return PlayerMapLoader.Instance; }
        }

        CameraController ITutorialCommandLinks.CameraController
        {
            get { return CameraController.Instance; }
        }

        EditController ITutorialCommandLinks.EditController
        {
            get { return EditController.Instance; }
        }

        BuildingProcessScenario ITutorialCommandLinks.BuildingProcessScenario
        {
            get { return BuildingProcessScenario.Instance; }
        }

        global::Assets.Scripts.UIControllers.CloudsController ITutorialCommandLinks.CloudsController
        {
            get { return GameUI.CloudsController; }
        }

        MapManager ITutorialCommandLinks.MapManager
        {
            get { return MapManager.Instance; }
        }

        CityBuilderController ITutorialCommandLinks.CityBuilderController
        {
            get { return CityBuilderController.Instance; }
        }

        PlayerIdentityScenario ITutorialCommandLinks.PlayerIdentityScenario
        {
            get { return PlayerIdentityScenario.Instance; }
        }

        PveMapsScenario ITutorialCommandLinks.PveMapsScenario
        {
            get { return PveMapsScenario.Instance; }
        }

        NetworkLogic ITutorialCommandLinks.NetworkLogic
        {
            get { return NetworkLogic.Instance; }
        }

        MapController ITutorialCommandLinks.MapController
        {
            get { return GameUI.MapController; }
        }

        GameLogic ITutorialCommandLinks.GameLogic
        {
            get { return GameLogic.Instance; }
        }

        ShopController ITutorialCommandLinks.ShopController
        {
            get { return GameUI.ShopController; }
        }

        RaidScreen ITutorialCommandLinks.RaidScreen
        {
            get { return GameUI.RaidScreen; }
        }

        VictoryDefeatPanelController ITutorialCommandLinks.VictoryDefeatPanelController
        {
            get { return GameUI.VictoryDefeatPanelController; }
        }

        ObjectsDragController ITutorialCommandLinks.ObjectsDragController
        {
            get { return ObjectsDragController.Instance; }
        }

        TavernsManager ITutorialCommandLinks.TavernsManager
        {
            get { return TavernsManager.Instance; }
        }

        IStatistics ITutorialCommandLinks.Statistics
        {
            get { return Statistics.Instance; }
        }

        IPushNotificationsController ITutorialCommandLinks.PushNotificationsController
        {
            // The alias at the top makes this the service from the PushNotifications namespace,
            // exposed through its controller interface.
            get { return PushNotificationsService.Instance; }
        }

        IPlayerResources ITutorialCommandLinks.Resources
        {
            // Resources are read through PlayerModel.Instance every time, so a new player model
            // yields its own resources.
            get { return PlayerModel.Instance.Resources; }
        }

        IMarkerStaticLibrary ITutorialCommandLinks.Markers
        {
            // Returns the shared singleton rather than the library given to the constructor. After
            // ClearInstance a new library is built here, so the two can differ.
            get { return MarkerStaticLibrary.Instance; }
        }

        global::Assets.Scripts.UIControllers.Achievements.AchievementsManager ITutorialCommandLinks.AchievementsManager
        {
            // Forwards to the public property below, so both access paths return the same manager.
            get { return AchievementsManager; }
        }

        global::Assets.Scripts.Contexts.IContextManager ITutorialCommandLinks.ContextManager
        {
            get { return global::Assets.Scripts.Contexts.ContextManager.Instance; }
        }

        public AchievementsManager AchievementsManager
        {
            // Inside this getter the name resolves to the AchievementsManager type, so it reads
            // that type's static Instance.
            get { return AchievementsManager.Instance; }
        }
    }
}
