/*
 * Selects a building tile, looked up by its client id, through the drag controller, or clears the
 * current selection. The command finishes in a single OnStart and fails only when the player map
 * is not loaded yet.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class SelectBuildingCommand : TutorialCommandBase
	{
		/// <summary>
		/// Client id looked up in the loaded map container when _select is true.
		/// </summary>
		[SerializeField] int _buildingClientId;
		ObjectsDragController _objectsDragController;
		PlayerMapLoader _playerMapLoader;
		[SerializeField, Tooltip("Select or deselect")] bool _select;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );

			_playerMapLoader = links.PlayerMapLoader;
			_objectsDragController = links.ObjectsDragController;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// The map must be loaded before this command runs; otherwise the command fails and the
			// selection is left unchanged.
			if ( _playerMapLoader.MapContainer == null )
			{
				Debug.LogError( "Error, map is null" );
				Status = TutorialCommandStatus.Fail;
				return;
			}

			if ( _select )
			{
				TileComponent selectedComponent = _objectsDragController.SelectedComponent;
				TileComponent targetComponent = _playerMapLoader.MapContainer.TileComponent( _buildingClientId );
				// The selection is reassigned only when it changes, so the setter does not run
				// again on a tile that is already selected.
				if ( selectedComponent != targetComponent )
				{
					_objectsDragController.SelectedComponent = targetComponent;
				}
			}
			else
			{
				// Deselecting sets the selection to null without checking what was selected
				// before.
				_objectsDragController.SelectedComponent = null;
			}

			Status = TutorialCommandStatus.Done;
		}
	}
}
