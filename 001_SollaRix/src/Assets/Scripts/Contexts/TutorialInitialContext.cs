/*
 * Local context for the start of the tutorial. It owns a TutorialInitialContextController, created
 * with the lost-server-connection screen, and forwards Activate and Dispose to it. LaunchFirstRaid
 * asks the context manager to start a transition to the PvE map preview. That transition uses the
 * map manager and map name given to this context.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.Contexts.ContextControllers.CityBuilder;
using Assets.Scripts.Contexts.Transitions;
using Assets.Scripts.Contexts.Transitions.FromPlayerMap;
using SollaRix.Client;
using SollaRix.Client.GameMap;
using SollaRix.Client.UI;
using SollaRix.Scripts;

namespace Assets.Scripts.Contexts
{
    public sealed class TutorialInitialContext: ILocalContext
    {
        private readonly IContextManager _contextManager;
        private readonly MapManager _mapManager;
        private readonly string _mapName;

        /// <summary>
        /// Created in the constructor, so it exists whether Activate or Dispose is called first.
        /// </summary>
        private readonly IContextController _contextController;

        public TutorialInitialContext(IContextManager contextManager,
                                      MapManager mapManager, string mapName)
        {
            _contextManager = contextManager;
            _mapManager = mapManager;
            _mapName = mapName;
            _contextController = new TutorialInitialContextController(this, contextManager, GameUI.LostServerConnectionScreen);
        }

        public LocalContextType LocalContextType
        {
            get { return LocalContextType.TutorialInitialContext; }
        }

        public void LaunchFirstRaid()
        {
            // Each call builds a new transition from the stored map manager and map name.
            _contextManager.StartTransition(new ToPvEMapPreviewTransition(_contextManager,
                                                              _mapManager, _mapName));
        }

        public void Activate()
        {
            _contextController.Activate();
        }

        public void Dispose()
        {
            _contextController.Dispose();
        }
    }
}
