/*
 * Swaps the text of a UILabel found through a tutorial marker, and restores the earlier text when
 * the command stops. The target object is resolved at initialization.
 */
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetLabelTextCommand : TutorialCommandBase
	{
		UILabel _label;
		string _prevtext;
		GameObject _target;
		[SerializeField, TutorialMarkerHash] string _targetHash;
		[SerializeField] string _textToShow;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );

			// The marker must exist at initialization time, because OnStart only reads its
			// components.
			_target = GetMarkerTarget( links.Markers, _targetHash );
		}

		protected override void OnStart()
		{
			base.OnStart();

			_label = _target.GetComponent<UILabel>();
			if ( _label == null )
			{
				Debug.LogError( "cant find label" );
				Status = TutorialCommandStatus.Fail;
				return;
			}
			// The original text is saved before it is overwritten, so OnStop can put it back.
			_prevtext = _label.text;
			_label.text = _textToShow;

			Status = TutorialCommandStatus.Done;
		}

		protected override void OnStop()
		{
			base.OnStop();

			// If OnStart failed, no label was captured and no restore happens.
			if ( _label != null )
			{
				_label.text = _prevtext;
			}
		}
	}
}
