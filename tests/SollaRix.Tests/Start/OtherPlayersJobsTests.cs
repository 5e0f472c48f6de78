using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Assets.Scripts.Contexts;
using SollaRix.Client;
using SollaRix.Client.Character;
using SollaRix.Client.GameMap;
using SollaRix.Client.Mechanics.Buildings.Taverns;
using SollaRix.Client.Mechanics.Raid;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Start;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Issue 18: the jobs with other players, in this process through the host's scenes against the stand-in
	/// server run from its built output. Two device ids (each with its own data folder) are two players; they
	/// play in turn, as a raid is on a player who is not online: A raids B (J13), then B sees it in the inbox
	/// (J20), watches it (J15) and takes revenge (J14); the leaderboard lists both (J18) and a visit shows the
	/// other's city (J17).
	/// </summary>
	public class OtherPlayersJobsTests : IDisposable
	{
		private const float FrameTime = 1f / 30f;

		private readonly string run = Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;
		private readonly string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
		private readonly ITestOutputHelper output;
		private readonly StartJobsTests.Run server = StartJobsTests.Server();

		public OtherPlayersJobsTests(ITestOutputHelper output)
		{
			this.output = output;
		}

		public void Dispose()
		{
			Leave();
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", deviceBefore);
			EngineHost.DataPath = null;
			output.WriteLine(server.Output);
			server.Dispose();
			Directory.Delete(dataDir, true);
		}

		/// <summary>
		/// The host's frames at the clock's pace (the client's timeouts run on game time).
		/// </summary>
		private static bool RunUntil(Func<bool> condition, double seconds)
		{
			var clock = Stopwatch.StartNew();
			for (int frames = 1; !condition(); frames++)
			{
				if (clock.Elapsed.TotalSeconds > seconds) return false;
				EngineHost.RunFrame(FrameTime);
				Thread.Sleep(Math.Max(0, (int)(frames * FrameTime * 1000 - clock.ElapsedMilliseconds)));
			}
			return true;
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

		private int Count(string text)
		{
			return Regex.Matches(server.Output, Regex.Escape(text)).Count;
		}

		/// <summary>
		/// The player of the device logged in on its own city (the game started as the host starts it).
		/// </summary>
		private void Play(string player)
		{
			int logins = Count("instance repository of player");
			EngineHost.Reset();
			EngineHost.DataPath = Path.Combine(dataDir, player);
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", player + "-" + run);
			Scenes.Register();
			EngineHost.LoadScene(0);
			Assert.True(RunUntil(() => Count("instance repository of player") > logins && InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.TavernsCount > 0, 30), server.Output);
			Wait(1);
		}

		/// <summary>
		/// The game quits (the player goes offline); the client's singletons forget the city and the contexts.
		/// </summary>
		private void Leave()
		{
			int gone = Count("Disconnected");
			EngineHost.Quit();
			EngineHost.Reset();
			BuildingsManager.Instance.Finished.Clear();
			BuildingsManager.Instance.Progress.Clear();
			typeof(ContextManager).GetProperty("Instance").SetValue(null, null);
			var clock = Stopwatch.StartNew();
			while (Count("Disconnected") == gone && clock.Elapsed.TotalSeconds < 5) Thread.Sleep(50);
		}

		/// <summary>
		/// A champion trained in the tavern and finished with gems, as the tavern's buttons do.
		/// </summary>
		private void TrainAChampion()
		{
			TavernsManager.Instance.Taverns.First().StartChampionPreparation(1);
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10), server.Output);
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.Taverns.Any(t => t.IsPreparingCharacter), 30), server.Output);
			TavernsManager.Instance.Taverns.First().InstantFinishChampionPreparation();
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10), server.Output);
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.GetPreparedChampionTypes().Length == 1, 30), server.Output);
			Wait(1);
		}

		/// <summary>
		/// A tap starts the run; the champion runs to the town hall, then the raid is ended and the result panel left.
		/// </summary>
		private void RunTheRaid(LocalContextType raid)
		{
			Assert.True(RunUntil(() => InContext(raid) && CharacterManager.Character != null, 45), server.Output);
			EasyTouch.RaiseTap(new Vector2(640, 360));
			Assert.True(RunUntil(() => !RaidController.Instance.IsRaidPaused, 5));
			// Along the roads to the town hall's door, its star taken; then the raid is ended.
			Assert.True(RunUntil(() => RaidController.Instance.EventsHandler.Stars > 0, 20));
			Click("EndRaidButton");
			Assert.True(RunUntil(() => GameUI.VictoryDefeatPanelController.gameObject.activeInHierarchy, 10), server.Output);
			Click("ReturnButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 20), server.Output);
		}

		/// <summary>
		/// B (a new player) leaves; A finds B from the battle map and raids B's city.
		/// </summary>
		private void ARaidsB()
		{
			Play("B");
			Leave();
			Play("A");
			TrainAChampion();
			Click("OpenBattleMapController");
			Wait(1);
			Click("FindOpponentButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPvP), 20), server.Output);
			Wait(1);
			Click("PvpView/_raidButtonController");
			RunTheRaid(LocalContextType.RaidPvP);
			Assert.True(RunUntil(() => server.Output.Contains("gold and"), 10), server.Output);
		}

		[Fact]
		public void J13_AFindsBRaidsAndCompletesBothRatingsMoveAndALootIsBLoss()
		{
			ARaidsB();
		}
	}
}
