using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Assets.Scripts.Contexts;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;
using SollaRix.Start;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Jobs J19 (chat), J21 (achievements), J23 (social sign-in, binding and migration) and
	/// J24 (push token), through the host (start/) and the stand-in server as the README runs them:
	/// clients as processes reading commands, or (J21) one client in this process. Each client has
	/// a device id and a data folder of its own.
	/// </summary>
	public class SocialJobsTests : IDisposable
	{
		private const string PushOnStartKey = "{B02A2CFE-644B-4DFA-BFDC-9C97DF483BE9}";

		private readonly string run = Guid.NewGuid().ToString("N");
		private readonly List<string> dataDirs = new List<string>();

		public void Dispose()
		{
			foreach (string dir in dataDirs) Directory.Delete(dir, true);
		}

		private string Device(string name)
		{
			return "social-jobs-" + name + "-" + run;
		}

		private string DataDir()
		{
			string dir = Directory.CreateTempSubdirectory("sollarix-").FullName;
			dataDirs.Add(dir);
			return dir;
		}

		private Run Host(string device, string dataDir, string socialUser = null, string friends = null)
		{
			var environment = new Dictionary<string, string> { { "SOLLARIX_DEVICE_ID", Device(device) }, { "SOLLARIX_DATA_DIR", dataDir } };
			if (socialUser != null) environment["SOLLARIX_SOCIAL_USER"] = socialUser;
			if (friends != null) environment["SOLLARIX_SOCIAL_FRIENDS"] = friends;
			return new Run(Built("start", "SollaRix.Start.dll"), environment);
		}

		private int PlayerId(Run server, string device)
		{
			Match login = server.Find("device '" + Device(device) + "' logged in as new player (\\d+)", 20);
			Assert.True(login.Success, server.Output);
			return int.Parse(login.Groups[1].Value);
		}

		[Fact]
		public void AMessageTypedByOnePlayerReachesTheOthersChatView()
		{
			using (Run server = Server())
			using (Run reader = Host("reader", DataDir()))
			using (Run writer = Host("writer", DataDir()))
			{
				Assert.True(reader.Find("entered to the room 'Global'", 30).Success, reader.Output);
				Assert.True(writer.Find("entered to the room 'Global'", 30).Success, writer.Output);
				reader.Send("click OpenChatButton");
				writer.Send("submit MessageInput hello from the writer");
				Assert.True(server.Find("says in room 1: hello from the writer", 10).Success, server.Output + writer.Output);

				string shown = "Message \"hello from the writer\"";
				Assert.True(reader.SendUntil("show ChatWindow", Regex.Escape(shown), 10).Success, reader.Output);
				// A new player goes by its device id until it registers a nickname.
				Assert.Contains("Nickname \"" + Device("writer") + "\"", reader.Output);
			}
		}

		[Fact]
		public void AnUpgradedMainHallCompletesAnAchievementWhoseCrystalsAreClaimedOnce()
		{
			JsonElement achievement = JsonDocument.Parse(File.ReadAllText(Built("stubs/GameServer", "design.json")), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })
				.RootElement.GetProperty("Design").GetProperty("Achievements").EnumerateArray()
				.First(a => a.GetProperty("AchievementType").GetString() == "UpgradeMainHall" && a.GetProperty("Tier").GetInt32() == 1);
			int reward = achievement.GetProperty("CrystalsReward").GetInt32();
			string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
			using (Run server = Server())
			{
				try
				{
					StartInProcess(Device("achiever"), DataDir());
					// The context manager outlives the engine: another test's client may have left it on the city.
					Assert.True(RunUntil(() => !InContext(LocalContextType.CityBuilderPlayerMap), 10));
					Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 30), server.Output);
					int player = PlayerId(server, "achiever");
					// The list stays open through the completion, as a player watches it.
					string title = achievement.GetProperty("Name").GetString();
					UICamera.Click(Scenes.Find("AchievementsButton"));
					Assert.True(RunUntil(() => RowProgress(title) == "0/1", 5));

					// The main hall upgraded and finished at once for gems, as its context panel does.
					TbBuiltContainer hall = BuildingProcessScenario.Instance.Finished.First(b => b.TbType == TbTypes.TownHall);
					BuildingProcessScenario.Instance.StartUpgrade(hall.TowerBuildingServerId, hall.TowerBuildingClientId);
					Assert.True(RunUntil(() => server.Output.Contains("upgrading to level 2"), 10), server.Output);
					TBDevContainer upgrade = BuildingProcessScenario.Instance.GetProcess(hall.TowerBuildingClientId);
					BuildingProcessScenario.Instance.InstantFinishBuilding(upgrade.TowerBuildingId, hall.TowerBuildingClientId);
					string completed = "player " + player + " completed achievement " + achievement.GetProperty("Id").GetInt32();
					Assert.True(RunUntil(() => server.Output.Contains(completed), 10), server.Output);

					// The pushed completion shows on the sticker, the pop-up and the open list's row, whose reward button claims it.
					Assert.True(RunUntil(() => Scenes.Find("Sticker").activeInHierarchy, 5));
					Assert.Equal("1", Scenes.Find("Sticker/Count").GetComponent<UILabel>().text);
					Assert.Equal(title, Scenes.Find("Popup/Title").GetComponent<UILabel>().text);
					Assert.True(RunUntil(() => Scenes.Find("RewardButton").activeInHierarchy && RowProgress(title) == "1/1", 5), RowProgress(title));
					int rewardId = AchievementsManagerRewardId();
					UICamera.Click(Scenes.Find("RewardButton"));
					Match taken = Match(server, "takes achievement reward " + rewardId + ": Success, crystals (\\d+) -> (\\d+)");
					Assert.Equal(int.Parse(taken.Groups[1].Value) + reward, int.Parse(taken.Groups[2].Value));
					// The row moves on to the next tier, counted from here on, without its reward button.
					Assert.True(RunUntil(() => RowProgress(title) == "0/2", 5), RowProgress(title));
					Assert.False(Scenes.Find("RewardButton").activeInHierarchy);

					// Claimed again, it adds nothing.
					Assets.Scripts.UIControllers.Achievements.AchievementsManager.Instance.TakeReward(rewardId);
					Match again = Match(server, "takes achievement reward " + rewardId + ": ErrorRewardAlreadyTaken, crystals (\\d+) -> (\\d+)");
					Assert.Equal(taken.Groups[2].Value, again.Groups[1].Value);
					Assert.Equal(again.Groups[1].Value, again.Groups[2].Value);
				}
				finally
				{
					QuitInProcess(deviceBefore);
				}
			}
		}

		/// <summary>
		/// The progress label of the achievements window's shown row with that title.
		/// </summary>
		private static string RowProgress(string title)
		{
			UILabel row = UnityEngine.Object.FindObjectsOfType<UILabel>().FirstOrDefault(l => l.name == "title" && l.text == title);
			return row == null ? null : row.transform.parent.FindChild("progressBarLabel").GetComponent<UILabel>().text;
		}

		private static int AchievementsManagerRewardId()
		{
			return Assets.Scripts.UIControllers.Achievements.AchievementsManager.Instance.PlayerAchievementsContainer.PlayerAchievementRewards.Single().Id;
		}

		private static Match Match(Run server, string pattern)
		{
			Match match = null;
			Assert.True(RunUntil(() => (match = Regex.Match(server.Output, pattern)).Success, 10), server.Output);
			return match;
		}

		[Fact]
		public void AnAccountBoundFromAnotherDeviceMovesThatDeviceToItsPlayer()
		{
			string user = "g" + run + ":Alice";
			string account = "GooglePlus account 'g" + run + "'";
			using (Run server = Server())
			{
				int first;
				using (Run client = Host("first", DataDir(), user))
				{
					first = PlayerId(server, "first");
					Assert.True(client.Find("to CityBuilderPlayerMap", 30).Success, client.Output);
					client.Send("click SocialAccountsButton");
					Assert.True(client.SendUntil("click GooglePlusButton/Disconnected", "successfully binded", 5).Success, client.Output);
					Assert.True(server.Find("player " + first + " binds " + account + ": Success", 5).Success, server.Output);
				}

				using (Run client = Host("second", DataDir(), user))
				{
					int second = PlayerId(server, "second");
					Assert.True(client.Find("to CityBuilderPlayerMap", 30).Success, client.Output);
					client.Send("click SocialAccountsButton");
					client.Send("click GooglePlusButton/Disconnected");
					Assert.True(server.Find("player " + second + " binds " + account + ": AlreadyExist \\(bound to player " + first + "\\)", 10).Success, server.Output);

					// The confirmation names the player the account plays (a new player goes by its device id); accepting it
					// migrates, then restarts.
					Assert.True(client.SendUntil("show ConfirmUserMigrationMessageBox", "plays " + Device("first") + "\\. Switch", 5).Success, client.Output);
					client.Send("click ConfirmUserMigrationMessageBox/Panel/AcceptButton");
					Assert.True(server.Find("of player " + second + " migrates to player " + first + " by " + account + ": Success", 10).Success, server.Output);
					client.SendUntil("click GooglePlusBindScenario/ApplicationWillBeRestartedMessageBox/Panel/AcceptButton", "to LoadingContext", 5);
					Assert.True(server.Find("device '" + Device("second") + "' logged in as known player " + first, 30).Success, server.Output);
				}
			}
		}

		[Fact]
		public void TheLeaderboardsFriendsTabListsTheFriendsWhoPlay()
		{
			// J18: Bob's Facebook account is bound to his player, Zed's to none; another player is no friend.
			string bob = "fbB" + run, alice = "fbA" + run;
			using (Run server = Server())
			{
				using (Run other = Host("other", DataDir()))
				using (Run client = Host("bob", DataDir(), bob + ":Bob"))
				{
					Assert.True(client.Find("to CityBuilderPlayerMap", 30).Success, client.Output);
					client.Send("click SocialAccountsButton");
					Assert.True(client.SendUntil("click FacebookButton/Disconnected", "successfully binded", 5).Success, client.Output);
					Assert.True(other.Find("to CityBuilderPlayerMap", 30).Success, other.Output);
				}

				using (Run client = Host("alice", DataDir(), alice + ":Alice", bob + ":Bob,fbZ" + run + ":Zed"))
				{
					int player = PlayerId(server, "alice");
					Assert.True(client.Find("to CityBuilderPlayerMap", 30).Success, client.Output);
					client.Send("click LeaderboardButton");
					client.Send("click _friendsTab");
					// Not signed in yet: the tab offers the connect button, which signs in, binds and loads the friends.
					Assert.True(client.SendUntil("click _facebookConnectButton", "successfully binded", 5).Success, client.Output);
					Assert.True(server.Find("player " + player + " asks for Facebook friends: " + bob + " = player \\d+ " + Device("bob") + " 0, " + alice + " = player " + player + " ", 10).Success, server.Output);
					Match shown = client.SendUntil("show Leaderboard/Grid", "(?s)show UI Root/Leaderboard/Grid:.*_usernameLabel#2 \"" + Device("alice") + "\"", 5);
					Assert.True(shown.Success, client.Output);
					Assert.Contains("_usernameLabel#1 \"" + Device("bob") + "\"", shown.Value);
					Assert.DoesNotContain(Device("other"), shown.Value.Substring(shown.Value.LastIndexOf("show UI Root/Leaderboard/Grid:")));
				}
			}
		}

		[Fact]
		public void ThePushTokenMadeAtStartIsKeptForThePlayer()
		{
			// As after the tutorial's push prompt: the service registers at every start.
			string dataDir = DataDir();
			File.WriteAllText(Path.Combine(dataDir, "PlayerPrefs.json"), "{\"" + PushOnStartKey + "\":1}");
			using (Run server = Server())
			using (Run client = Host("pushed", dataDir))
			{
				Match sent = client.Find("Sending push token (\\S+) to the server", 30);
				Assert.True(sent.Success, client.Output);
				Assert.True(server.Find("player " + PlayerId(server, "pushed") + " keeps push token '" + Regex.Escape(sent.Groups[1].Value) + "'", 10).Success, server.Output);
				Assert.True(client.Find("Push token " + Regex.Escape(sent.Groups[1].Value) + " sent to the server", 10).Success, client.Output);
			}
		}
	}
}
