/*
 * Returns from a visited player's map preview to a PlayerMapContext. The context is built from the
 * stored context manager and the GameLogic, CityBuilderController and MapManager singletons. Start
 * raises Finished at once with success; Stop raises it with failure and no context.
 */
using System;
using Assets.Scripts.Contexts.CityBuilder;
using SollaRix;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Camera;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;

namespace Assets.Scripts.Contexts.Transitions
{
    public class VisitPlayerMapPreviewToPlayerMapTrainsition: IContextTransition
    {
        private readonly IContextManager _contextManager;

        public VisitPlayerMapPreviewToPlayerMapTrainsition(IContextManager contextManager)
        {
            _contextManager = contextManager;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;
        void IContextTransition.Start()
        {
            // Nothing is loaded here; the new context receives the MapManager singleton in
            // whatever state it currently holds.
            Finished.SafeInvoke(this, true,
                                new PlayerMapContext(_contextManager, 
                                GameLogic.Instance, CityBuilderController.Instance, MapManager.Instance));
        }

        void IContextTransition.Stop()
        {
            Finished.SafeInvoke(this, false, null);
        }
    }
}
