/*
 * Checks whether an int is in an IList by testing whether ListExtensions.SafeIndexOf returns a
 * non-negative index.
 */
using System.Collections.Generic;
using SollaRix.Services;

namespace SollaRix.Client.Extensions
{
	public static class IListExtensions
	{
		public static bool SafeContains(this IList<int> list, int value)
		{
			return ListExtensions.SafeIndexOf(list, value) >= 0;
		}
	}
}
