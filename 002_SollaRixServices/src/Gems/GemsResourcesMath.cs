/*
 * Converts a resource amount into a gem price from a table of resource/price levels. It sorts the
 * table, charges whole multiples of the largest level at that level's price, then interpolates the
 * remainder. Here the lower bracket is strict and the upper inclusive, so an amount equal to a
 * level is priced from the level below. Integer division truncates each step.
 */
using System;
using System.Linq;

namespace SollaRix.Services.Gems
{
	public static class GemsResourcesMath
	{
		public static long ConvertResourcesToGems(this long resources, GemsResourcesPriceLevel[] levels)
		{
			// An empty table is rejected before any indexing.
			if(!(levels.Length > 0))
			{
				throw new ArgumentOutOfRangeException("levels");
			}
			Sort(levels);
			var lowerIndex = levels.GetLowerIndex(resources);
			if(lowerIndex < 0)
			{
				// по первому уровню
				return levels[0].Price;
			}
			var maxResource = levels.Last().Resources;
			if(maxResource == 0)
			{
				throw new NotImplementedException("1");
			}
			var div = resources/maxResource;
			if(div > 0)
			{
				resources -= div*levels.Last().Resources;
				lowerIndex = levels.GetLowerIndex(resources);
			}
			if(lowerIndex < 0)
			{
				return div*levels.Last().Price + (resources > 0 ? levels[0].Price : 0);
			}
			var upperIndex = levels.GetUpperIndex(resources);
			if(upperIndex < 0)
			{
				// по последнему уровню
				throw new NotImplementedException("2");
			}
			GemsResourcesPriceLevel upperLevel = levels[upperIndex];
			GemsResourcesPriceLevel lowerLevel = levels[lowerIndex];
			// Equal prices would make the slope below undefined.
			if(upperLevel.Price == lowerLevel.Price)
			{
				throw new NotImplementedException("3");
			}
			if(upperLevel.Resources == lowerLevel.Resources)
			{
				throw new NotImplementedException("4");
			}
			// k is whole resources per gem, truncated. With levels (100, 1), (1000, 10) and
			// (10000, 50), an amount of 25000 splits into 2 cycles plus 5000; k = 9000 / 40 = 225,
			// and the price is 100 + 10 + 4000 / 225 = 127.
			var k = (long)((upperLevel.Resources - lowerLevel.Resources)/(double)(upperLevel.Price - lowerLevel.Price));
			return div*levels.Last().Price + lowerLevel.Price + (resources - lowerLevel.Resources)/k;
		}

		private static void Sort(this GemsResourcesPriceLevel[] prices)
		{
			Array.Sort(prices, ResourceComparison);
		}

		private static int ResourceComparison(GemsResourcesPriceLevel l1, GemsResourcesPriceLevel l2)
		{
			return l1.Resources.CompareTo(l2.Resources);
		}

		private static int GetLowerIndex(this GemsResourcesPriceLevel[] prices, long value)
		{
			for (int i = prices.Length - 1; i >= 0; --i)
			{
				GemsResourcesPriceLevel level = prices[i];
				if(level.Resources < value)
				{
					return i;
				}
			}
			return -1;
		}

		private static int GetUpperIndex(this GemsResourcesPriceLevel[] prices, long value)
		{
			for (int i = 0; i < prices.Length; i++)
			{
				GemsResourcesPriceLevel level = prices[i];
				if(!(level.Resources < value))
				{
					return i;
				}
			}
			return -1;
		}

		private static GemsResourcesPriceLevel Last(this GemsResourcesPriceLevel[] levels)
		{
			return levels[levels.Length - 1];
		}
	}
}
