/*
 * Shared base of every raid context. Construction creates a RaidInputHandler and starts it as a
 * game logic activity, so input handling begins as soon as the context exists. Dispose stops that
 * activity first and then disposes the controller. Subclasses must assign ContextController in
 * their constructors, because Activate and Dispose use it without a check.
 */
using Assets.Scripts.Contexts.Input;
using SollaRix;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;

namespace Assets.Scripts.Contexts.Raid
{
    public abstract class RaidContext : ILocalContext
    {
        #region Properties

        protected RaidInputHandler RaidInputHandler { get; private set; }

        protected IContextManager ContextManager { get; private set; }

        protected GameLogic GameLogic { get; private set; }

        protected IContextController ContextController { get; set; }

        #endregion

        protected RaidContext(IContextManager contextManager, GameLogic gameLogic)
        {
            GameLogic = gameLogic;
            ContextManager = contextManager;
            RaidInputHandler = new RaidInputHandler();
            GameLogic.StartActivity(RaidInputHandler);
        }

        #region Implementation of ILocalContext

        public abstract LocalContextType LocalContextType { get; }

        public void Activate()
        {
            ContextController.Activate();
        }

        public virtual void Dispose()
        {
            GameLogic.StopActivity(RaidInputHandler);
            ContextController.Dispose();
        }

        #endregion
    }
}
