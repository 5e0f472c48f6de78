/*
 * Represents one placed map object: its id, catalog id, grid position, rotation and type string.
 * Its TileType is detected from the type string. It converts to and from Tile and Structure
 * records, and applies rotation rules: straight tiles use only two rotations and only some traps
 * turn. Using its layout, it answers which grid cells it covers, which endpoints it exposes, and
 * whether an endpoint meets a neighbour's.
 */
using System;
using System.Collections.Generic;
using SollaRix.Client.Camera;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.CityBuilder.TileView;
using SollaRix.Client.CityBuilder.TilesRandomizer;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;
using VectorInt = SollaRix.Services.IntVector2;

namespace SollaRix.Client.CityBuilder
{
	[SelectionBase]
	public sealed class TileComponent : MonoBehaviour
	{
		/// <summary>
		/// Shared empty result for components without a layout or marker; callers must not write
		/// into it.
		/// </summary>
		private static readonly VectorInt[] EmptyLayout = new VectorInt[0];
		public ushort Id { get; set; }
		public int CatalogId { get; set; }
		public TileGridLayout Layout;
		public TileCollidersController Colliders;
		public ITileViewComponent View;
		public VectorInt Position { get; set; }
		public byte Rotation { get; set; }
		public string Type { get; set; }
		[NonSerialized, HideInInspector] public readonly List<TileComponent> Neighbours = new List<TileComponent>();
		[NonSerialized, HideInInspector] public readonly List<TileEndpoint> NeighbourEndpoints = new List<TileEndpoint>();
		[NonSerialized, HideInInspector] public readonly List<TileEndpoint> Connections = new List<TileEndpoint>();

		private static Dictionary<string, int> xp;

		private TileType _tileType = TileType.NotDetected;
		public TileType TileType
		{
			get
			{
				// Detected on the first read and cached. A type that cannot be detected stays
				// NotDetected and is checked again on each read. Once a type is cached, later
				// changes to Type do not change it.
				if (_tileType == TileType.NotDetected)
					_tileType = DetermineTileType(Type);

				return _tileType;
			}
		}

		public Tile Tile
		{
			get
			{
				// Returns a new record on each call, so editing it does not change this component.
				return new Tile
				{
					Position = Position,
					Rotation = Rotation,
					Type = Type
				};
			}
			set
			{
				Position = value.Position;
				Rotation = value.Rotation;
				Type = value.Type;

				// Outside developer mode the catalog is looked up by CatalogId, so CatalogId must
				// be set before assigning. Straight tiles fold rotation to 0 or 1: for example 3
				// becomes 1 and 2 becomes 0.
				if (TileType == TileType.Tile)
				{
					if (!CityBuilderController.Instance.DeveloperModeEnabled)
					{
						var catalog = ReferenceDataScenario.Instance.GetCatalogItem(CatalogId);

						switch (catalog.TowerBuildingType)
						{
							case TbTypes.StraightTile:
								Rotation = (byte)(Rotation % 2);
								break;
						}
					}
					else
					{
						if (TileNameParser.IsStraightTile(Type))
						{
							Rotation = (byte)(Rotation % 2);
						}
					}
				}
			}
		}

		public Structure Structure
		{
			get
			{
				// Unlike Tile, this record also carries Id, and the setter applies the same
				// straight-tile rotation folding.
				return new Structure
				{
					Id = Id,
					Position = Position,
					Rotation = Rotation,
					Type = Type
				};
			}
			set
			{
				Id = value.Id;
				Position = value.Position;
				Rotation = value.Rotation;
				Type = value.Type;

				if (TileType == TileType.Tile)
				{
					if (!CityBuilderController.Instance.DeveloperModeEnabled)
					{
						var catalog = ReferenceDataScenario.Instance.GetCatalogItem(CatalogId);

						switch (catalog.TowerBuildingType)
						{
							case TbTypes.StraightTile:
								Rotation = (byte)(Rotation % 2);
								break;
						}
					}
					else
					{
						if (TileNameParser.IsStraightTile(Type))
						{
							Rotation = (byte)(Rotation % 2);
						}
					}
				}
			}
		}

		public bool ConnectedToStart
		{
			get { return Connections.Count > 0; }
		}

		public bool IsStraightAlley
		{
			get
			{
				// Only a layout with exactly one marker can count as a straight alley.
				if (Layout == null) return false;
				if (Layout.Markers.Count == 1) return Layout.Markers[0].IsStraight;
				return false;
			}
		}

		public bool IsAttachedBuilding
		{
			get { return Layout != null && Layout.Attached; }
		}

		[ContextMenu("Center Camera On")]
		public void CenterCameraOn()
		{
			CameraController.Instance.ShiftCameraToTile(this, false, false);
		}

		[ContextMenu("Center Camera On Fast")]
		public void CenterCameraOnF()
		{
			CameraController.Instance.ShiftCameraToTile(this, false, false);
		}

		private void OnDestroy()
		{
			// Clears the drag controller's selection so it does not keep pointing at a destroyed
			// component.
			if (ObjectsDragController.Instance.SelectedComponent == this)
			{
				ObjectsDragController.Instance.SelectedComponent = null;
			}
		}

		public void Rotate()
		{
			// A trap whose kind cannot rotate returns here, before Rotation, the view or the
			// colliders change.
			if (TileType == TileType.Trap)
			{
				if (!CityBuilderController.Instance.DeveloperModeEnabled)
				{
					var trapType = ReferenceDataScenario.Instance.GetTrapsCatalogItem(CatalogId).TrapContainer.TrapType;
					
					switch (trapType)
					{
						case TrapType.Ballista:
						case TrapType.Discthrower:
						case TrapType.Wallmines:
						case TrapType.Floormines:
						case TrapType.Threadmill:
							Rotation = GameMath.RotateClockwise(Rotation);
							break;
						default:
							// not rotate other traps
							return;
					}
				}
				else
				{
					if (TileNameParser.IsRotatableTrap(Type))
					{
						Rotation = GameMath.RotateClockwise(Rotation);
					}
					else
					{
						// not rotate other traps
						return;
					}
				}
			}

			Rotation = GameMath.RotateClockwise(Rotation);

			if (TileType == TileType.Tile)
			{
				if (!CityBuilderController.Instance.DeveloperModeEnabled)
				{
					var catalog = ReferenceDataScenario.Instance.GetCatalogItem(CatalogId);

					switch (catalog.TowerBuildingType)
					{
						case TbTypes.StraightTile:
							Rotation = (byte)(Rotation % 2);
							break;
					}
				}
				else
				{
					if (TileNameParser.IsStraightTile(Type))
					{
						Rotation = (byte)(Rotation % 2);
					}
				}
			}

			// The view and the colliders always follow the final, folded Rotation.
			View.DisplayRotation(Rotation);
			Colliders.Rotate(Layout, Rotation);
		}

		public void SyncRotation()
		{
			// Pushes the stored Rotation to the view and colliders without changing it.
			View.DisplayRotation(Rotation);
			Colliders.Rotate(Layout, Rotation);
		}

		public void SyncPositionAndRotation()
		{
			// Moves the transform to the world position of the grid cell first, then applies the
			// rotation.
			transform.position = GameMath.RealPosition(Position);
			SyncRotation();
		}

		public IntVector2[] GetMarkerPositions()
		{
			return Layout == null ? EmptyLayout : Layout.GetMarkerPositions(Position, Rotation);
		}

		public IntVector2[] GetBounds()
		{
			return Layout.GetMinMax(this);
		}

		public IntVector2[] GetTopBottonLeftRight()
		{
			// Combines X and Z from the two bounds entries: entry 0 takes both from bounds[1],
			// entry 1 both from bounds[0], and entries 2 and 3 mix the two.
			var result = new IntVector2[4];
			var bounds = Layout.GetMinMax(this);

			result[0].X = bounds[1].X;
			result[0].Z = bounds[1].Z; //Y

			result[1].X = bounds[0].X;
			result[1].Z = bounds[0].Z; //Y

			result[2].X = bounds[1].X;
			result[2].Z = bounds[0].Z;

			result[3].X = bounds[0].X;
			result[3].Z = bounds[1].Z;

			return result;
		}

		public TileEndpoint[] GetEndpoints()
		{
			return Layout.GetEndpoints(Position, Rotation);
		}

		public TileEndpoint[] GetEndpoints(byte rotation)
		{
			// Passes only the given rotation to the layout, not Position.
			return Layout.GetEndpoints(rotation);
		}

		/// <summary>
		/// Returns the current endpoints that match none of the entries in NeighbourEndpoints.
		/// </summary>
		public TileEndpoint[] GetUnconnectedEndpoins()
		{
			var endpoints = GetEndpoints();
			var notReadyEndpoints = new List<TileEndpoint>(endpoints.Length);

			for (int i = 0, count = endpoints.Length; i < count; i++)
			{
				var endpoint = endpoints[i];
				var alreadyConnected = false;

				for (int j = 0, count2 = NeighbourEndpoints.Count; j < count2; j++)
				{
					var connectedEndpoint = NeighbourEndpoints[j];

					// Compared with TileEndpoint's == operator. A match does not stop the scan.
					if (connectedEndpoint == endpoint)
					{
						alreadyConnected = true;
					}
				}

				if (!alreadyConnected)
				{
					notReadyEndpoints.Add(endpoint);
				}
			}

			return notReadyEndpoints.ToArray();
		}

		/// <summary>
		/// Check for connection beetween endpoints array and neighbour.
		/// </summary>
		/// <param name="neighbour">Neightbour object.</param>
		/// <param name="endpoints">Endpoints of this object.</param>
		/// <returns>Return true if a connection exists.</returns>
		public bool HaveConnectionEndpoint(TileComponent neighbour, TileEndpoint[] endpoints)
		{
			TileEndpoint connectionEndpoint;
			return GetConnectionEndpoint(neighbour, endpoints, out connectionEndpoint);
		}

		/// <summary>
		/// Check for connection beetween endpoints array and neighbour.
		/// </summary>
		/// <param name="neighbour">Neightbour object.</param>
		/// <param name="endpoints">Endpoints of this object.</param>
		/// <param name="connectionEndpoint">Connected endpoint of this object, or TileEndpoint.Empty.</param>
		/// <returns>Return true if a connection exists.</returns>
		public bool GetConnectionEndpoint(TileComponent neighbour, TileEndpoint[] endpoints, out TileEndpoint connectionEndpoint)
		{
			// Null arguments are logged instead of thrown, and the method reports no connection.
			if (neighbour == null)
			{
				UnityEngine.Debug.Log("throw new ArgumentNullException = neighbour");
				connectionEndpoint = TileEndpoint.Empty;
				return false;
			}

			if (endpoints == null)
			{
				UnityEngine.Debug.Log("throw new ArgumentNullException = endpoints");
				connectionEndpoint = TileEndpoint.Empty;
				return false;
			}

			var neighEndpoints = neighbour.GetEndpoints();

			for (int i = 0, count = endpoints.Length; i < count; i++)
			{
				var endpoint = endpoints[i];
				var endpointPos = endpoint.DirectedPosition;

				for (int j = 0, count2 = neighEndpoints.Length; j < count2; j++)
				{
					var neighborEndpoint = neighEndpoints[j];

					// The neighbour endpoint must sit exactly where this endpoint points.
					if (neighborEndpoint.Offset == endpointPos)
					{
						// compare direction
						if (endpoint.Direction.Dot(neighborEndpoint.Direction) < 0)
						{
							connectionEndpoint = endpoint;
							return true;
						}
					}
				}
			}

			connectionEndpoint = TileEndpoint.Empty;
			return false;
		}

		public TileGridLayoutMarker GetMarkerInPosition(VectorInt position)
		{
			if (Layout == null)
			{
				return null;
			}
			var markerPositions = Layout.GetMarkerPositions(Position, Rotation);
			// This index is reused on Layout.Markers, so it relies on marker positions coming back
			// in marker order.
			var markerIndex = markerPositions.SafeIndexOf(position);
			return markerIndex < 0 ? null : Layout.Markers[markerIndex];
		}

		public VectorInt[] GetDirectionsInPosition(VectorInt position)
		{
			var marker = GetMarkerInPosition(position);
			return marker == null ? EmptyLayout : marker.GetDirections(Rotation);
		}

		public bool HaveDirectionsInPosition(VectorInt position)
		{
			var marker = GetMarkerInPosition(position);
			if (marker == null)
				return false;
			// Checks only that the unrotated directions are not empty; the rotation does not
			// matter for that check.
			var directions = marker.GetDirections();
			return directions != null && directions.Length > 0;
		}

		public bool HaveMarkerInPosition(VectorInt position)
		{
			return GetMarkerInPosition(position) != null;
		}

		private static TileType DetermineTileType(string typeString)
		{
			// Tries the object type parsed from the name first. Otherwise it checks the synced
			// asset collections in this order: traps, tiles, buildings, road blocks and resource
			// sacks. ChampionGrave is only ever found from the parsed name.
			var objectType = TileNameParser.GetObjectType(typeString);

			switch (objectType)
			{
				case "Tile":
					return TileType.Tile;
				case "Trap":
					return TileType.Trap;
				case "Building":
					return TileType.Building;
				case "RoadBlock":
					return TileType.RoadBlock;
				case "ResourceSack":
					return TileType.ResourceSack;
				case "ChampionGrave":
					return TileType.ChampionGrave;
				default:
					if (SyncAssetCollections.Traps.Contains(typeString))
						return TileType.Trap;
					if (SyncAssetCollections.Tiles.Contains(typeString))
						return TileType.Tile;
					if (SyncAssetCollections.Buildings.Contains(typeString))
						return TileType.Building;
					if (SyncAssetCollections.RoadBlocks.Contains(typeString))
						return TileType.RoadBlock;
					if (SyncAssetCollections.ResourceSacks.Contains(typeString))
						return TileType.ResourceSack;
					return TileType.NotDetected;
			}
		}
	}
}
