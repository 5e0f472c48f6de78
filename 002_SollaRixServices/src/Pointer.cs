/*
 * Waypoint node holding an id, a grid position and the ids of its neighbours, which both methods
 * edit by replacing the array. Because this is a struct, changes made on a copy, such as a local
 * taken from an array, do not reach the stored element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct Pointer
	{
		#region Fields

		public ushort ID;
		public ushort[] Nabers;
		public IntVector2 Position;

		#endregion

		/// <summary>
		/// Nabers must be non-null, since Contains throws on null. The id is appended only when
		/// absent, so repeated calls add it once.
		/// </summary>
		public void Connect(ushort naberID)
		{
			if (Nabers.Contains(naberID) == false)
			{
				ushort[] newNabers = new ushort[Nabers.Length + 1];
				Nabers.CopyTo(newNabers, 0);
				newNabers[newNabers.Length - 1] = naberID;
				Nabers = newNabers;
			}
		}

		public void RemoveNaber(ushort naberID)
		{
			if (Nabers.Contains(naberID) != false)
			{
				List<ushort> naberIDs = new List<ushort>(Nabers);
				naberIDs.Remove(naberID);
				Nabers = naberIDs.ToArray();
			}
		}
	}
}
