/*
 * Pins the results of rules shared with the game server using hand-worked numbers: rating won and
 * lost, spreading and taking resources across storages, converting time and resources to gems, and
 * quarter turns of IntVector2. Each test calls the public static or extension methods directly and
 * compares their results and the storages' quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SollaRix.Services;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Algorithms.Resources;
using SollaRix.Services.Gems;
using Xunit;

namespace SollaRix.Tests.Services
{
	/// <summary>
	/// Job L1: the rules 002 shares with the game server, through their public calls.
	/// </summary>
	public class SharedRulesTests
	{
		/// <summary>
		/// The expected rating values below hold only for these factors.
		/// </summary>
		private static readonly RatingFactors Factors = new RatingFactors { K1 = 20, K2 = 30, M1 = 400 };

		private static List<ResourceStorageState> Storages(params int[] quantities)
		{
			// Each storage gets its index as its id and a capacity of 10; tests lower a capacity
			// where they need an uneven case.
			return quantities.Select((q, i) => new ResourceStorageState { Id = i, Capacity = 10, Quantity = q }).ToList();
		}

		[Fact]
		public void RatingWonScalesWithStarsAndLostGrowsWithTheAttackersLead()
		{
			// With equal ratings, three stars win 15 and two win 10. A loss costs 10, and 18 once
			// the attacker leads by 400, the value of M1.
			Assert.Equal(15, RatingMath.AttackingPlayerAchievedRating(1000, 1000, 3, Factors));
			Assert.Equal(10, RatingMath.AttackingPlayerAchievedRating(1000, 1000, 2, Factors));
			Assert.Equal(-10, RatingMath.AttackingPlayerLostRating(1000, 1000, Factors));
			Assert.Equal(-18, RatingMath.AttackingPlayerLostRating(1400, 1000, Factors));
		}

		[Fact]
		public void DispenseSpreadsEvenlyUpToCapacityAndDropsTheRest()
		{
			var storages = Storages(7, 0, 0);
			storages[0].Capacity = 2;

			// The asserts show that 12 becomes the storages' total rather than being added to the
			// 7 held: the first storage is capped at 2 and the other ten split into 5 and 5.
			storages.DispenseResources(12);
			Assert.Equal(new[] { 2, 5, 5 }, storages.Select(s => s.Quantity));

			// 30 exceeds the 22 the storages can hold, so they fill up and the other 8 are
			// dropped; no storage is added for them.
			storages.DispenseResources(30);
			Assert.Equal(new[] { 2, 10, 10 }, storages.Select(s => s.Quantity));
			Assert.Equal(3, storages.Count);

			// With the current state kept and all three already full, the single unit finds no
			// room and nothing changes.
			storages.DispenseResources(1, saveCurrentState: true);
			Assert.Equal(new[] { 2, 10, 10 }, storages.Select(s => s.Quantity));
		}

		[Fact]
		public void DiscardTakesEvenSharesThenDrainsTheFullestAndReportsTheShortfall()
		{
			var storages = Storages(5, 10, 0);
			// The 9 come from the two storages that hold anything, 4 and 5, which ends at 1, 5, 0;
			// 0 is returned because nothing was missing.
			Assert.Equal(0, storages.DiscardResources(9));
			Assert.Equal(new[] { 1, 5, 0 }, storages.Select(s => s.Quantity));

			var poor = Storages(3, 4);
			// Only 7 are held, so both storages empty and the 3 not found are returned.
			Assert.Equal(3, poor.DiscardResources(10));
			Assert.Equal(new[] { 0, 0 }, poor.Select(s => s.Quantity));
			Assert.Equal(7, Storages(0, 0).DiscardResources(7));
		}

		[Fact]
		public void ConvertToGemsInterpolatesBetweenLevelsAndRepeatsTheLastLevel()
		{
			var levels = new[]
			{
				new GemsPriceLevel { TimeSpan = TimeSpan.FromMinutes(60), Price = 20 },
				new GemsPriceLevel { TimeSpan = TimeSpan.FromMinutes(10), Price = 5 }
			};

			// Below the lowest level's 10 minutes, the price is that level's 5.
			Assert.Equal(5, TimeSpan.FromMinutes(5).ConvertToGems(levels));
			// 35 minutes lies halfway from 10 to 60, between 5 and 20, which gives 12.5; 12 is
			// expected.
			Assert.Equal(12, TimeSpan.FromMinutes(35).ConvertToGems(levels));
			// 95 minutes is one last level of 60 minutes for 20, plus 35 minutes priced as above
			// at 12, for 32.
			Assert.Equal(32, TimeSpan.FromMinutes(95).ConvertToGems(levels));
		}

		[Fact]
		public void ConvertResourcesToGemsInterpolatesAndAddsWholeMultiplesOfTheLastLevel()
		{
			var levels = new[]
			{
				new GemsResourcesPriceLevel { Resources = 1000, Price = 100 },
				new GemsResourcesPriceLevel { Resources = 100, Price = 10 }
			};

			// 50 is below the lowest level and costs its 10. 550 interpolates to 55. 2500 is two
			// whole 1000 levels for 200 plus 500 at 50.
			Assert.Equal(10, 50L.ConvertResourcesToGems(levels));
			Assert.Equal(55, 550L.ConvertResourcesToGems(levels));
			Assert.Equal(250, 2500L.ConvertResourcesToGems(levels));
		}

		[Fact]
		public void ConvertResourcesToGemsGuardsItsLevels()
		{
			// An empty list throws, and each of the two bad lists below throws
			// NotImplementedException with its own message.
			Assert.Throws<ArgumentOutOfRangeException>(() => 10L.ConvertResourcesToGems(new GemsResourcesPriceLevel[0]));

			var zeroLast = new[] { new GemsResourcesPriceLevel { Resources = -5, Price = 1 }, new GemsResourcesPriceLevel { Resources = 0, Price = 2 } };
			Assert.Equal("1", Assert.Throws<NotImplementedException>(() => 10L.ConvertResourcesToGems(zeroLast)).Message);

			var samePrice = new[] { new GemsResourcesPriceLevel { Resources = 100, Price = 10 }, new GemsResourcesPriceLevel { Resources = 1000, Price = 10 } };
			Assert.Equal("3", Assert.Throws<NotImplementedException>(() => 500L.ConvertResourcesToGems(samePrice)).Message);
		}

		[Fact]
		public void RotateTurnsQuarterStepsAndRefusesMoreThanThree()
		{
			Assert.Equal(IntVector2.Right, IntVector2.Forward.Rotate(1));
			Assert.Equal(IntVector2.Backward, IntVector2.Forward.Rotate(2));
			Assert.Equal(IntVector2.Left, IntVector2.Forward.Rotate(3));
			// Zero quarter turns leave any vector as it was, here one with a negative component.
			Assert.Equal(new IntVector2(2, -3), new IntVector2(2, -3).Rotate(0));
			// Only zero to three quarter turns are accepted.
			Assert.Throws<NotImplementedException>(() => IntVector2.Forward.Rotate(4));
		}
	}
}
