/*
 * Changes a UISprite found through a tutorial marker to another sprite by name, and puts the
 * previous sprite back when the command stops. The target is resolved once, during initialization.
 */
using SollaRix.Client.Extensions.AtlasTools;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetImageByNameCommand : TutorialCommandBase
	{
		[SerializeField] bool _pixelSnap;
		string _prevSprite;
		UISprite _sprite;
		[SerializeField] string _spriteName;
		GameObject _target;
		[SerializeField, TutorialMarkerHash] string _targetHash;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			// The marker must already exist when the tutorial initializes, because the target is
			// not looked up again in OnStart.
			_target = GetMarkerTarget( links.Markers, _targetHash );
		}

		protected override void OnStart()
		{
			base.OnStart();

			_sprite = _target.GetComponent<UISprite>();
			if ( _sprite == null )
			{
				Debug.LogError( "cant find sprite" );
				Status = TutorialCommandStatus.Fail;
				return;
			}
			// The previous sprite is saved as "atlas.sprite". For example, atlas "Icons" with
			// sprite "Gold" gives "Icons.Gold", which is then passed back to ShowIcon in OnStop.
			_prevSprite = _sprite.atlas.name + "." + _sprite.spriteName;
			AtlasHolder.ShowIcon( _sprite, _spriteName, _pixelSnap );

			Status = TutorialCommandStatus.Done;
		}

		protected override void OnStop()
		{
			base.OnStop();
			// _sprite stays null if OnStart failed, so in that case there is nothing to restore.
			if ( _sprite != null )
			{
				// The sprite is restored with pixel snap off, whatever _pixelSnap was set to.
				AtlasHolder.ShowIcon( _sprite, _prevSprite, false );
			}
		}
	}
}
