/*
 * Moves straight from the player's map into a raid on the player's own map, with no loading step.
 * Start reports success at once with a new SelfRaidContext, whose constructor starts the raid.
 * Stop only reports failure.
 */
using System;
using Assets.Scripts.Contexts.Raid;
using SollaRix;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Raid;

namespace Assets.Scripts.Contexts.Transitions.FromPlayerMap
{
    public class PlayerMapToSelfRaidTransition : IContextTransition
    {
        private readonly IContextManager _contextManager;

        public PlayerMapToSelfRaidTransition(IContextManager contextManager)
        {
            _contextManager = contextManager;
        }

        public event Action<IContextTransition, bool, ILocalContext> Finished;

        void IContextTransition.Start()
        {
            // Finished is raised from inside Start, so subscribers must be attached before Start
            // is called.
            Finished(this, true, new SelfRaidContext
                (
                _contextManager,
                GameLogic.Instance,
                RaidController.Instance
                ));
        }

        void IContextTransition.Stop()
        {
            Finished.SafeInvoke(this, false, null);
        }
    }
}
