using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Assets.Scripts.Contexts;
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Maps;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using UnityEngine;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;
using Xunit.Abstractions;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// The raid jobs J16 (a test run of the own city), J11 (a PvE map from the battle
	/// map) and J12's rules (traps, loot, stars), in this process through the host's scenes as
	/// the host runs them (taps, clicks and keys as its commands send them) against the stand-in
	/// server run from its built output. A raid needs a prepared champion: each test first trains
	/// one in the tavern and finishes it with gems, as the tavern's buttons do.
	/// </summary>
	public class RaidJobsTests : IDisposable
	{
		private readonly string deviceId = "raid-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;
		private readonly string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
		private readonly ITestOutputHelper output;
		private readonly Run server = Server();

		public RaidJobsTests(ITestOutputHelper output)
		{
			this.output = output;
		}

		public void Dispose()
		{
			QuitInProcess(deviceBefore);
			output.WriteLine(ServerLog);
			server.Dispose();
			Directory.Delete(dataDir, true);
		}

		private string ServerLog
		{
			get { return server.Output; }
		}

		/// <summary>
		/// Logged in on the own city with a champion trained in the tavern and finished with gems.
		/// </summary>
		private void LogInWithAChampion()
		{
			StartInProcess(deviceId, dataDir);
			// The client's singletons outlive a test: the city is this run's once the server sent it.
			Assert.True(RunUntil(() => ServerLog.Contains("instance repository") && InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.TavernsCount > 0, 30), ServerLog);
			// A training begun and one finished each make the client load the player again.
			TavernsManager.Instance.Taverns.First().StartChampionPreparation(1);
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10), ServerLog);
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.Taverns.Any(t => t.IsPreparingCharacter), 30), ServerLog);
			TavernsManager.Instance.Taverns.First().InstantFinishChampionPreparation();
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10), ServerLog);
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.GetPreparedChampionTypes().Length == 1, 30), ServerLog);
			Wait(1);
		}

		/// <summary>
		/// A tap starts the run, as on the raid screen's tap-to-start background.
		/// </summary>
		private static void TapToRun()
		{
			EasyTouch.RaiseTap(new Vector2(640, 360));
			Assert.True(RunUntil(() => !RaidController.Instance.IsRaidPaused, 5));
		}

		/// <summary>
		/// The raid's state each half second until it ends (the runner gone) or the seconds pass.
		/// </summary>
		private List<string> RunTheRaid(double seconds)
		{
			var seen = new List<string>();
			var clock = Stopwatch.StartNew();
			while (CharacterManager.Character != null && clock.Elapsed.TotalSeconds < seconds)
			{
				Wait(0.5);
				UnitController runner = CharacterManager.Character;
				seen.Add((runner == null ? "ended" : "at " + GameMath.GridPosition(runner.transform.position) + " health " + runner.CurrHealth)
					+ " stars " + RaidController.Instance.EventsHandler.Stars + " gold " + RaidController.Instance.GetResourceCollected(ResourceTypes.Gold));
				output.WriteLine(seen[seen.Count - 1]);
			}
			return seen;
		}

		[Fact]
		public void ATestRunOfTheOwnCityRunsAlongTheRoadsAndEndsOnTheResultPanel()
		{
			LogInWithAChampion();
			Click("PlayPlayerMapButton");
			Wait(1);
			Click("PlayerCastleRunMessageBox/AcceptButtonController");
			Assert.True(RunUntil(() => InContext(LocalContextType.RaidOwnMap) && CharacterManager.Character != null, 15), ServerLog);
			TapToRun();
			List<string> seen = RunTheRaid(5);
			// From the start tile along the joined roads to the town hall's door, its star taken.
			Assert.Equal("at x:18 z:9 health 100 stars 0 gold 0", seen.First());
			Assert.Contains(seen, line => line.StartsWith("at x:18 z:16 "));
			Assert.Equal("stars 1 gold 0", seen.Last().Substring(seen.Last().IndexOf("stars")));
			Click("EndRaidButton");
			Assert.True(RunUntil(() => GameUI.VictoryDefeatPanelController.gameObject.activeInHierarchy, 10));
			Assert.True(GameUI.VictoryDefeatPanelController.Controls.VictoryLabel.gameObject.activeSelf);
			Click("ReturnButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 15));
		}

		/// <summary>
		/// The first campaign map's raid from the battle map, run to its end.
		/// </summary>
		private List<string> RaidTheFirstPveMap()
		{
			StartTheFirstPveMapRaid();
			return RunTheRaid(20);
		}

		/// <summary>
		/// The first campaign map's raid from the battle map, its run started.
		/// </summary>
		private void StartTheFirstPveMapRaid()
		{
			LogInWithAChampion();
			Click("OpenBattleMapController");
			Wait(2);
			// The first map's castle is the current level, the only one with an attack button.
			Click("AttackButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPvE), 15), ServerLog);
			Click("_pveView/_raidButtonController");
			Assert.True(RunUntil(() => InContext(LocalContextType.RaidPvE) && CharacterManager.Character != null, 15), ServerLog);
			TapToRun();
		}

		[Fact]
		public void APveMapLoadedByNameIsRaidedItsLootReachesTheStoragesItsStarsAreKeptAndTheNextMapIsOffered()
		{
			RaidTheFirstPveMap();
			Assert.True(RunUntil(() => GameUI.VictoryDefeatPanelController.gameObject.activeInHierarchy, 10));
			Assert.Equal("500", GameUI.VictoryDefeatPanelController.Controls.GoldLabel.text);
			Click("ReturnButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 15));
			Assert.True(RunUntil(() => ServerLog.Contains("complete:"), 10), ServerLog);
			Assert.Contains("player 1 PvE map 'PveMap01' sent (500 gold, 500 mana left)", ServerLog);
			// The map's gold and mana, into the town hall and the storage that held 1000 of 2500.
			Assert.Contains("raid 1001 on 1 complete: 3 stars, 500 gold, 500 mana looted; player has 1500 gold, 1500 mana", ServerLog);
			// The battle map then shows each map's castle by its name: the won map's with its three stars, the next
			// map's offered with the attack button.
			Click("OpenBattleMapController");
			Wait(2);
			Dictionary<string, List<string>> castles = EngineHost.FindAll<UILabel>().Where(l => l.name == "LevelName" && l.gameObject.activeInHierarchy)
				.ToDictionary(l => l.text, l => l.transform.parent.GetComponentsInChildren<Transform>().Select(t => t.name).ToList());
			Assert.Equal(new[] { "Star1", "Star2", "Star3" }, castles["PveMap01"].Where(name => name.StartsWith("Star") && name.Length == 5));
			Assert.DoesNotContain("AttackButton", castles["PveMap01"]);
			Assert.Contains("AttackButton", castles["PveMap02"]);
			Assert.DoesNotContain("Star1", castles["PveMap02"]);
			// The next login's repository keeps the map as the raid left it.
			PlayerIdentityScenario.Instance.Restart();
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10));
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 30), ServerLog);
			MapGeneralInfoContainer map = PveMapsScenario.Instance.GetPveMap(1);
			Assert.Equal(new[] { 0, 0, 3 }, new[] { map.Gold, map.Mana, map.StarsAmount });
			Assert.Equal(1500, PlayerModel.Instance.Resources.Get(ResourceTypes.Gold));
		}

		[Fact]
		public void ARaidEndedByItsButtonWithinTheSecondAfterItsThirdStarIsPaidAndReportedOnce()
		{
			StartTheFirstPveMapRaid();
			Assert.True(RunUntil(() => RaidController.Instance.EventsHandler.Stars == 3, 20), ServerLog);
			Click("EndRaidButton");
			Wait(2);
			Assert.True(RunUntil(() => ServerLog.Contains("complete:"), 10), ServerLog);
			Assert.DoesNotContain("that was not started", ServerLog);
			Assert.Equal(1500, PlayerModel.Instance.Resources.Get(ResourceTypes.Gold));
		}

		[Fact]
		public void ATrapOnTheRoadHurtsTheChampionAndALootedTownHallAddsLootAndStars()
		{
			List<string> seen = RaidTheFirstPveMap();
			// The hidden spikes at 10,5 (reached from 10,4) take their 40 of the runner's 100; the town hall's door at
			// 10,9 gives its 500 gold and the stars.
			Assert.Equal("at x:10 z:3 health 100 stars 0 gold 0", seen.First(line => line.StartsWith("at x:10 z:3 ")));
			Assert.Equal("at x:10 z:6 health 60 stars 0 gold 0", seen.First(line => line.StartsWith("at x:10 z:6 ")));
			Assert.Equal("ended stars 3 gold 500", seen.Last());
		}
	}
}
