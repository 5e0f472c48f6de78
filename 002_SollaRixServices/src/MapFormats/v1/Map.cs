/*
 * Version-one map layout in which buildings, tiles and traps are all Tile arrays, alongside
 * waypoints, size and start position. As an IContainer it also carries MapName, DebugMessage and
 * OpResult as properties.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.MapFormats.v1
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class Map :IContainer
	{
		#region Fields

		public Tile[] Buildings;

		public Tile[] Tiles;

		public Tile[] Traps;

		public Pointer[] WayPoints;

		public IntVector2 StartPosition;

		public IntVector2 Size;

		public string SkyboxType;

		#endregion

		#region  IContainer

		public string MapName { get; set; }

		public string DebugMessage { get; set; }

		public OperationResult OpResult { get; set; }

		#endregion
	}
}
