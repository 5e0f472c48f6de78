/*
 * Singleton comparer for IntVector2 that defers equality to the type's == operator and hashing to
 * its GetHashCode, both as explicit interface members reached through Instance.
 */
using System.Collections.Generic;
using SollaRix.Services;

namespace SollaRix.Client.Extensions.EqualityComparers
{
	public sealed class IntVector2EqualityComparer : IEqualityComparer<IntVector2>
	{
		private IntVector2EqualityComparer()
		{
		}

		public static readonly IntVector2EqualityComparer Instance =
			new IntVector2EqualityComparer();

		bool IEqualityComparer<IntVector2>.Equals(IntVector2 x, IntVector2 y)
		{
			return x == y;
		}

		int IEqualityComparer<IntVector2>.GetHashCode(IntVector2 v)
		{
			return v.GetHashCode();
		}
	}
}
