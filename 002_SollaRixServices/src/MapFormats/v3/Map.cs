/*
 * Version-three map layout named by MapName, with Tile ground tiles, Structure arrays for traps
 * and buildings, and waypoint Pointers.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services.MapFormats.v3
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class Map
	{
		#region Fields

		public string MapName;
		public IntVector2 Size;
		public IntVector2 StartPosition;
		public string SkyboxType;

		public Tile[] Tiles;
		public Structure[] Traps;
		public Structure[] Buildings;
		public Pointer[] WayPoints;

		#endregion
	}
}
