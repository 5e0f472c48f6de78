/*
 * Blocks input through the tutorial screen and finishes on the first click of its block panel. The
 * block state seen at start is remembered and restored both after the click and on stop, so the
 * command leaves input blocking as it found it.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Tutorial.UI;

    public sealed class WaitForAnyTapCommand : TutorialCommandBase
    {
        private bool _lastBlockState;

        private ITutorialScreenController _tutorialScreen;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _tutorialScreen = links.TutorialScreen;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _tutorialScreen.OnBlockPanelClick += CallBackFunc;

            _lastBlockState = _tutorialScreen.IsInputBlocked();
            _tutorialScreen.BlockInput(true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _tutorialScreen.OnBlockPanelClick -= CallBackFunc;
            _tutorialScreen.BlockInput(_lastBlockState);
        }

        private void CallBackFunc()
        {
            // Unsubscribing here keeps a second tap from running the callback again before the
            // command is stopped.
            _tutorialScreen.OnBlockPanelClick -= CallBackFunc;
            _tutorialScreen.BlockInput(_lastBlockState);
            Status = TutorialCommandStatus.Done;
        }
    }
}
