using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using SollaRix.Services.Gems;
using Xunit;
using Run = SollaRix.Tests.Start.StartJobsTests.Run;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Jobs J7 (speed up with gems), J9 (champions in the tavern and the magic forge)
	/// and J10 (the castle shield), through the host (start/) and the stand-in server as the README
	/// runs them: the commands typed into the client, what `show` prints and what the server logs.
	/// </summary>
	public class ChampionJobsTests : IDisposable
	{
		private readonly string deviceId = "champion-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;
		private readonly JsonElement design = JsonDocument.Parse(File.ReadAllText(StartJobsTests.Built("stubs/GameServer", "design.json")),
			new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement;

		public void Dispose()
		{
			Directory.Delete(dataDir, true);
		}

		/// <summary>
		/// The client logged in and showing its city and its figures (another copy of it on the same
		/// device: with its own data folder).
		/// </summary>
		private Run LoggedIn(string data = null)
		{
			Run client = StartJobsTests.Host(deviceId, data ?? dataDir);
			Assert.True(client.WaitFor("to CityBuilderPlayerMap", 40), client.Output);
			// The castle screen shows the player's figures on its next update.
			client.Send("wait 2");
			return client;
		}

		/// <summary>
		/// What `show NAME` prints now.
		/// </summary>
		private static string Show(Run client, string name)
		{
			int before = client.Output.Length;
			// Shown twice: the second listing starts only once the whole first one is out. The first starts at its own
			// header, since the end of the last call's second listing may still come in after `before`.
			client.Send("show " + name);
			client.Send("show " + name);
			int first = -1, second = -1;
			Assert.True(WaitUntil(() =>
			{
				first = client.Output.IndexOf("[host] show", before, StringComparison.Ordinal);
				return first >= 0 && (second = client.Output.IndexOf("[host] show", first + 1, StringComparison.Ordinal)) >= 0;
			}, 10), client.Output);
			return client.Output.Substring(first, second - first);
		}

		private static bool WaitUntil(Func<bool> condition, double seconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.UtcNow > end) return false;
				Thread.Sleep(50);
			}
			return true;
		}

		private int Crystals
		{
			get { return design.GetProperty("StartingPlayer").GetProperty("Crystals").GetInt32(); }
		}

		private JsonElement Shield(int id)
		{
			return design.GetProperty("Design").GetProperty("Shields").EnumerateArray().Single(s => s.GetProperty("Id").GetInt32() == id);
		}

		/// <summary>
		/// The castle screen's shield button, the shield's item in the shop and the pay box's accept.
		/// </summary>
		private static void BuyShield(Run client, int id)
		{
			client.Send("click BuyShieldButtonController");
			client.Send("click Shield" + id);
			client.Send("wait 1");
			client.Send("click PayWithCrystalsScenario/payWithCrystalsMessageBox/AcceptButtonController");
			client.Send("wait 1");
		}

		private JsonElement Champion(int id)
		{
			return design.GetProperty("Design").GetProperty("Champions").EnumerateArray().Single(c => c.GetProperty("Id").GetInt32() == id);
		}

		/// <summary>
		/// A label's text as `show` prints it.
		/// </summary>
		private static string Label(string shown, string path)
		{
			Match label = Regex.Match(shown, Regex.Escape(path) + " \"([^\"]*)\"");
			Assert.True(label.Success, shown);
			return label.Groups[1].Value;
		}

		private GemsPriceLevel[] GemsLevels()
		{
			return design.GetProperty("Design").GetProperty("GemsToTimePriceLevels").EnumerateArray()
				.Select(l => new GemsPriceLevel { TimeSpan = TimeSpan.Parse(l.GetProperty("TimeSpan").GetString()), Price = l.GetProperty("Gems").GetInt32() }).ToArray();
		}

		/// <summary>
		/// The tavern (cell 18,24 of the starting city) opens its palette; the knight's portrait trains one.
		/// </summary>
		private static void TrainKnight(Run client)
		{
			client.Send("tapcell 18 24");
			client.Send("wait 1");
			client.Send("click Tavern/NormalContextUI/FunctionalButtonController");
			client.Send("wait 1");
			client.Send("click Knight/_portraitButtonController");
		}

		/// <summary>
		/// The forge (cell 24,12) opens its window; its first item (the knight) shows the upgrade, whose button starts it.
		/// </summary>
		private static void UpgradeKnight(Run client)
		{
			client.Send("tapcell 24 12");
			client.Send("wait 1");
			client.Send("click MagicForge/StallContextUI/FunctionalButtonController");
			client.Send("wait 1");
			client.Send("click MagicForgeItem(Clone)/_mainButtonController#1");
			client.Send("wait 1");
			client.Send("click ChampionInfoWindow/UpgradeButton");
		}

		/// <summary>
		/// Each champion answer makes the client load the player again from the server.
		/// </summary>
		private static void Reloaded(Run client, int loads)
		{
			Assert.True(WaitUntil(() => Regex.Matches(client.Output, "to CityBuilderPlayerMap").Count >= loads, 40), client.Output);
			client.Send("wait 2");
		}

		[Fact]
		public void AKnightTrainedInTheTavernIsReadyAfterItsTimeAndTheForgeUpgradesOne()
		{
			JsonElement knight = Champion(1);
			JsonElement nextKnight = Champion(knight.GetProperty("NextId").GetInt32());
			TimeSpan training = TimeSpan.Parse(knight.GetProperty("PreparationTime").GetString());
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					TrainKnight(client);
					Assert.True(server.WaitFor("PreparationStart of 1 in building 6: Ok", 15), server.Output);
					Reloaded(client, 2);
					client.Send("tapcell 18 24");
					string tavern = Show(client, "Tavern/TrainNormalContextUI");
					Assert.Contains("[host] show UI Root/ContextUI/Tavern/TrainNormalContextUI:", tavern);
					// Its instant training button offers the gems of the time left.
					Assert.Equal(training.ConvertToGems(GemsLevels()).ToString(), Label(tavern, "TrainNormalContextUI/InstantTrainButtonController/Label"));
					Assert.Equal((Crystals - knight.GetProperty("PreparationPrice").GetInt32()).ToString(), Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));
					// The server's clock is the real one.
					Thread.Sleep(training);
					client.Send("quit");
				}
				// The next login's tavern holds the knight, trained: it shows him instead of its palette.
				using (Run client = LoggedIn())
				{
					client.Send("tapcell 18 24");
					client.Send("wait 1");
					client.Send("click Tavern/NormalContextUI/FunctionalButtonController");
					string info = Show(client, "ChampionInfoWindow");
					Assert.Equal(knight.GetProperty("Name").GetString(), Label(info, "ChampionInfoWindow/Title"));
					Assert.Equal("Level 1", Label(info, "ChampionInfoWindow/Level"));

					// The forge takes the next level's UpgradePrice in mana and shows the upgrade running.
					int mana = int.Parse(Label(Show(client, "PlayerCastle"), "ElixirLabel/Label"));
					UpgradeKnight(client);
					Assert.True(server.WaitFor("UpgradeStart of " + nextKnight.GetProperty("Id").GetInt32() + " in building 8: Ok", 15), server.Output);
					Reloaded(client, 2);
					Assert.Equal((mana - nextKnight.GetProperty("UpgradePrice").GetInt32()).ToString(), Label(Show(client, "PlayerCastle"), "ElixirLabel/Label"));
					client.Send("tapcell 24 12");
					Assert.Contains("[host] show UI Root/ContextUI/MagicForge/ProgressContextUI:", Show(client, "MagicForge/ProgressContextUI"));
					client.Send("quit");
				}
			}
		}

		[Fact]
		public void AnInstantFinishTakesTheGemsOfTheTimeLeftAndFinishesAtOnce()
		{
			JsonElement nextKnight = Champion(Champion(1).GetProperty("NextId").GetInt32());
			TimeSpan upgrade = TimeSpan.Parse(nextKnight.GetProperty("UpgradeTime").GetString());
			GemsPriceLevel[] levels = GemsLevels();
			int gems = upgrade.ConvertToGems(levels);
			// The seconds the upgrade runs before it is finished don't change its price.
			Assert.Equal(gems, (upgrade - TimeSpan.FromMinutes(1)).ConvertToGems(levels));
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					UpgradeKnight(client);
					Assert.True(server.WaitFor(": Ok", 15), server.Output);
					Reloaded(client, 2);
					client.Send("tapcell 24 12");
					client.Send("wait 1");
					Assert.Equal(gems.ToString(), Label(Show(client, "MagicForge/ProgressContextUI"), "InstantCompleteProcessButtonController/Label"));
					client.Send("click MagicForge/ProgressContextUI/InstantCompleteProcessButtonController");
					client.Send("wait 1");
					client.Send("click MagicForge/ConfirmCrystalsMessageBox/AcceptButtonController");
					Assert.True(server.WaitFor("finished champion " + nextKnight.GetProperty("Id").GetInt32() + " at once for " + gems + " gems", 15), server.Output);
					Reloaded(client, 3);
					Assert.Equal((Crystals - gems).ToString(), Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));

					// Done at once: the forge is free again and the tavern trains the upgraded knight.
					client.Send("tapcell 24 12");
					Assert.Contains("[host] show UI Root/ContextUI/MagicForge/StallContextUI:", Show(client, "MagicForge/StallContextUI"));
					client.Send("tapcell 18 24");
					client.Send("wait 1");
					client.Send("click Tavern/NormalContextUI/FunctionalButtonController");
					Assert.Equal(nextKnight.GetProperty("PreparationPrice").GetInt32().ToString(), Label(Show(client, "TavernPaletteWindow/Grid/Knight"), "Knight/_preparationPriceLabel"));
					client.Send("quit");
				}
			}
		}

		[Fact]
		public void TheShopsFillItemBuysTheGoldStoragesMissingGoldForItsGemsAndTheServerKeepsIt()
		{
			GemsResourcesPriceLevel[] levels = design.GetProperty("Design").GetProperty("GemsResourcesPriceLevels").EnumerateArray()
				.Select(l => new GemsResourcesPriceLevel { Resources = l.GetProperty("Resourses").GetInt32(), Price = l.GetProperty("Gems").GetInt32() }).ToArray();
			long gems;
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					string screen = Show(client, "PlayerCastle");
					string capacity = Label(screen, "MaxGoldLabel");
					gems = ((long) (int.Parse(capacity) - int.Parse(Label(screen, "GoldLabel/Label")))).ConvertResourcesToGems(levels);
					client.Send("click BuyCrystalsButtonController");
					client.Send("click GoldFillItem");
					client.Send("wait 1");
					client.Send("click PurchaseResourceScenario/payWithCrystalsMessageBox/AcceptButtonController");
					Assert.True(server.WaitFor("for " + gems + " gems: Ok", 15), server.Output);
					// After the Profile answer the client asks for next.
					client.Send("wait 3");
					screen = Show(client, "PlayerCastle");
					Assert.Equal(capacity, Label(screen, "GoldLabel/Label"));
					Assert.Equal((Crystals - gems).ToString(), Label(screen, "CrystalsLabel/Label"));
					// The crystal section opened again prices the gold the storages lack now: none.
					client.Send("click BuyCrystalsButtonController");
					client.Send("wait 1");
					Assert.Equal("0", Label(Show(client, "CrystalSection"), "GoldFillItem/PriceLabel"));
					client.Send("quit");
				}
				// The next login's player has them.
				using (Run client = LoggedIn())
				{
					string screen = Show(client, "PlayerCastle");
					Assert.Equal(Label(screen, "MaxGoldLabel"), Label(screen, "GoldLabel/Label"));
					Assert.Equal((Crystals - gems).ToString(), Label(screen, "CrystalsLabel/Label"));
					client.Send("quit");
				}
			}
		}

		[Fact]
		public void EnergyRestoredAtALoginAfterARaidCostsTheClientTheGemsTheServerTakes()
		{
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					// A knight, trained and finished at once for gems.
					TrainKnight(client);
					Reloaded(client, 2);
					client.Send("tapcell 18 24");
					client.Send("wait 1");
					client.Send("click Tavern/TrainNormalContextUI/InstantTrainButtonController");
					client.Send("wait 1");
					client.Send("click PayWithCrystalsScenario/payWithCrystalsMessageBox/AcceptButtonController");
					Reloaded(client, 3);
					// The first campaign map's raid, run some seconds after it started: it burns about 14 energy, whose
					// price in gems falls with the energy that comes back by the next login.
					client.Send("click OpenBattleMapController");
					client.Send("wait 2");
					client.Send("click AttackButton");
					client.Send("wait 3");
					client.Send("click _pveView/_raidButtonController");
					client.Send("wait 10");
					client.Send("tap 640 360");
					Assert.True(server.WaitFor("complete:", 40), server.Output);
					client.Send("quit");
				}
				// A minute later the energy has come back in part, on the server as on the client it logs in.
				Thread.Sleep(TimeSpan.FromSeconds(60));
				using (Run client = LoggedIn())
				{
					int crystals = int.Parse(Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));
					client.Send("click RestoreEnergyButton");
					client.Send("wait 1");
					const string box = "RestoreEnergyScenario/payWithCrystalsScenario/payWithCrystalsMessageBox";
					string price = Label(Show(client, box), box + "/AcceptButtonController/Label");
					client.Send("click " + box + "/AcceptButtonController");
					Match restored = server.Find("restored [\\d.]+ energy for (\\d+) gems: Ok", 15);
					Assert.True(restored.Success, server.Output);
					Assert.Equal(restored.Groups[1].Value, price);
					Assert.Equal((crystals - int.Parse(price)).ToString(), Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));
					client.Send("quit");
				}
			}
		}

		[Fact]
		public void ATrainingTheServerFindsTooFewGemsForIsRefusedAndTheClientLoadsThePlayerAgain()
		{
			string otherData = Directory.CreateTempSubdirectory("sollarix-").FullName;
			try
			{
				using (Run server = StartJobsTests.Server())
				using (Run client = LoggedIn())
				using (Run other = LoggedIn(otherData))
				{
					// The other copy spends all the gems; this one still shows them.
					BuyShield(other, 3);
					Assert.True(server.WaitFor("shield 3: Ok", 15), server.Output);
					Assert.Equal(Crystals.ToString(), Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));
					TrainKnight(client);
					Assert.True(server.WaitFor("PreparationStart of 1 in building 6: Error Not enough gems", 15), server.Output);
					Reloaded(client, 2);
					// The gems the server holds, not the ones the client took.
					Assert.Equal("0", Label(Show(client, "PlayerCastle"), "CrystalsLabel/Label"));
					client.Send("quit");
					other.Send("quit");
				}
			}
			finally
			{
				Directory.Delete(otherData, true);
			}
		}

		[Fact]
		public void AShieldBoughtTakesItsGemsAndShowsItsTime()
		{
			int left = Crystals - Shield(1).GetProperty("PriceInGems").GetInt32();
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					BuyShield(client, 1);
					Assert.True(server.WaitFor("shield 1: Ok", 15), server.Output);
					string screen = Show(client, "PlayerCastle");
					Assert.Contains("ShieldLabel/Label \"23h 59m\"", screen);
					Assert.Contains("CrystalsLabel/Label \"" + left + "\"", screen);
					client.Send("quit");
				}
				// The next login's player has the shield and the gems it left.
				using (Run client = LoggedIn())
				{
					string screen = Show(client, "PlayerCastle");
					Assert.Contains("ShieldLabel/Label \"23h 59m\"", screen);
					Assert.Contains("CrystalsLabel/Label \"" + left + "\"", screen);
					client.Send("quit");
				}
			}
		}

		[Fact]
		public void TooFewGemsShowTheLackOfCrystalsAndBuyNothing()
		{
			Assert.Equal(Crystals, Shield(3).GetProperty("PriceInGems").GetInt32());
			using (Run server = StartJobsTests.Server())
			{
				using (Run client = LoggedIn())
				{
					BuyShield(client, 3);
					Assert.True(server.WaitFor("shield 3: Ok", 15), server.Output);
					client.Send("quit");
				}
				// What the server kept: no gems left, so the next shield is refused.
				using (Run client = LoggedIn())
				{
					Assert.Contains("CrystalsLabel/Label \"0\"", Show(client, "PlayerCastle"));
					BuyShield(client, 1);
					Assert.True(client.WaitFor("Not enough Gems.", 10), client.Output);
					const string box = "UI Root/PayWithCrystalsScenario/spendCrystalsScenario/crystalsLackMessageBox";
					Assert.Contains("[host] show " + box + ":", Show(client, box));
					client.Send("quit");
				}
				Assert.DoesNotContain("shield 1:", server.Output);
			}
		}
	}
}
