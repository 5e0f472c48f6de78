/*
 * Obsolete version-four map layout in which tiles, traps and buildings are all Structure arrays;
 * any use triggers Obsolete compiler warnings.
 */
#region usings

using System;
using ProtoBuf;

#endregion

namespace SollaRix.Services.MapFormats.v4
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	[Obsolete]
	public sealed class Map
	{
		#region Fields

		public string Name;
		public IntVector2 Size;
		public IntVector2 StartPosition;
		public string SkyboxType;

		public Structure[] Tiles;
		public Structure[] Traps;
		public Structure[] Buildings;
		public Pointer[] WayPoints;

		#endregion
	}
}
