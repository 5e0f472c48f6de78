/*
 * Map layout used for migration: buildings and traps are Structure arrays with ids, plain tiles
 * stay Tile, and waypoints are Pointer graphs.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.MapFormats.v2Migration
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class Map
	{
		#region Fields

		public string Name;
		public IntVector2 Size;
		public IntVector2 StartPosition;
		public string SkyboxType;

		public Structure[] Buildings;
		public Tile[] Tiles;
		public Structure[] Traps;
		public Pointer[] WayPoints;

		#endregion
	}
}
