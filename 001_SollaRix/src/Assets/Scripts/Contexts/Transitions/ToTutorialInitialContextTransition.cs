/*
 * Hands over a TutorialInitialContext for the given map manager and map name by raising Finished
 * from a callback passed to GameLogic's NextFrame, not directly inside Start. Stop reports failure
 * with no context.
 */
using System;
using Assets.Scripts.Contexts.Models;
using SollaRix;
using SollaRix.Client;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Scripts;

namespace Assets.Scripts.Contexts.Transitions
{
    public class ToTutorialInitialContextTransition: IContextTransition
    {
        private readonly IContextManager _contextManager;
        private readonly MapManager _mapManager;
        private readonly string _mapName;

        public ToTutorialInitialContextTransition(IContextManager contextManager, MapManager mapManager, string mapName)
        {
            _contextManager = contextManager;
            _mapManager = mapManager;
            _mapName = mapName;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;
        void IContextTransition.Start()
        {
            GameLogic.Instance.NextFrame(
                () =>
                {
                    // The new context receives the same map manager and map name, which it later
                    // passes to the PvE map preview transition.
                    Finished.SafeInvoke(this, true,
                                        new TutorialInitialContext(_contextManager,
                                                                   _mapManager, _mapName));
                });
        }

        void IContextTransition.Stop()
        {
            Finished.SafeInvoke(this, false, null);
        }
    }
}
