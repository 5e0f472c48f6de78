/*
 * Opens one shop section by name and, one frame later, scrolls it so the item named after a
 * marker-resolved object is centred. The section is opened in OnStart, and the centring runs in a
 * coroutine started on GameLogic. That coroutine always ends the command with Done, even when the
 * section or target was not found.
 */
using System.Collections.Generic;
using Assets.Scripts.UIScreens.Builder.Shop;
using SollaRix.Client.Tutorial.Data.Tools;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class ShopCenterOnItemCommand : TutorialCommandBase
	{
		/// <summary>
		/// Section chosen in OnStart and read by the coroutine one frame later. It is cleared
		/// afterwards, so a later run does not reuse it.
		/// </summary>
		ShopSection _current;
		GameLogic _gameLogic;
		ShopController _shopController;
		[SerializeField] string _shopSectionName;
		GameObject _target;
		/// <summary>
		/// The marker is resolved during initialization. Its GameObject name is used as the item
		/// name to centre on.
		/// </summary>
		[SerializeField, TutorialMarkerHash] string _targetHash;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_gameLogic = links.GameLogic;
			_shopController = links.ShopController;
			_target = GetMarkerTarget( links.Markers, _targetHash );
		}

		protected override void OnStart()
		{
			base.OnStart();

			if ( _target != null )
			{
				ShopController shopController = _shopController;
				if ( shopController != null )
				{
					// The section name must be exactly one of these four strings. Note that
					// "Treasure" opens the crystal section.
					switch ( _shopSectionName )
					{
						case "Defence":
							// The false argument is passed to each open call in the same way.
							shopController.OpenDefenceSection( false );
							_current = shopController.DefenceSection;
							break;
						case "Economy":
							shopController.OpenEconomySection( false );
							_current = shopController.EconomySection;
							break;
						case "Shields":
							shopController.OpenShieldsSection( false );
							_current = shopController.ShieldSection;
							break;
						case "Treasure":
							shopController.OpenTreasureSection( false );
							_current = shopController.CrystalSection;
							break;
						default:
							// An unknown name leaves _current null, so the coroutine skips
							// centring and still finishes with Done.
							Debug.LogError( "Wrong string param" );
							break;
					}
				}
				else
				{
					Debug.LogError( "cant find shop" );
				}
			}
			// The coroutine runs even when _target is null, so the command always finishes.
			_gameLogic.StartCoroutine( SkipFrame() );
		}

		IEnumerator<object> SkipFrame()
		{
			// Waiting one frame gives the section that was just opened time to build its items
			// before centring.
			yield return null;
			if ( _current != null )
			{
				_current.CenterOnItem( _target.name );
			}
			_current = null;
			Status = TutorialCommandStatus.Done;
		}
	}
}
