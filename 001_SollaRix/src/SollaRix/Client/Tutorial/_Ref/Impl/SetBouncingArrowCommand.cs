/*
 * Shows or hides the bouncing tutorial arrow. When active, it points the arrow at a
 * marker-resolved object, with the arrow moving between two local y offsets at a set angle. When
 * inactive, it hides the arrow. In both cases the command finishes in OnStart, and a command that
 * showed the arrow hides it again in OnStop.
 */
using SollaRix.Client.Tutorial.Data.Tools;
using SollaRix.Client.Tutorial.UI;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public class SetBouncingArrowCommand : TutorialCommandBase
	{
		[SerializeField, Tooltip("arrow active/inactive")] bool _active = false;
		[SerializeField, Tooltip("y local coordinate for arrow to move from")] float _fromPosition;
		[SerializeField, TutorialMarkerHash, Tooltip("Target object tutorial hash")] string _targetHash;
		[SerializeField, Tooltip("y local coordinate for arrow to move to")] float _toPosition;
		[SerializeField, Tooltip("arrow angle")] float angle;
		GameObject _target;
		IMarkerStaticLibrary _library;
		ITutorialScreenController _tutorialScreen;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );

			_tutorialScreen = links.TutorialScreen;
			// The marker library is fetched only for the active case, because the hide branch
			// never reads it.
			if ( _active )
			{
				_library = links.Markers;
			}
		}

		protected override void OnStart()
		{
			base.OnStart();

			if ( _active )
			{
				_target = GetMarkerTarget( _library, _targetHash );
				// Only the y component is configurable; x and z stay at zero, so the arrow moves
				// along the local vertical axis.
				Vector3 fromPos = new Vector3( 0, _fromPosition, 0 );
				Vector3 toPos = new Vector3( 0, _toPosition, 0 );

				_tutorialScreen.SetArrowToObject( _target, fromPos, toPos, angle );
			}
			else
			{
				_tutorialScreen.HideArrow();
			}

			Status = TutorialCommandStatus.Done;
		}

		protected override void OnStop()
		{
			base.OnStop();

			// A hide-only command does nothing on stop, so it cannot hide an arrow that a later
			// command showed.
			if ( _active )
			{
				_tutorialScreen.HideArrow();
			}
		}
	}
}
