/*
 * Placed map object with an id, grid position, rotation byte and type name. Building one from a
 * Tile copies all three tile values and sets Id to 0.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct Structure
	{
		#region Fields

		public ushort Id;
		public IntVector2 Position;
		public byte Rotation;
		public string Type;

		#endregion

		public Structure(Tile tile)
		{
			Id =0;
			Position = tile.Position;
			Rotation = tile.Rotation;
			Type = tile.Type;
		}
	}
}
