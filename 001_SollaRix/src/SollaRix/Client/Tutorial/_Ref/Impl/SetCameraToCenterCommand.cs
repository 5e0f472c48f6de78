/*
 * Tells the city-builder part of the camera controller to shift to the centre, then marks the
 * command Done at once without waiting for the camera to settle.
 */
using SollaRix.Client.Camera;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public class SetCameraToCenterCommand : TutorialCommandBase
	{
		CameraController _cameraController;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );

			_cameraController = links.CameraController;
		}

		protected override void OnStart()
		{
			base.OnStart();

			_cameraController.CityBuilder.ShiftToCenter();
			Status = TutorialCommandStatus.Done;
		}
	}
}
