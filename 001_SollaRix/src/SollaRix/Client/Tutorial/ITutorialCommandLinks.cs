/*
 * A single read-only access point that gives tutorial commands the game systems they act on: raid,
 * camera, maps, city building, network scenarios, UI screens, resources, markers and analytics.
 * ITutorialCommand.Initialize receives it, and each command reads whichever links it needs. Every
 * member is a getter, so a command cannot replace any link through this contract.
 */
using Assets.Scripts.Client.Tutorial.UI;
using Assets.Scripts.Contexts;
using Assets.Scripts.UIControllers.Achievements;
using SollaRix.Client.Analytics;
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Tutorial.UI;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder.Controllers;
using Assets.Scripts.UIScreens.BattleMap;
using SollaRix.Client.Character.InputHandling;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Model;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.PushNotifications;
using Assets.Scripts.UIControllers;
using SollaRix.Client.UI;
using SollaRix.Client.CityBuilder;
using Assets.Scripts.UIScreens.Builder.Shop;
using Assets.Scripts.UIScreens.BattleMap.PVE;

namespace SollaRix.Client.Tutorial
{
    /// <summary>
    /// Содержит ссылки на объекты, необходимые для работы команд.
    /// </summary>
    public interface ITutorialCommandLinks
    {
        AchievementsManager AchievementsManager { get; }
        LoadRepositoriesScenario RepositoriesScenario { get; }
        MultiplePointersController MultiplePointersController { get; }
        /// <summary>
        /// Typed as ITutorialScreenController, so commands show and hide hero text, place arrows
        /// and block input only through that contract.
        /// </summary>
        ITutorialScreenController TutorialScreen { get; }
        RaidController RaidController { get; }
        GameConst GameConst { get; }
        BattleMapController BattleMapController { get; }
        CharacterManager CharacterManager { get; }
        DefaultInputHandlingPolicy DefaultInputHandlingPolicy { get; }
        PlayerMapLoader PlayerMapLoader { get; }
        CameraController CameraController { get; }
        EditController EditController { get; }
        BuildingProcessScenario BuildingProcessScenario { get; }
        CloudsController CloudsController { get; }
        MapManager MapManager { get; }
        CityBuilderController CityBuilderController { get; }
        PlayerIdentityScenario PlayerIdentityScenario { get; }
        PveMapsScenario PveMapsScenario { get; }
		NetworkLogic NetworkLogic { get; }
		MapController MapController { get; }
		GameLogic GameLogic { get; }
		ShopController ShopController { get; }
		RaidScreen RaidScreen { get; }
		VictoryDefeatPanelController VictoryDefeatPanelController { get; }

		TavernsManager TavernsManager { get; }
		IStatistics Statistics { get; }
        IPushNotificationsController PushNotificationsController { get; }
        /// <summary>
        /// This is the same IPlayerResources contract that IUpgradeableBuildingViewModel.CanUpgrade
        /// takes, and it lets commands read, add, discard and convert player resources.
        /// </summary>
        IPlayerResources Resources { get; }
        /// <summary>
        /// Lets commands find tutorial targets by hash string through IMarkerStaticLibrary.
        /// </summary>
        IMarkerStaticLibrary Markers { get; }
    
		ObjectsDragController ObjectsDragController { get; }		

		IContextManager ContextManager { get; }
	}
}
