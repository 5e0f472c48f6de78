/*
 * Asks the camera controller to zoom to the building, with no argument naming which one, and
 * reports Done as soon as that call returns; nothing runs on update or stop.
 */
namespace SollaRix.Client.Tutorial._Ref.Impl
{
    using SollaRix.Client.Camera;
    using SollaRix.Client.CityBuilder.Controllers;

    public sealed class ZoomToSelectedObjectCommand : TutorialCommandBase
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
            _cameraController.ZoomCameraToBuilding();
            Status = TutorialCommandStatus.Done;
        }
    }
}
