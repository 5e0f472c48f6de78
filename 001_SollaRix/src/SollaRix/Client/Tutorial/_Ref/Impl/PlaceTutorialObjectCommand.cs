/*
 * Places a tutorial marker prefab in the scene and positions it either on a building tile or at a
 * grid cell. OnStart loads the prefab from Resources and instantiates it, or fails if the prefab
 * cannot be loaded. The first OnUpdate then places the marker and finishes the command. OnStop
 * destroys the marker, so it lives only while the command is running.
 */
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Tutorial.Data.Tools;
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Tutorial._Ref.Impl
{
	public sealed class PlaceTutorialObjectCommand : TutorialCommandBase
	{
		/// <summary>
		/// Path passed to Resources.Load; it must point at a prefab that has a
		/// TutorialMarkerComponent on its root.
		/// </summary>
		[SerializeField] string _prefabPathInResources;
		/// <summary>
		/// When true, _x is read as a building client id rather than a grid column, and _z is
		/// ignored.
		/// </summary>
		[SerializeField] bool _searchBuildingByClientId = false;
		[SerializeField, TutorialMarkerHash] string _targetHash;
		[SerializeField] int _x;
		[SerializeField] int _z;
		TutorialMarkerComponent _marker;
		PlayerMapLoader _playerMapLoader;

		protected override void OnInitialize( ITutorialCommandLinks links )
		{
			base.OnInitialize( links );
			_playerMapLoader = links.PlayerMapLoader;
		}

		protected override void OnStart()
		{
			base.OnStart();

			// Resources.Load returns null both when the path is wrong and when the asset has no
			// TutorialMarkerComponent, so both cases end in Fail.
			TutorialMarkerComponent tutorialObjectPrefab = Resources.Load<TutorialMarkerComponent>( _prefabPathInResources );
			if ( tutorialObjectPrefab == null )
			{
				Debug.LogError( "Cant load tutorial object with name = " + _prefabPathInResources );
				Status = TutorialCommandStatus.Fail;
				return;
			}
			_marker = Object.Instantiate( tutorialObjectPrefab );
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();

			// This catches a failed instantiation and also an OnUpdate that runs after OnStart has
			// already failed.
			if ( _marker == null )
			{
				Debug.LogError( "Cant instantiate tutorial object!" );
				Status = TutorialCommandStatus.Fail;
			}
			else
			{
				if ( _searchBuildingByClientId )
				{
					// In this mode _x holds the client id of the tile to look up.
					TileComponent targetTile = _playerMapLoader.MapContainer.TileComponent( _x );
					if ( targetTile != null )
					{
						_marker.transform.position = targetTile.transform.position;
						// Parenting the marker to the tile makes it follow the tile if the
						// building is later moved.
						_marker.transform.parent = targetTile.transform;
					}
					else
					{
						// The command still finishes with Done below, and the marker stays
						// wherever it was instantiated.
						Debug.LogError( $"cant find Tile with clientID {_x}" );
					}
				}
				else
				{
					IntVector2 tileSize = SingletonResourcesAsset<GameConst>.Instance.SizeTile;
					// Grid coordinates are scaled by the tile size. For example, a tile size of
					// (2, 3) with _x = 4 and _z = 5 gives the world position (8, 0, 15).
					_marker.transform.position = new Vector3( tileSize.X * _x, 0, tileSize.Z * _z );
				}

				Status = TutorialCommandStatus.Done;
			}
		}

		protected override void OnStop()
		{
			base.OnStop();

			// The null check lets OnStop run safely after a failed start, and clearing the field
			// stops a second OnStop from destroying twice.
			if ( _marker != null )
			{
				_marker.gameObject.Destroy();
				_marker = null;
			}
		}
	}
}
