using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Contexts;
using SollaRix.Client;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services;
using SollaRix.Start;
using UnityEngine;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// The city jobs J4 (build, move, delete), J5 (upgrade, cancel), J6 (collect a mine),
	/// J8 (boost) and a request the server refuses, through the host's scenes in this process (the
	/// clicks and taps the host's commands send) and the stand-in server as a process, whose log
	/// tells what it took and gave. Each test plays a new player of its own.
	/// </summary>
	public class CityJobsTests : IDisposable
	{
		private const float FrameTime = 1f / 30f;

		private readonly string deviceId = "city-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;
		private readonly string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
		private readonly Run server = Server();
		private readonly TextWriter consoleBefore = Console.Out;
		private readonly TextWriter errorBefore = Console.Error;
		private readonly StringWriter clientLog = new StringWriter();

		/// <summary>
		/// The server from its built output (a port still held by another run's server is tried
		/// again), then the client from scene 0 to its own city.
		/// </summary>
		public CityJobsTests()
		{
			try
			{
				Console.SetOut(clientLog);
				Console.SetError(clientLog);
				StartInProcess(deviceId, dataDir);
				Match login = null;
				Assert.True(RunUntil(() => (login = Regex.Match(ServerLog, "device '" + deviceId + "' logged in as new player (\\d+)")).Success, 20), ServerLog);
				Player = int.Parse(login.Groups[1].Value);
				Assert.True(RunUntil(() => ServerLog.Contains("instance repository of player " + Player + " sent"), 10), ServerLog);
				Assert.True(RunUntil(() => ContextManager.Instance.ActiveContextType == LocalContextType.CityBuilderPlayerMap && PlayerMapLoader.Instance.MapContainer != null, 10), ServerLog);
				Wait(1);
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			QuitInProcess(deviceBefore);
			Console.SetOut(consoleBefore);
			Console.SetError(errorBefore);
			server.Dispose();
			Directory.Delete(dataDir, true);
		}

		private int Player { get; }

		private string ServerLog
		{
			get { return server.Output; }
		}

		/// <summary>
		/// The first server line of this player matching the pattern, once it came.
		/// </summary>
		private Match ServerSays(string pattern, int after = 0)
		{
			Match match = null;
			RunUntil(() => (match = new Regex("player " + Player + ":? " + pattern).Match(ServerLog, after)).Success, 10);
			Assert.True(match.Success, "no '" + pattern + "' in the server log:\n" + ServerLog + "\nclient:\n" + clientLog);
			return match;
		}

		private static void Click(string name)
		{
			UICamera.Click(Scenes.Find(name));
			EngineHost.RunFrame(FrameTime);
		}

		/// <summary>
		/// A tap on the piece of the city at that cell, as the host's tap command sends it.
		/// </summary>
		private static TileComponent Tap(int x, int z)
		{
			TileComponent tile = PlayerMapLoader.Instance.MapContainer.TileComponents.First(t => t.Position.X == x && t.Position.Z == z);
			EasyTouch.RaiseTap(Cell(x, z));
			RunUntil(() => ObjectsDragController.Instance.SelectedComponent == tile, 2);
			Assert.Same(tile, ObjectsDragController.Instance.SelectedComponent);
			// The panel it shows wakes and starts.
			Wait(0.2);
			return tile;
		}

		/// <summary>
		/// The screen point of a cell, as the host's tapcell finds it.
		/// </summary>
		private static Vector2 Cell(int x, int z)
		{
			return Scenes.ScreenPoint(new IntVector2(x, z).RealPosition());
		}

		private static string Label(string name)
		{
			return Scenes.Find(name).GetComponent<UILabel>().text;
		}

		[Fact]
		public void PlacedPiecesArePaidAndKeptUnderTheirOwnIdsAMoveReachesTheServerADeletedPieceIsNot()
		{
			// A corridor piece taken from the shop and deleted again; a gold mine placed, the camera swiped off it and
			// a corridor placed: the two new pieces applied at once.
			Click("PlayerCastle/ShopButton");
			Click("DefenceTab");
			Click("RoadStraightItem");
			Click("TileUI/RemoveButtonController");
			Click("PlayerCastle/ShopButton");
			Click("GoldMineItem");
			EasyTouch.RaiseSwipe(new Vector2(300, 200), new Vector2(600, 300));
			Wait(0.5);
			Click("PlayerCastle/ShopButton");
			Click("DefenceTab");
			Click("RoadStraightItem");
			Click("ApplyChangesButton");
			// A level-1 gold mine costs 150 mana of the starting 1000, the corridor 20 gold; the deleted one's stay.
			Assert.Contains("gold 980, mana 850", ServerSays("2 built, 0 moved;[^\n]*").Value);
			int mine = int.Parse(ServerSays("GoldMineTier1Building (\\d+) placed").Groups[1].Value);
			int road = int.Parse(ServerSays("RoadTier1TileB (\\d+) placed").Groups[1].Value);
			Assert.NotEqual(mine, road);
			Assert.Equal("850", Label("ElixirLabel/Label"));

			// A corridor turned in edit mode is sent after the debounce.
			Tap(18, 10);
			Click("ContextUI/Basic/_rotateButtonController");
			Click("ApplyChangesButton");
			ServerSays("0 built, 1 moved");

			// The next login's city holds both new pieces under their ids.
			PlayerIdentityScenario.Instance.Restart();
			Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10));
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap) && PlayerMapLoader.Instance.MapContainer != null, 30), ServerLog);
			Assert.NotNull(PlayerMapLoader.Instance.MapContainer.TileComponent(mine));
			Assert.NotNull(PlayerMapLoader.Instance.MapContainer.TileComponent(road));
		}

		[Fact]
		public void AnUpgradeTakesTheNextLevelsPriceACancelRefundsHalfAndGoesBack()
		{
			// The town hall's level 2 costs 1000 gold, the whole starting amount.
			Tap(18, 18);
			Click("ContextUI/Basic/UpgradeButtonController");
			Click("UpgardeButton");
			Assert.Contains("gold 0,", ServerSays("MainHallTier1Building \\d+ upgrading to level 2;[^\n]*").Value);
			Tap(18, 18);
			Click("Instant/ContextUI/CancelButtonController");
			Click("Instant/CancelUpgradeMessageBox/AcceptButtonController");
			Assert.Contains("gold 500,", ServerSays("MainHallTier2Building \\d+ cancelled;[^\n]*").Value);
			// Back at level 1, so the next upgrade asks level 2's price again.
			Assert.Equal(1, Tap(18, 18).CatalogId);

			// A construction cancelled: the piece is gone, half of its 150 mana back.
			Click("PlayerCastle/ShopButton");
			Click("GoldMineItem");
			Click("ApplyChangesButton");
			Match placed = ServerSays("GoldMineTier1Building \\d+ placed at (\\d+),(\\d+)");
			Tap(int.Parse(placed.Groups[1].Value), int.Parse(placed.Groups[2].Value));
			Click("Instant/ContextUI/CancelButtonController");
			Click("Instant/CancelUpgradeMessageBox/AcceptButtonController");
			Assert.Contains("mana 925", ServerSays("GoldMineTier1Building \\d+ cancelled;[^\n]*").Value);
			Assert.Single(PlayerMapLoader.Instance.MapContainer.TileComponents, t => t.Type == "GoldMineTier1Building");
		}

		[Fact]
		public void AMinesProduceReachesTheStoragesAndItsTimeStartsOver()
		{
			// The level-1 gold mine makes 3600 gold an hour: a gold a second.
			Wait(6);
			Tap(12, 18);
			Click("Mines/BasicContextUI/CollectAllButtonControllerGold");
			Match first = ServerSays("GoldMineTier1Building \\d+ collected (\\d+) Gold; gold (\\d+)");
			Assert.InRange(int.Parse(first.Groups[1].Value), 5, 20);
			Assert.Equal(1000 + int.Parse(first.Groups[1].Value), int.Parse(first.Groups[2].Value));
			Wait(3);
			Click("Mines/BasicContextUI/CollectAllButtonControllerGold");
			Match second = ServerSays("GoldMineTier1Building \\d+ collected (\\d+) Gold", first.Index + first.Length);
			Assert.InRange(int.Parse(second.Groups[1].Value), 2, 6);
		}

		[Fact]
		public void ABoostTakesItsGemsAndDoublesProductionWhileItLasts()
		{
			// The starting level-4 mana well makes 4 mana a second and boosts for 12 gems.
			Tap(24, 18);
			Click("Mines/NormalContextUI/BoostButtonController");
			Click("Mines/BoostMessageBox/AcceptButtonController");
			Match boosted = ServerSays("ManaMineTier4Building \\d+ boosted for 12 gems[^\n]*");
			Assert.Contains("crystals 238", boosted.Value);

			// Collected at once from the boosted panel (its time starts over), then after some seconds: twice the rate.
			Wait(1);
			Tap(24, 18);
			Click("Mines/BoostedContextUI/CollectAllButtonControllerElixir");
			Match first = ServerSays("ManaMineTier4Building \\d+ collected \\d+ Mana", boosted.Index);
			var clock = Stopwatch.StartNew();
			Wait(5);
			Click("Mines/BoostedContextUI/CollectAllButtonControllerElixir");
			double seconds = clock.Elapsed.TotalSeconds;
			int collected = int.Parse(ServerSays("ManaMineTier4Building \\d+ collected (\\d+) Mana", first.Index + first.Length).Groups[1].Value);
			Assert.InRange(collected, (int)(2 * 4 * (seconds - 1)), (int)(2 * 4 * (seconds + 1)));
		}

		/// <summary>
		/// The same player on a second device (the host as a process) takes the only builder with a new
		/// mine; this client, not told, asks for the town hall's upgrade: the server refuses it, and the
		/// client starts its session over and shows the city as the server keeps it.
		/// </summary>
		[Fact]
		public void ARequestTheServerRefusesStartsTheSessionOverWithTheServersCity()
		{
			string hostDll = Built("start", "SollaRix.Start.dll");
			string otherData = Directory.CreateTempSubdirectory("sollarix-").FullName;
			var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", hostDll) { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
			start.Environment["SOLLARIX_DEVICE_ID"] = deviceId;
			start.Environment["SOLLARIX_DATA_DIR"] = otherData;
			var otherLog = new System.Text.StringBuilder();
			using (var other = new Process { StartInfo = start })
			{
				other.OutputDataReceived += (sender, e) => { lock (otherLog) otherLog.AppendLine(e.Data); };
				other.ErrorDataReceived += (sender, e) => { lock (otherLog) otherLog.AppendLine(e.Data); };
				other.Start();
				other.BeginOutputReadLine();
				other.BeginErrorReadLine();
				// Its city shown, it buys the mine.
				Assert.True(RunUntil(() => { lock (otherLog) return otherLog.ToString().Contains("to CityBuilderPlayerMap"); }, 40), ServerLog);
				other.StandardInput.Write("wait 2\nclick PlayerCastle/ShopButton\nclick GoldMineItem\nwait 1\nclick ApplyChangesButton\nwait 2\nquit\n");
				other.StandardInput.Flush();
				Assert.True(RunUntil(() => ServerLog.Contains("player " + Player + ": 1 built"), 30), ServerLog + "\nother device:\n" + otherLog);
				if (!other.WaitForExit(10000)) other.Kill(true);
			}
			Directory.Delete(otherData, true);

			Tap(18, 18);
			Click("ContextUI/Basic/UpgradeButtonController");
			Click("UpgardeButton");
			ServerSays("refused: no free builder");
			Assert.True(RunUntil(() => Regex.Matches(ServerLog, "instance repository of player " + Player + " sent").Count == 3 && PlayerMapLoader.Instance.MapContainer != null
				&& PlayerMapLoader.Instance.MapContainer.TileComponents.Count(t => t.Type == "GoldMineTier1Building") == 2, 20), ServerLog + "\nclient:\n" + clientLog);
			Assert.Contains(PlayerMapLoader.Instance.MapContainer.TileComponents, t => t.Type == "MainHallTier1Building");
			Assert.True(RunUntil(() => Label("ElixirLabel/Label") == "850", 5), Label("ElixirLabel/Label"));
		}
	}
}
