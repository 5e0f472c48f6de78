/*
 * Serializable value bundle of gold, mana and gem amounts as ints.
 */
using System;
using ProtoBuf;

namespace SollaRix.Services
{
	[Serializable]
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public struct GameResources
	{
		public int Gold;
		public int Mana;
		public int Gems;
	}
}
