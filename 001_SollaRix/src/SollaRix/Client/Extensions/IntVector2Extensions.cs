/*
 * Gives an integer length by rounding the square root of SqrMagnitude to the nearest whole number.
 */
using SollaRix.Services;
using UnityEngine;

namespace SollaRix.Client.Extensions
{
	public static class IntVector2Extensions
	{
		public static int IntMagnitude(this IntVector2 v)
		{
			return Mathf.RoundToInt(Mathf.Sqrt(v.SqrMagnitude()));
		}
	}
}
