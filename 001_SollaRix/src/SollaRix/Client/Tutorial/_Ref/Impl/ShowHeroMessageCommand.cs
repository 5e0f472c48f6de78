/*
 * Slides the tutorial hero in with a text line, or slides it out, and finishes only when the
 * tutorial screen raises HeroMovementDone. _right picks the side used for both showing and hiding.
 */
using SollaRix.Client.Tutorial.UI;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class ShowHeroMessageCommand : TutorialCommandBase
	{
		[SerializeField] string _heroIcon;
		[SerializeField] string _heroText;
		[SerializeField] bool _right;
		[SerializeField] bool _show;
		ITutorialScreenController _tutorialScreen;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_tutorialScreen = links.TutorialScreen;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The handler is added before the show or hide call, so a movement that finishes
			// straight away still completes the command.
			_tutorialScreen.HeroMovementDone += CallbackFunc;
			if ( _show )
			{
				if ( string.IsNullOrEmpty( _heroIcon ) )
				{
					// A missing icon is only logged; the hero is still shown with an empty icon
					// name.
					Debug.LogError( "Icon for tutorial character is not set!" );
				}
				_tutorialScreen.ShowHeroWithText( _heroIcon, _heroText, _right );
			}
			else
			{
				_tutorialScreen.HideHeroWithText( _right, false );
			}
		}

		void CallbackFunc()
		{
			// The handler removes itself first, so later hero movements do not affect this
			// command's status.
			_tutorialScreen.HeroMovementDone -= CallbackFunc;
			Status = TutorialCommandStatus.Done;
		}
	}
}
