/*
 * Starts the tutorial's first raid on activation and watches the next context transition. If that
 * transition fails, the lost-server-connection screen is shown.
 */
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using SollaRix.UIScreens.LostServerConnection;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    public class TutorialInitialContextController : IContextController
    {
        private readonly IContextManager _contextManager;
        private readonly TutorialInitialContext _context;
        private readonly LostServerConnectionScreenController _lostServerConnectionScreenController;

        public TutorialInitialContextController(TutorialInitialContext context, IContextManager contextManager, LostServerConnectionScreenController lostServerConnectionScreenController)
        {
            _lostServerConnectionScreenController = lostServerConnectionScreenController;
            _contextManager = contextManager;
            // Subscribed at construction, so a transition that finishes before Activate is also
            // observed.
            _contextManager.TransitionFinished += ContextManagerOnTransitionFinished;
            _context = context;
        }

        void IContextController.Activate()
        {
            _context.LaunchFirstRaid();
        }

        void IContextController.Dispose()
        {
            if (_contextManager != null)
            {
                _contextManager.TransitionFinished -= ContextManagerOnTransitionFinished;
            }
        }

        /// <summary>
        /// The handler removes itself on the first finished transition, so later transitions are
        /// ignored. Dispose removes it again only in case it never fired, and removing a handler
        /// that is not attached has no effect.
        /// </summary>
        private void ContextManagerOnTransitionFinished(bool success)
        {
            _contextManager.TransitionFinished -= ContextManagerOnTransitionFinished;

            if (!success)
            {
                _lostServerConnectionScreenController.Show(true);
            }
        }
    }
}
