/*
 * Finishes when the clouds controller raises CloudsShown; the handler is added on start and
 * removed on stop. Only an event raised while the command runs counts, because nothing checks
 * whether the clouds were already shown.
 */
using Assets.Scripts.UIControllers;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class WaitForCloudsShownCommand : TutorialCommandBase
    {
        private CloudsController _cloudsController;

        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _cloudsController = links.CloudsController;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _cloudsController.CloudsShown += CalBackClouds;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _cloudsController.CloudsShown -= CalBackClouds;
        }

        private void CalBackClouds()
        {
            Status = TutorialCommandStatus.Done;
        }
    }
}
