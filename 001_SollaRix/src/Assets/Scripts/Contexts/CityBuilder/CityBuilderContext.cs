/*
 * Defines the local game contexts shown over the city-builder map: the player's own map and four
 * previews of other maps (PvE, PvP, revenge and visit). The shared base constructor registers an
 * input handler with GameLogic, sets edit mode and shows the map object. Each subclass constructor
 * then creates its own IContextController, which the base uses in Activate and Dispose. Preview
 * contexts also set a static resource divider and recentre the camera. Every user action ends in
 * ContextManager.StartTransition with a transition object for the target context, so a context
 * never switches to another one directly.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.CityBuilder;
using Assets.Scripts.Contexts.Input;
using Assets.Scripts.Contexts.Models;
using Assets.Scripts.Contexts.Transitions;
using Assets.Scripts.Contexts.Transitions.FromPlayerMap;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using Assets.Scripts.UIScreens.BattleMap.PVP;
using Assets.Scripts.UIScreens.Inbox.Journal.BattleLog;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Resources.Production;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Containers.Events.Raid;

namespace Assets.Scripts.Contexts.CityBuilder
{
    /// <summary>
    /// Base for every city-builder context. Subclasses must assign ContextController in their own
    /// constructor before Activate or Dispose is called, because both dereference it without a null
    /// check.
    /// </summary>
    public abstract class CityBuilderContext : ILocalContext
    {
        public abstract LocalContextType LocalContextType { get; }

        /// <summary>
        /// The order matters here: the input handler is created before GameLogic.StartActivity
        /// receives it, and Dispose later stops that same instance.
        /// </summary>
        protected CityBuilderContext(IContextManager contextManager, GameLogic gameLogic, CityBuilderController cityBuilderController)
        {
            GameLogic = gameLogic;
            ContextManager = contextManager;
            CityBuilderController = cityBuilderController;
            InputHandler = new CityBuilderInputHandler(CityBuilderController);

            // LocalContextType is abstract and is read here before the subclass constructor has
            // run. C# dispatches the call to the derived override, and every override shown
            // returns a constant. As a result only CityBuilderPlayerMap turns edit mode on, and
            // all the preview contexts turn it off.
            CityBuilderController.EditModeEnabled = LocalContextType == LocalContextType.CityBuilderPlayerMap;
            CityBuilderController.MapGameObject.SetActive(true);

            GameLogic.StartActivity(InputHandler);
        }

        protected IContextManager ContextManager { get; private set; }
        protected CityBuilderController CityBuilderController { get; private set; }
        protected CityBuilderInputHandler InputHandler { get; private set; }
        protected GameLogic GameLogic { get; private set; }
        /// <summary>
        /// Each concrete subclass constructor assigns this once the base constructor has finished;
        /// the protected setter limits assignment to the class hierarchy.
        /// </summary>
        protected IContextController ContextController { get; set; }

        public virtual void Activate()
        {
            ContextController.Activate();
        }
 
        /// <summary>
        /// Detaches the input handler registered in the constructor from GameLogic, then disposes
        /// the controller.
        /// </summary>
        public virtual void Dispose()
        {
            GameLogic.StopActivity(InputHandler);
            ContextController.Dispose();
        }
    }

    /// <summary>
    /// Shared base for the contexts that preview another map and offer raid and back actions;
    /// MapPreviewContextController calls StartRaid on a raid click and Back on a back click.
    /// </summary>
    public abstract class MapPreviewContext : CityBuilderContext
    {
        protected MapPreviewContext(IContextManager contextManager, 
            GameLogic gameLogic, CityBuilderController cityBuilderController,
            CameraController cameraController, int resourceDivider) 
            : base(contextManager, gameLogic, cityBuilderController)
        {
            // This assigns a static on ResourceProductionManager, so the preview context
            // constructed last decides its value: PvE passes 1, while the PvP, revenge and visit
            // previews pass 2. It runs before the subclass constructor builds its controller, and
            // that controller's constructor then calls into ResourceProductionManager.Instance.
            ResourceProductionManager.DispenceResourceDevider = resourceDivider;
            // For every preview, the camera is first restored over the grid and then shifted to
            // the centre.
            cameraController.RestoreCameraOverGrid();
            cameraController.CityBuilder.ShiftToCenter();
        }

        public abstract void StartRaid();
        public abstract void Back();
    }

    /// <summary>
    /// The player's own map. It is the only context here with edit mode on, and its methods start
    /// the transitions to the preview, replay and self-raid contexts.
    /// </summary>
    public class PlayerMapContext : CityBuilderContext
    {
        private readonly MapManager _mapManager;

        public PlayerMapContext(IContextManager contextManager, GameLogic gameLogic, 
            CityBuilderController cityBuilderController, MapManager mapManager) 
            : base(contextManager, gameLogic, cityBuilderController)
        {
            _mapManager = mapManager;
            // The controller subscribes to events on these GameUI screens and calls back into the
            // transition methods below. Music starts only after the controller exists.
            ContextController = new PlayerMapContextController(this, 
                GameUI.OpponentSelectionScreen, 
                GameUI.PlayerCastle, 
                GameUI.MapController, 
                GameUI.LeaderboardScreen, 
                GameUI.DefenseLogSectionController, 
                GameUI.AttackLogSectionController);

            MusicManager.Play();
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.CityBuilderPlayerMap; }
        }

        /// <summary>
        /// Each of these methods just builds a transition and hands it to the context manager; the
        /// ones that lead to another map also pass the MapManager.
        /// </summary>
        public void StartSelfRaid()
        {
            ContextManager.StartTransition(new PlayerMapToSelfRaidTransition(ContextManager));
        }

        public void Replay(EventRaidInfoContainer eventRaidInfoContainer)
        {
            ContextManager.StartTransition(new PlayerMapToReplayTransition(ContextManager, _mapManager, eventRaidInfoContainer));
        }

        public void Visit(int playerId)
        {
            ContextManager.StartTransition(new PlayerMapToVisitTransition(ContextManager, _mapManager, playerId));
        }

        public void PreviewRevenge(int raidId)
        {
            ContextManager.StartTransition(new PlayerMapToRevengeTransition(ContextManager, _mapManager, raidId));
        }

        public void PreviewPveMap(string mapName)
        {
            ContextManager.StartTransition(new ToPvEMapPreviewTransition(ContextManager, _mapManager, mapName));
        }

        /// <summary>
        /// conversionUsed arrives unchanged from the opponent selection screen's
        /// FindOpponentRequest event.
        /// </summary>
        public void FindOpponent(bool conversionUsed)
        {
            ContextManager.StartTransition(new PlayerMapToPvPMapPreviewTransition(ContextManager, _mapManager, conversionUsed));
        }
    }

    /// <summary>
    /// Preview of a PvE map described by the model; StartRaid passes the whole model on to the raid
    /// transition.
    /// </summary>
    public class PvEMapPreviewContext : MapPreviewContext
    {
        private readonly MapPreviewModel _model;

        public PvEMapPreviewContext(IContextManager contextManager, GameLogic gameLogic, CityBuilderController cityBuilderController, 
            CameraController cameraController, SollaRix.Client.GameMap.MapLoaders.PlayerCastle.MapContainer mapContainer,
            MapPreviewModel model) 
            : base(contextManager, gameLogic, cityBuilderController, cameraController, 1)
        {
            _model = model;
            // mapContainer goes only to the controller, which engages its cells in
            // ResourceProductionManager. The model's name is the only model field the controller
            // receives.
            ContextController = new PvEMapPreviewContextController(this, mapContainer, model.Name);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.CityBuilderPvE; }
        }

        public override void StartRaid()
        {
            ContextManager.StartTransition(new PvEMapPreviewToPvERaidTrainsition(ContextManager, _model));
        }

        public override void Back()
        {
            // The back transition receives the CityBuilderController, unlike the one in the visit
            // preview.
            ContextManager.StartTransition(new PvEMapPreviewToPlayerMapTransition(ContextManager, CityBuilderController));
        }
    }

    /// <summary>
    /// Preview of a PvP opponent. It keeps the MapManager so that FindNextOpponent can load another
    /// opponent without going back to the player map.
    /// </summary>
    public class PvPMapPreviewContext : MapPreviewContext
    {
        private readonly MapManager _mapManager;
        private readonly MapPreviewModel _model;

        public PvPMapPreviewContext(IContextManager contextManager, GameLogic gameLogic, CityBuilderController cityBuilderController,
            CameraController cameraController, SollaRix.Client.GameMap.MapLoaders.PlayerCastle.MapContainer mapContainer,
            MapManager mapManager, int playerRating, MapPreviewModel model) 
            : base(contextManager, gameLogic, cityBuilderController, cameraController, 2)
        {
            _mapManager = mapManager;
            _model = model;
            ContextController = new PvPMapPreviewContextController(this, mapContainer, playerRating, model);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.CityBuilderPvP; }
        }

        public void FindNextOpponent(bool isConversionUsed)
        {
            // Starts a transition from this preview to a new PvP preview, passing on the
            // isConversionUsed value from the view's NextClick event.
            ContextManager.StartTransition(new PvPMapPreviewToPvPMapPreviewTransition(ContextManager, _mapManager, isConversionUsed));
        }

        public override void StartRaid()
        {
            ContextManager.StartTransition(new PvPMapPreviewToPvPRaidTrainsition(ContextManager, _model));
        }

        public override void Back()
        {
            ContextManager.StartTransition(new PvPMapPreviewToPlayerMapTransition(ContextManager, CityBuilderController));
        }
    }

    /// <summary>
    /// Preview of the map for a revenge raid; _raidId is kept so it can be passed to the raid
    /// transition.
    /// </summary>
    public class RevengeMapPreviewContext : MapPreviewContext
    {
        private readonly int _raidId;
        private readonly MapPreviewModel _model;

        public RevengeMapPreviewContext(IContextManager contextManager, GameLogic gameLogic, CityBuilderController cityBuilderController, 
            CameraController cameraController, SollaRix.Client.GameMap.MapLoaders.PlayerCastle.MapContainer mapContainer, 
            int raidId, MapPreviewModel model) 
            : base(contextManager, gameLogic, cityBuilderController, cameraController, 2)
        {
            _raidId = raidId;
            _model = model;
            // The PvP preview receives playerRating as a parameter, but this context reads the
            // current player's rating from PlayerIdentityScenario when it is constructed.
            ContextController = new RevengeMapPreviewContextController(this, 
                mapContainer, 
                PlayerIdentityScenario.Instance.Player.Rating, 
                _model);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.CityBuilderRevenge; }
        }

        public override void StartRaid()
        {
            ContextManager.StartTransition(new RevengeMapPreviewToPvPRaidTrainsition(ContextManager, _raidId, _model));
        }

        public override void Back()
        {
            ContextManager.StartTransition(new RevengeMapPreviewToPlayerMapTransition(ContextManager, CityBuilderController));
        }
    }

    /// <summary>
    /// Preview of another player's map, reached through PlayerMapContext.Visit. It stores no model,
    /// because the model is needed only to build the controller.
    /// </summary>
    public class VisitPlayerMapPreviewContext : MapPreviewContext
    {
        public VisitPlayerMapPreviewContext(IContextManager contextManager, GameLogic gameLogic, 
            CityBuilderController cityBuilderController, CameraController cameraController, 
            MapPreviewModel model) 
            : base(contextManager, gameLogic, cityBuilderController, cameraController, 2)
        {
            ContextController = new VisitPlayerMapPreviewContextController(this, model);
        }

        public override LocalContextType LocalContextType
        {
            get { return LocalContextType.CityBuilderVisit; }
        }

        public override void StartRaid()
        {
            UnityEngine.Debug.LogError("Methrod StartRaid isn't implemented!");
        }

        public override void Back()
        {
            // This back transition takes only the context manager.
            ContextManager.StartTransition(new VisitPlayerMapPreviewToPlayerMapTrainsition(ContextManager));
        }
    }
}
