/*
 * Moves the camera transform to a fixed position and sets its orthographic size through the static
 * CameraController members, then finishes with Done.
 */
using SollaRix.Client.Camera;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public class SetCameraPositionCommand : TutorialCommandBase
	{
		[SerializeField] int _cameraOrthographicSize;
		[SerializeField] Vector3 _cameraPosition;

		protected override void OnStart()
		{
			base.OnStart();

			CameraController.CamTransform.position = _cameraPosition;
			// The orthographic size is an integer field here, so the editor only allows
			// whole-number zoom levels.
			CameraController.Camera.OrthographicSize = _cameraOrthographicSize;
			Status = TutorialCommandStatus.Done;
		}
	}
}
