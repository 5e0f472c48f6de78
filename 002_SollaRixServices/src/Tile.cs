/*
 * Plain serializable tile: grid position, rotation byte and type name, without an id.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct Tile
	{
		#region Fields

		public IntVector2 Position;
		public byte Rotation;
		public string Type;

		#endregion
	}
}
