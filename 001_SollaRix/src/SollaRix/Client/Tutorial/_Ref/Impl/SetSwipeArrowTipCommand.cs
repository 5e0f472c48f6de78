/*
 * Shows or hides the tutorial swipe-arrow tip for a chosen swipe direction and movement distance.
 * Hiding always succeeds, and asking for an active arrow with no direction ends in Fail.
 */
using SollaRix.Client.Tutorial.UI;
using UnityEngine;
using SwipeDirection = EasyTouch.SwipeDirection;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetSwipeArrowTipCommand : TutorialCommandBase
	{
		[SerializeField] bool _activate;
		/// <summary>
		/// Distance handed to the tutorial screen for the arrow's movement; it is ignored when
		/// hiding.
		/// </summary>
		[SerializeField] float _distanceForArrowToMove;
		[SerializeField] SwipeDirection _swipeType;
		ITutorialScreenController _tutorialScreen;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_tutorialScreen = links.TutorialScreen;
		}

		protected override void OnStart()
		{
			base.OnStart();

			if ( !_activate )
			{
				// Hiding passes None and 0, whatever is set in the serialized direction and
				// distance fields.
				_tutorialScreen.SetSwipeArrowActive( false, SwipeDirection.None, 0 );
				Status = TutorialCommandStatus.Done;
				return;
			}
			// An active arrow needs a real direction, so None is rejected with Fail.
			if ( _swipeType == SwipeDirection.None )
			{
				Debug.LogError( "Swipe type is none", this );
				Status = TutorialCommandStatus.Fail;
				return;
			}
			_tutorialScreen.SetSwipeArrowActive( _activate, _swipeType, _distanceForArrowToMove );
			Status = TutorialCommandStatus.Done;
		}
	}
}
