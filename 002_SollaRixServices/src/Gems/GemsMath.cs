/*
 * Converts a duration into a gem price using a table of duration/price levels. The table is first
 * sorted by duration. Each whole multiple of the longest level is charged at that level's price,
 * and the leftover time is interpolated linearly between the levels that bracket it. The index
 * helpers bracket inclusively below and exclusively above, so a time equal to a level counts as
 * that level.
 */
using System;
using System.Linq;

namespace SollaRix.Services.Gems
{
	public static class GemsMath
	{
		/// <summary>
		/// Sorts in place, so callers see their own array reordered.
		/// </summary>
		public static void Sort(this GemsPriceLevel[] prices)
		{
			Array.Sort(prices, PriceLevelComparison);
		}

		public static int ConvertToGems(this TimeSpan timeSpan, GemsPriceLevel[] levels)
		{
			Sort(levels);

			int lowerIndex = levels.GetLowerIndex(timeSpan);
			if(lowerIndex < 0)
			{
				return (int)levels[0].Price;
			}

			var timeMinutes = timeSpan.TotalMinutes;
			var levelMinutes = levels.Last().TimeSpan.TotalMinutes;
			// Counts whole cycles of the longest level; for example, 1500 minutes against a
			// 1440-minute top level gives k = 1 and leaves 60 minutes.
			var k = (int) (timeMinutes/levelMinutes);
			if(k > 0)
			{
				timeSpan -= TimeSpan.FromMinutes(levelMinutes*k);
			}

			lowerIndex = levels.GetLowerIndex(timeSpan);
			// A remainder below the first level costs the first level's price; no remainder costs nothing extra.
			if(lowerIndex < 0)
			{
				return (int)(k*levels.Last().Price + (timeSpan > TimeSpan.Zero ? levels[0].Price : 0));
			}
			int upperIndex = levels.GetUpperIndex(timeSpan);

			if(upperIndex < 0)
			{
				throw new NotImplementedException();
			}

			GemsPriceLevel lowerLevel = levels[lowerIndex];
			GemsPriceLevel upperLevel = levels[upperIndex];

			var m1 = lowerLevel.TimeSpan.TotalMinutes;
			var m2 = upperLevel.TimeSpan.TotalMinutes;

			// Minutes per gem within the bracket; levels at 60 and 1440 minutes priced 20 and 260
			// give 1380 / 240 = 5.75.
			var kr = (m2-m1)/(upperLevel.Price - lowerLevel.Price);

			return (int)(k*levels.Last().Price + lowerLevel.Price + (timeSpan.TotalMinutes - m1)/kr);
		}

		private static int PriceLevelComparison(GemsPriceLevel l1, GemsPriceLevel l2)
		{
			return l1.TimeSpan.CompareTo(l2.TimeSpan);
		}

		private static int GetLowerIndex(this GemsPriceLevel[] levels, TimeSpan timeSpan)
		{
			for (int i = levels.Length - 1; i >= 0; --i)
			{
				GemsPriceLevel level = levels[i];
				if(timeSpan >= level.TimeSpan)
				{
					return i;
				}
			}
			return -1;
		}

		private static int GetUpperIndex(this GemsPriceLevel[] levels, TimeSpan timeSpan)
		{
			for (int i = 0; i < levels.Length; i++)
			{
				GemsPriceLevel level = levels[i];
				if(timeSpan < level.TimeSpan)
				{
					return i;
				}
			}
			return -1;
		}

		private static GemsPriceLevel Last(this GemsPriceLevel[] levels)
		{
			return levels[levels.Length - 1];
		}
	}
}
