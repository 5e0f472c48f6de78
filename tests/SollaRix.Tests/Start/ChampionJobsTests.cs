using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Xunit;
using Run = SollaRix.Tests.Start.StartJobsTests.Run;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Issue 16: jobs J7 (speed up with gems), J9 (champions in the tavern and the magic forge)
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
		/// The client logged in and showing its city.
		/// </summary>
		private Run LoggedIn()
		{
			var environment = new Dictionary<string, string> { { "SOLLARIX_DEVICE_ID", deviceId }, { "SOLLARIX_DATA_DIR", dataDir } };
			var client = new Run(StartJobsTests.Built("start", "SollaRix.Start.dll"), environment);
			Assert.True(client.WaitFor("to CityBuilderPlayerMap", 40), client.Output);
			return client;
		}

		/// <summary>
		/// What `show NAME` prints now.
		/// </summary>
		private static string Show(Run client, string name)
		{
			int before = client.Output.Length;
			client.Send("show " + name);
			Assert.True(client.WaitFor("[host] show", 10) && WaitUntil(() => client.Output.IndexOf("[host] show", before, StringComparison.Ordinal) >= 0, 10), client.Output);
			Thread.Sleep(500);
			return client.Output.Substring(before);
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
