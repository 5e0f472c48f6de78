/*
 * Fills in and shows a UIMessageBoxController found through a tutorial marker, using the
 * configured title, message and button texts. The command is marked Done before Show is called, so
 * it does not wait for the player to press a button.
 */
using Assets.Scripts.UIControllers;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class ShowMessageDialogCommand : TutorialCommandBase
	{
		[SerializeField] string _title;
		[SerializeField] string _message;
		[SerializeField] string _acceptButtonText;
		[SerializeField] string _declineButtonText;
		[SerializeField, TutorialMarkerHash] string _markerHash;
		IMarkerStaticLibrary _library;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_library = links.Markers;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The marker is resolved at start, so the message box only has to exist when the
			// command runs.
			GameObject targetGameObject = GetMarkerTarget( _library, _markerHash );
			UIMessageBoxController messageBox = targetGameObject.GetComponent<UIMessageBoxController>();
			// If the marker object has no UIMessageBoxController, the command fails and nothing is
			// shown.
			if ( messageBox == null )
			{
				Debug.LogErrorFormat( "Message box not found" );
				Status = TutorialCommandStatus.Fail;
			}
			else
			{
				messageBox.Title = _title;
				messageBox.Message = _message;
				messageBox.AcceptText = _acceptButtonText;
				// The decline text goes into the box's DiscardText property.
				messageBox.DiscardText = _declineButtonText;
				Status = TutorialCommandStatus.Done;
				messageBox.Show();
			}
		}
	}
}
