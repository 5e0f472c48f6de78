using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Assets.Scripts.Contexts;
using OnePF;
using SollaRix.Client;
using SollaRix.Client.Model;
using SollaRix.Client.Settings;
using SollaRix.Purchases;
using SollaRix.Scripts;
using SollaRix.Services.Enums;
using SollaRix.Start;
using UnityEngine;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Jobs J22 (crystal purchase), J25 (analytics), J27 (sound and music settings),
	/// J28 (support) and J30 (lost connection, maintenance, restart after a long pause), through
	/// the host (start/) and the stand-in server run from its built output, as StartJobsTests
	/// does: the client as a process reading commands, or in this process through the host's
	/// scenes. Each run has a device id and a data folder of its own.
	/// </summary>
	public class ServiceJobsTests : IDisposable
	{
		private readonly string deviceId = "service-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;

		public void Dispose()
		{
			Directory.Delete(dataDir, true);
		}

		private static bool InCity()
		{
			return InContext(LocalContextType.CityBuilderPlayerMap);
		}

		/// <summary>
		/// The client in this process through the host's scenes, in its own city; the engine is
		/// gone afterwards.
		/// </summary>
		private void InCityInProcess(Run server, Action body)
		{
			string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
			try
			{
				StartInProcess(deviceId, dataDir);
				// The context manager outlives the engine: a city left by another test goes first.
				Assert.True(RunUntil(() => !InCity(), 10));
				Assert.True(RunUntil(InCity, 20), server.Output);
				body();
			}
			finally
			{
				QuitInProcess(deviceBefore);
			}
		}

		/// <summary>
		/// J22: the shop's crystal section lists the packs; the billing stand-in answers unpaid and
		/// nothing is credited; a purchase the test marks paid is verified by the server and its
		/// crystals are in the player's repository after a restart; the same order again is refused.
		/// </summary>
		[Fact]
		public void ACrystalPackIsCreditedOnceTheServerVerifiedItsPurchase()
		{
			using (Run server = Server())
			{
				InCityInProcess(server, () =>
				{
					int crystals = PlayerModel.Instance.Resources.Get(ResourceTypes.Gems);
					UICamera.Click(Scenes.Find("BuyCrystalsButtonController"));
					GemShopItemController[] packs = EngineHost.FindAll<GemShopItemController>().Where(i => i.gameObject.activeInHierarchy).ToArray();
					Assert.Equal(IAPManager.Instance.GetCrystalPackDescriptions().Select(p => p.Title), packs.Select(p => p.Title));
					bool? finished = null;
					Action<bool> onFinished = success => finished = success;
					IAPManager.Instance.PurchaseFinished += onFinished;

					UICamera.Click(packs[1].gameObject);
					Assert.True(RunUntil(() => finished.HasValue, 5));
					Assert.False(finished.Value);

					OnePF.Purchase bought = null;
					Action<OnePF.Purchase> onBought = p => bought = p;
					OpenIAB.purchaseSucceededEvent += onBought;
					OpenIAB.SetPaidForTests(true);
					try
					{
						finished = null;
						UICamera.Click(packs[1].gameObject);
						Assert.True(RunUntil(() => finished.HasValue, 10), server.Output);
						Assert.True(finished.Value, server.Output);
						Assert.Contains("bought " + bought.Sku + " (order " + bought.OrderId + "): 550 crystals", server.Output);

						// The same order again.
						bool? verified = null;
						var verificator = new ServerInAppPurchaseVerificator();
						verificator.VerificationSucceed += id => verified = true;
						verificator.VerificationFailed += id => verified = false;
						verificator.Verify(bought.Sku, bought.Token, bought.Signature, bought.OriginalJson);
						Assert.True(RunUntil(() => verified.HasValue, 10), server.Output);
						Assert.False(verified.Value);
					}
					finally
					{
						OpenIAB.SetPaidForTests(false);
						OpenIAB.purchaseSucceededEvent -= onBought;
					}

					// The next repository holds what the server credited.
					ApplicationController.Instance.Restart();
					Assert.True(RunUntil(() => !InCity(), 10));
					Assert.True(RunUntil(InCity, 20), server.Output);
					Assert.Equal(crystals + 550, PlayerModel.Instance.Resources.Get(ResourceTypes.Gems));
				});
			}
		}

		/// <summary>
		/// J25: the login event reaches the analytics stand-ins, with the player's id.
		/// </summary>
		[Fact]
		public void TheLoginEventReachesTheAnalytics()
		{
			using (Run server = Server())
			using (Run client = Host(deviceId, dataDir))
			{
				Assert.True(client.WaitFor("[Flurry stand-in] LogEvent Player_Logged_In", 20), client.Output);
				client.Send("quit");
				Match login = Regex.Match(server.Output, "device '" + deviceId + "' logged in as new player (\\d+)");
				Assert.True(login.Success, server.Output);
				Assert.Contains("[GameAnalytics stand-in] user " + login.Groups[1].Value, client.Output);
				Assert.Contains("[GameAnalytics stand-in] design Player_Logged_In", client.Output);
			}
		}

		/// <summary>
		/// J27: music saved off (GameSettingsManager's PlayerPrefs key) is off when the city's music
		/// starts; the sound, saved nowhere, stays on.
		/// </summary>
		[Fact]
		public void MusicSavedOffIsOffAtStart()
		{
			File.WriteAllText(Path.Combine(dataDir, "PlayerPrefs.json"), "{\"{8CBAF235-ECED-447A-844F-9CB9F2CA12E3}\":0}");
			using (Run server = Server())
			{
				InCityInProcess(server, () =>
				{
					GameObject music = EngineHost.AllGameObjects.Single(go => go.name == "Music" && go.transform.parent != null && go.transform.parent.name == "MusicManager");
					Assert.True(music.GetComponent<AudioSource>().mute);
					Assert.True(GameSettingsManager.Instance.GetSetting<bool>(GameSettingType.SoundEnabled).Value);
				});
			}
		}

		/// <summary>
		/// J28: an error the game logs reaches the support stand-in, which knows the player; the
		/// support button opens its conversation.
		/// </summary>
		[Fact]
		public void AnErrorLogReachesTheSupportStandIn()
		{
			TextWriter console = Console.Out;
			var output = new StringWriter();
			using (Run server = Server())
			{
				InCityInProcess(server, () =>
				{
					Console.SetOut(TextWriter.Synchronized(output));
					try
					{
						UnityEngine.Debug.LogError("J28 error " + deviceId);
						UICamera.Click(Scenes.Find("HelpShiftButton"));
					}
					finally
					{
						Console.SetOut(console);
					}
					Assert.Contains("[Helpshift stand-in] E/unty console: J28 error " + deviceId, output.ToString());
					Assert.Contains("[Helpshift stand-in] showConversation", output.ToString());
				});
			}
		}

		/// <summary>
		/// J30: with the server stopped, the reconnects run out and the lost-connection screen
		/// shows; with the server back, its retry button restarts the game, which logs in again.
		/// </summary>
		[Fact]
		public void TheLostConnectionScreensRetryLogsInAgain()
		{
			Run server = Server();
			using (Run client = Host(deviceId, dataDir))
			{
				try
				{
					Assert.True(client.WaitFor("to CityBuilderPlayerMap", 20), client.Output);
				}
				finally
				{
					server.Dispose();
				}
				Assert.True(client.WaitFor("[host] screen opened: UI Root (Loading)/_lostServerConnectionScreenPrefab(Clone)/_container", 90), client.Output);
				using (server = Server())
				{
					client.Send("click _retryButton");
					Assert.True(server.WaitFor("device '" + deviceId + "' logged in", 30), client.Output + server.Output);
					Assert.True(client.WaitFor("Changing context from CityBuilderPlayerMap to LoadingContext", 5), client.Output);
					client.Send("quit");
				}
			}
		}

		/// <summary>
		/// J30: the server's MaintenanceText shows on the maintenance panel; the reconnects that
		/// follow ask for the connection details again (no known host to connect to), then stop.
		/// Once the server runs without the text, the panel's restart button logs in.
		/// </summary>
		[Fact]
		public void TheMaintenancePanelShowsTheServersTextAndItsRestartLogsInOnceItIsOver()
		{
			Run server = Server("--maintenance-text", "Back at noon");
			using (Run client = Host(deviceId, dataDir))
			{
				try
				{
					int reconnects = SingletonResourcesAsset<GameConst>.Instance.MaxReconnectAttempts;
					Assert.True(client.WaitFor("Server is on Maintenance: Back at noon", 20), client.Output);
					for (int i = 0; i < 20 && Regex.Matches(server.Output, "GET /").Count <= reconnects; i++) Thread.Sleep(250);
					client.Send("show UI Root (Loading)");
					Assert.True(client.WaitFor("_uiLabel \"Back at noon\"", 5), client.Output);
					Assert.Equal(1 + reconnects, Regex.Matches(server.Output, "GET /").Count);
					Assert.DoesNotContain("ArgumentNullException", client.Output);
				}
				finally
				{
					server.Dispose();
				}
				using (server = Server())
				{
					client.Send("click _uiObject/RestartButton");
					Assert.True(server.WaitFor("device '" + deviceId + "' logged in", 30), client.Output + server.Output);
					Assert.True(client.WaitFor("Changing context from LoadingContext to InitialContext", 20), client.Output);
					client.Send("quit");
				}
			}
		}

		/// <summary>
		/// J30: back from a pause longer than GameConst's limit the game restarts; from a shorter
		/// one it goes on. The limit is shortened here (it is 600 s in the data).
		/// </summary>
		[Fact]
		public void APauseLongerThanTheLimitRestarts()
		{
			FieldInfo limit = typeof(GameConst).GetField("automaticRestartTimeInSeconds", BindingFlags.Instance | BindingFlags.NonPublic);
			using (Run server = Server())
			{
				InCityInProcess(server, () =>
				{
					object before = limit.GetValue(SingletonResourcesAsset<GameConst>.Instance);
					limit.SetValue(SingletonResourcesAsset<GameConst>.Instance, 1f);
					try
					{
						EngineHost.Pause(true);
						EngineHost.Pause(false);
						Assert.False(RunUntil(() => !InCity(), 2));

						EngineHost.Pause(true);
						Thread.Sleep(1500);
						EngineHost.Pause(false);
						Assert.True(RunUntil(() => !InCity(), 5));
						Assert.True(RunUntil(InCity, 20), server.Output);
					}
					finally
					{
						limit.SetValue(SingletonResourcesAsset<GameConst>.Instance, before);
					}
				});
			}
		}
	}
}
