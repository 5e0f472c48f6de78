/*
 * Calls Inscribe on the camera controller from the links when started and finishes Done in the
 * same call; initialize must run first so the controller is set.
 */
using SollaRix.Client.Camera;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
    public sealed class CameraInscribeCommand : TutorialCommandBase
    {
        private CameraController _cameraController;
        protected override void OnInitialize(ITutorialCommandLinks links)
        {
            base.OnInitialize(links);
            _cameraController = links.CameraController;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _cameraController.Inscribe();
            Status = TutorialCommandStatus.Done;
        }
    }
}
