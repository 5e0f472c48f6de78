using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Scripts.Contexts;
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Maps;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using SollaRix.Start;
using UnityEngine;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;
using Xunit.Abstractions;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Issue 17: the raid jobs J16 (a test run of the own city), J11 (a PvE map from the battle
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
		private readonly Process server;
		private readonly List<string> serverLines = new List<string>();

		public RaidJobsTests(ITestOutputHelper output)
		{
			this.output = output;
			var built = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			string root = built.Parent.Parent.Parent.Parent.Parent.FullName;
			string file = Path.Combine(root, "stubs/GameServer", "bin", built.Parent.Name, built.Name, "GameServer.dll");
			var clock = Stopwatch.StartNew();
			// A port still held by another run's server going away is tried again for a few seconds.
			while (true)
			{
				server = new Process { StartInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", file) { RedirectStandardInput = true, RedirectStandardOutput = true } };
				server.OutputDataReceived += (sender, e) => { lock (serverLines) if (e.Data != null) serverLines.Add(e.Data); };
				server.Start();
				server.BeginOutputReadLine();
				while (!ServerLog.Contains("[server] running") && !server.HasExited && clock.Elapsed.TotalSeconds < 15) Thread.Sleep(50);
				if (ServerLog.Contains("[server] running")) break;
				server.WaitForExit();
				Assert.True(clock.Elapsed.TotalSeconds < 8, "server did not start:\n" + ServerLog);
				lock (serverLines) serverLines.Clear();
				Thread.Sleep(500);
			}
			EngineHost.Reset();
			EngineHost.DataPath = dataDir;
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", deviceId);
		}

		public void Dispose()
		{
			// The city's buildings stay in the client's data once the engine is gone; the other
			// tests start without.
			EngineHost.Quit();
			EngineHost.Reset();
			BuildingsManager.Instance.Finished.Clear();
			BuildingsManager.Instance.Progress.Clear();
			// Nor does the next run find this run's contexts.
			typeof(ContextManager).GetProperty("Instance").SetValue(null, null);
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", deviceBefore);
			EngineHost.DataPath = null;
			server.StandardInput.Close();
			if (!server.WaitForExit(5000)) server.Kill(true);
			server.Dispose();
			output.WriteLine(ServerLog);
			Directory.Delete(dataDir, true);
		}

		private string ServerLog
		{
			get { lock (serverLines) return string.Join("\n", serverLines); }
		}

		private static void Wait(double seconds)
		{
			var clock = Stopwatch.StartNew();
			RunUntil(() => clock.Elapsed.TotalSeconds >= seconds, seconds + 5);
		}

		private static bool InContext(LocalContextType type)
		{
			return ContextManager.Instance != null && ContextManager.Instance.ActiveContextType == type;
		}

		private static void Click(string nameOrPath)
		{
			UICamera.Click(Scenes.Find(nameOrPath));
		}

		/// <summary>
		/// Logged in on the own city with a champion trained in the tavern and finished with gems.
		/// </summary>
		private void LogInWithAChampion()
		{
			Scenes.Register();
			EngineHost.LoadScene(0);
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
		public void J16_ATestRunOfTheOwnCityRunsAlongTheRoadsAndEndsOnTheResultPanel()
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
			LogInWithAChampion();
			Click("OpenBattleMapController");
			Wait(2);
			// The first map's castle is the current level, the only one with an attack button.
			Click("AttackButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPvE), 15), ServerLog);
			Click("_pveView/_raidButtonController");
			Assert.True(RunUntil(() => InContext(LocalContextType.RaidPvE) && CharacterManager.Character != null, 15), ServerLog);
			TapToRun();
			return RunTheRaid(20);
		}

		[Fact]
		public void J11_APveMapLoadedByNameIsRaidedItsLootReachesTheStoragesAndItsStarsAreKept()
		{
			RaidTheFirstPveMap();
			Assert.True(RunUntil(() => GameUI.VictoryDefeatPanelController.gameObject.activeInHierarchy, 10));
			Assert.Equal("500", GameUI.VictoryDefeatPanelController.Controls.GoldLabel.text);
			Click("ReturnButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 15));
			Assert.True(RunUntil(() => ServerLog.Contains("complete:"), 10), ServerLog);
			Assert.Contains("player 1 PvE map 'PveMap01' sent (500 gold, 500 mana left)", ServerLog);
			// The town hall's store of the map's gold and mana, into storages that held 1000 of 2500.
			Assert.Contains("raid 1001 on 1 complete: 3 stars, 500 gold, 500 mana looted; player has 1500 gold, 1500 mana", ServerLog);
			// The next login's repository keeps the map as the raid left it.
			PlayerIdentityScenario.Instance.Restart();
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10));
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 30), ServerLog);
			MapGeneralInfoContainer map = PveMapsScenario.Instance.GetPveMap(1);
			Assert.Equal(new[] { 0, 0, 3 }, new[] { map.Gold, map.Mana, map.StarsAmount });
			Assert.Equal(1500, PlayerIdentityScenario.Instance.Player.Gold);
		}

		[Fact]
		public void J12_ATrapOnTheRoadHurtsTheChampionAndALootedTownHallAddsLootAndStars()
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
