/*
 * Finishes on the next context change reported by the ContextManager singleton, whatever the
 * previous and new context types are. The handler is attached on start and removed on stop.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using global::Assets.Scripts.Contexts;

    public sealed class WaitForContextChangeCommand : TutorialCommandBase
    {
        private ContextManager _contextManager;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);

            _contextManager = ContextManager.Instance;
        }

        protected override void OnStart()
        {
            base.OnStart();

            _contextManager.ContextChanged += ContextManagerOnContextChanged;
        }

        /// <summary>
        /// Both context types are ignored: any change, in either direction, completes the command.
        /// </summary>
        private void ContextManagerOnContextChanged(LocalContextType previousContextType, LocalContextType newContextType)
        {
            Status = TutorialCommandStatus.Done;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _contextManager.ContextChanged -= ContextManagerOnContextChanged;
        }
    }
}
