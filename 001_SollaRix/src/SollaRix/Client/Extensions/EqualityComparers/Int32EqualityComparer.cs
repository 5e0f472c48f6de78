/*
 * Singleton int comparer that compares by value and hashes by the int's own hash code; unlike the
 * byte comparer its members are public.
 */
using System.Collections.Generic;

namespace SollaRix.Client.Extensions.EqualityComparers
{
	public sealed class Int32EqualityComparer : IEqualityComparer<int>
	{
		private Int32EqualityComparer()
		{
		}

		public static readonly Int32EqualityComparer Instance =
			new Int32EqualityComparer();

		public bool Equals(int x, int y)
		{
			return x.Equals(y);
		}

		public int GetHashCode(int obj)
		{
			return obj.GetHashCode();
		}
	}
}
