using System;
using System.Collections.Generic;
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
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Algorithms.Rating;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Raid;
using SollaRix.Services.Enums;
using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
using SollaRix.Start;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static SollaRix.Tests.Start.StartJobsTests;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// The jobs with other players, in this process through the host's scenes against the stand-in
	/// server run from its built output. Two device ids (each with its own data folder) are two players; they
	/// play in turn, as a raid is on a player who is not online: A raids B (J13), then B sees it in the inbox
	/// (J20), watches it (J15) and takes revenge (J14); the leaderboard lists both (J18) and a visit shows the
	/// other's city (J17).
	/// </summary>
	public class OtherPlayersJobsTests : IDisposable
	{
		private readonly string run = Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;
		private readonly string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
		private readonly ITestOutputHelper output;
		private readonly Run server = Server();

		/// <summary>
		/// A new player's name is its device id.
		/// </summary>
		private string A
		{
			get { return "A-" + run; }
		}

		private string B
		{
			get { return "B-" + run; }
		}

		public OtherPlayersJobsTests(ITestOutputHelper output)
		{
			this.output = output;
		}

		public void Dispose()
		{
			Leave();
			output.WriteLine(server.Output);
			server.Dispose();
			Directory.Delete(dataDir, true);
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
			StartInProcess(player + "-" + run, Path.Combine(dataDir, player));
			Assert.True(RunUntil(() => Count("instance repository of player") > logins && InContext(LocalContextType.CityBuilderPlayerMap) && TavernsManager.Instance.TavernsCount > 0, 30), server.Output);
			Wait(1);
		}

		/// <summary>
		/// The game quits (the player goes offline); the client's singletons forget the city and the contexts.
		/// </summary>
		private void Leave()
		{
			int gone = Count("Disconnected");
			QuitInProcess(deviceBefore);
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
		/// A tap starts the run; the champion runs to the town hall, then the raid is ended: the result panel shows and the
		/// player is loaded again.
		/// </summary>
		private void RunTheRaid(LocalContextType raid)
		{
			Assert.True(RunUntil(() => InContext(raid) && CharacterManager.Character != null, 45), server.Output);
			EasyTouch.RaiseTap(new Vector2(640, 360));
			Assert.True(RunUntil(() => !RaidController.Instance.IsRaidPaused, 5));
			// Along the roads to the town hall's door, its star taken; then the raid is ended.
			Assert.True(RunUntil(() => RaidController.Instance.EventsHandler.Stars > 0, 20));
			// The result panel shows as the raid completes. With fewer than three stars the client releases the
			// champion and loads the player again once the release is answered, which may close the panel within
			// the same frame, so the panel is looked at when the raid completes.
			bool panelShown = false;
			Action<TotalRaidContainer> complete = c => panelShown = GameUI.VictoryDefeatPanelController.gameObject.activeInHierarchy;
			RaidController.Instance.RaidComplete += complete;
			int logins = Count("instance repository of player");
			Click("EndRaidButton");
			Assert.True(RunUntil(() => panelShown, 10), server.Output);
			RaidController.Instance.RaidComplete -= complete;
			// Back in the city, the client loads the player again.
			Assert.True(RunUntil(() => Count("instance repository of player") > logins && InContext(LocalContextType.CityBuilderPlayerMap), 30), server.Output);
			Wait(1);
		}

		/// <summary>
		/// B (a new player) leaves; A finds B from the battle map and starts a raid on B's city.
		/// </summary>
		private void AStartsARaidOnB()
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
			// The next opponent (paid again; B is the only one there is).
			Click("_pvpView/_nextButtonController");
			Assert.True(RunUntil(() => Count("player 2 found opponent 1") == 2 && InContext(LocalContextType.CityBuilderPvP), 20), server.Output);
			Wait(1);
			Click("_pvpView/_raidButtonController");
		}

		/// <summary>
		/// A raids B's city to the end.
		/// </summary>
		private void ARaidsB()
		{
			AStartsARaidOnB();
			RunTheRaid(LocalContextType.RaidPvP);
			Assert.True(RunUntil(() => server.Output.Contains("gold and"), 10), server.Output);
		}

		/// <summary>
		/// The texts of the labels under the object (a row of a list: its nickname, gold, result...).
		/// </summary>
		private static string[] Labels(string nameOrPath)
		{
			return Scenes.Find(nameOrPath).GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
		}

		[Fact]
		public void AFindsBRaidsAndCompletesBothRatingsMoveAndALootIsBLoss()
		{
			ARaidsB();
			// Two lookups of 50 gold; one star on a player of the same rating: RatingMath with the design's factors.
			Assert.Contains("player 2 paid 50 gold to look for an opponent in -300..300: 1 found; gold 900", server.Output);
			int diff = RatingMath.AttackingPlayerAchievedRating(0, 0, 1, new RatingFactors { K1 = 30, K2 = 20, M1 = 400 });
			Assert.Equal(3, diff);
			Match raid = Regex.Match(server.Output, @"raid 2001 on player 1: 1 stars, rating \+3 \(now 3 and -3\), (\d+) gold and (\d+) mana taken; defender has (\d+) gold, (\d+) mana");
			Assert.True(raid.Success, server.Output);
			// What A took is what B lost (B's 1000 of each at the town hall, at most its AmountMul 0.2), and reached A.
			int gold = int.Parse(raid.Groups[1].Value), mana = int.Parse(raid.Groups[2].Value);
			Assert.Equal(new[] { 1000, 1000 }, new[] { gold + int.Parse(raid.Groups[3].Value), mana + int.Parse(raid.Groups[4].Value) });
			Assert.InRange(gold, 1, 200);
			Assert.Equal(900 + gold, PlayerModel.Instance.Resources.Get(ResourceTypes.Gold));
			Assert.Equal(diff, PlayerIdentityScenario.Instance.Player.Rating);
		}

		[Fact]
		public void BSeesTheRaidInTheInboxWatchesItAndTakesRevenge()
		{
			ARaidsB();
			Leave();
			Play("B");
			// J20: B's login brings the defence event (not yet viewed), and B's client marks it viewed.
			EventItemContainer defence = InboxEventsScenario.Instance.EventItems.Single();
			Assert.False(defence.Viewed, "J20: the defence event comes new");
			Assert.True(RunUntil(() => server.Output.Contains("player 1 viewed events " + defence.Id), 10), "J20: marked viewed\n" + server.Output);
			// A prepared champion for the revenge; the client loads the player again, and the event stays viewed.
			TrainAChampion();
			Assert.True(InboxEventsScenario.Instance.EventItems.Single().Viewed, "J20: viewed kept for the next login");
			// The inbox (the castle screen's button) lists the raid in the defence log: A's name, the loot, the result.
			Click("InboxButton");
			Wait(1);
			Assert.Equal(new[] { "1", A, "200", "200", "3", "Defeat", "-3" }, Labels("DefenseLog/Row(Clone)").Where(t => t != string.Empty).ToArray());

			// J15: the row's replay plays A's stored commands: the runner takes A's road from the start tile.
			Click("DefenseLog/Row(Clone)/_replayButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.RaidReplay) && CharacterManager.Character != null, 30), "J15: the replay loads\n" + server.Output);
			Assert.Contains("player 1 replays raid 2001 (", server.Output);
			var cells = new List<string>();
			RunUntil(() =>
			{
				if (CharacterManager.Character != null) cells.Add(GameMath.GridPosition(CharacterManager.Character.transform.position).ToString());
				return Scenes.Find("ReplayEndScreen/Panel").activeInHierarchy;
			}, 40);
			Assert.Contains("x:18 z:9", cells);
			Assert.Contains("x:18 z:15", cells);
			Assert.Equal(new[] { B, A }, Labels("ReplayEndScreen").Where(t => t.EndsWith(run)).ToArray());
			Click("ReplayEndScreen/ExitButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 30), "J15: back to the city\n" + server.Output);
			Wait(1);

			// J14: the row's revenge loads A's city in the revenge view; its raid is a revenge, marked taken.
			Click("InboxButton");
			Wait(1);
			Click("DefenseLog/Row(Clone)/_revengeButton");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderRevenge), 20), "J14: A's city loads\n" + server.Output);
			Assert.Contains("player 1 revenge for raid 2001: Success", server.Output);
			Wait(1);
			Click("_revengeView/_raidButtonController");
			RunTheRaid(LocalContextType.RaidPvP);
			Assert.Contains("player 1 took revenge for raid 2001", server.Output);
			Assert.True(RunUntil(() => server.Output.Contains("raid 1001 on player 2"), 10), server.Output);
			Click("InboxButton");
			Wait(1);
			Assert.False(Scenes.Find("DefenseLog/Row(Clone)/_revengeButton").activeSelf, "J14: no second revenge");
		}

		/// <summary>
		/// J30: B logs in while A's raid on B runs: the login is refused, B's loading screen waits the raid out (the
		/// design's PLAYER_RAID_TIME from its start; A's raid ends sooner, when A's energy is spent, and sends no
		/// Complete), more than a minute, and B reaches the city by itself, with no lost-connection screen on the way
		/// and the under-attack panels hidden.
		/// </summary>
		[Fact]
		public void BLoggingInDuringARaidWaitsItOutAndReachesTheCity()
		{
			AStartsARaidOnB();
			Assert.True(RunUntil(() => Count("player 2 raid 2001 on 1 started") == 1, 30), server.Output);
			using (Run b = Host(B, Path.Combine(dataDir, "B")))
			{
				// A's game goes on meanwhile.
				Assert.True(RunUntil(() => b.Output.Contains("[host] screen opened: UI Root (Loading)/ApplicationLoadScreen/_castleUnderAttackScreen"), 30), b.Output);
				var waited = Stopwatch.StartNew();
				Assert.True(RunUntil(() => b.Output.Contains("to CityBuilderPlayerMap"), SingletonResourcesAsset<GameConst>.Instance.GameLoadingTimeout), b.Output + server.Output);
				Assert.True(waited.Elapsed.TotalSeconds > 60, "the raid held B longer than a minute");
				Assert.Contains("device '" + B + "' version '0.50' refused: PlayerUnderAttack", server.Output);
				Assert.DoesNotContain("_lostServerConnectionScreenPrefab(Clone)/_container", b.Output);
				b.Send("show UI Root/_playerCastleUnderAttack");
				Assert.True(b.WaitFor("[host] show UI Root/_playerCastleUnderAttack (inactive)", 5), b.Output);
				b.Send("quit");
			}
			Assert.True(InContext(LocalContextType.CityBuilderPlayerMap), "A is back in the city\n" + server.Output);
		}

		[Fact]
		public void TheLeaderboardListsBothByRatingAndAVisitShowsTheOtherCity()
		{
			ARaidsB();
			// J18: the castle screen's leaderboard button opens the top players' tab, which loads the top.
			Click("LeaderboardButton");
			Assert.True(RunUntil(() => Scenes.Find("Leaderboard/Grid").GetComponentsInChildren<LeaderboardItemView>().Length == 2, 10), "J18: two rows\n" + server.Output);
			LeaderboardItemView[] rows = Scenes.Find("Leaderboard/Grid").GetComponentsInChildren<LeaderboardItemView>();
			string[][] shown = rows.Select(r => r.GetComponentsInChildren<UILabel>().Select(l => l.text).Where(t => t != string.Empty).ToArray()).ToArray();
			Assert.Equal(new[] { "1.", A, "3" }, shown[0]);
			Assert.Equal(new[] { "2.", B, "-3" }, shown[1]);
			// J17: B's row (not the own one) has the visit button, which shows B's city and profile.
			Assert.False(rows[0].VisitButtonVisible);
			UICamera.Click(rows[1].transform.FindChild("_buttonVisit").gameObject);
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderVisit), 20), "J17: B's city loads\n" + server.Output);
			Assert.Contains("player 2 visits player 1", server.Output);
			Assert.Equal(new[] { B, "1", "-3" }, new[] { "_visitView/_mapNameLabel", "CastleOwnerLevelLabel", "CastleOwnerRatingLabel" }.Select(n => Scenes.Find(n).GetComponent<UILabel>().text).ToArray());
			// B's town hall holds what the raid left B, not A's gold.
			Assert.Equal(800, BuildingsManager.Instance.TownHallGold);
			Click("_visitView/_backButtonController");
			Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 30), server.Output);
		}
	}
}
