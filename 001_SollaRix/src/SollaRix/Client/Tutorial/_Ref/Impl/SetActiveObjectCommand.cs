/*
 * Looks up a scene object by its tutorial marker hash and shows or hides it with SetActive. The
 * marker is resolved in OnStart, so the object only has to exist by then. If the object is not
 * found, the command fails.
 */
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SetActiveObjectCommand : TutorialCommandBase
	{
		/// <summary>
		/// The value passed to SetActive: true shows the object and false hides it.
		/// </summary>
		[SerializeField] bool _active;
		[SerializeField, TutorialMarkerHash] string _markerHash;
		GameObject _target;
		IMarkerStaticLibrary _library;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );

			_library = links.Markers;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// Resolving the marker here, not in OnInitialize, lets it point at objects created
			// after the tutorial was set up.
			_target = GetMarkerTarget( _library, _markerHash );
			if ( _target != null )
			{
				_target.SetActive( _active );
				Status = TutorialCommandStatus.Done;
			}
			else
			{
				Status = TutorialCommandStatus.Fail;
				Debug.LogError( "Target to SetActive is NULL" );
			}
		}
	}
}
