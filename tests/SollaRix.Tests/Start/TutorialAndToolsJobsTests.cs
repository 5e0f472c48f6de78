using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using static SollaRix.Tests.Start.StartJobsTests;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Jobs J26 (the main tutorial), J2 (the nickname registration) and J31 (the debug
	/// and developer tools), through the host (start/) and the stand-in server as the README
	/// starts them, the client as a process reading commands on standard input. Each run has a
	/// device id and a data folder of its own.
	/// </summary>
	public class TutorialAndToolsJobsTests : IDisposable
	{
		private readonly string deviceId = "tutorial-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;

		public void Dispose()
		{
			Directory.Delete(dataDir, true);
		}

		private const string InTheCity = "Changing context from InitialContext to CityBuilderPlayerMap";

		[Fact]
		public void ANewPlayerRunsTheMainTutorialToItsSavedProgressOnce()
		{
			using (Run server = Server())
			{
				using (Run client = Host(deviceId, dataDir))
				{
					// Each stage shows the hero's text (a half-second slide) and waits for a tap on the
					// tutorial's blocking panel, then saves its progress.
					Assert.True(client.WaitFor("Tutorial: welcome", 30), client.Output);
					client.Send("wait 1");
					client.Send("click BlockInput");
					Assert.True(server.WaitFor("profile: login '" + deviceId + "', state 2", 10), server.Output);
					client.Send("quit");
				}

				// The next login goes on from the stage the saved progress hasn't passed.
				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(client.WaitFor("Tutorial: the battle map", 30), client.Output);
					client.Send("wait 1");
					client.Send("click BlockInput");
					Assert.True(server.WaitFor("profile: login '" + deviceId + "', state 3", 10), server.Output);
					client.Send("quit");
					Assert.DoesNotContain("Tutorial: welcome", client.Output);
				}

				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(client.WaitFor(InTheCity, 30), client.Output);
					Assert.True(client.WaitFor("Player successfully logged into chat", 10), client.Output);
					client.WaitFor("Tutorial:", 3);
					client.Send("quit");
					Assert.DoesNotContain("Tutorial:", client.Output);
					Assert.DoesNotContain("NullReferenceException", client.Output);
				}
			}
		}

		[Fact]
		public void ANicknameTypedAndConfirmedIsTheLoginOnTheServerAndInChat()
		{
			using (Run server = Server())
			{
				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(client.WaitFor("[host] screen opened: UI Root (Loading)/RegistrationScreen", 30), client.Output);
					// Two letters leave the done button disabled: its click reaches nothing.
					client.Send("submit NicknameInput ab");
					client.Send("wait 0.5");
					client.Send("click DoneButton");
					client.Send("submit NicknameInput Galahad");
					client.Send("wait 0.5");
					client.Send("click DoneButton");
					Assert.True(server.WaitFor("profile: login 'Galahad', state 1", 10), server.Output);
					int player = int.Parse(Regex.Match(server.Output, "device '" + deviceId + "' logged in as new player (\\d+)").Groups[1].Value);
					Assert.True(server.WaitFor("[chat] player " + player + " is now called 'Galahad'", 10), server.Output);
					client.Send("quit");
				}
				Assert.DoesNotContain("login 'ab'", server.Output);
			}
		}

		[Fact]
		public void TheEditorPlacesAPieceAndTheDebugToolsAct()
		{
			// The editor plays the main level without the loading scene and the server.
			using (Run editor = Host(deviceId, dataDir, "--editor"))
			{
				editor.Send("wait 1");
				editor.Send("show CityEditor");
				Assert.True(editor.WaitFor("UI Root/CityEditor/Panel/DisplayShopButton", 30), editor.Output);
				// A road, then a building from the shop, each on the cell under the camera; the building
				// conflicts with the road, so it follows the next drag, which drops it on a free cell.
				editor.Send("click ShowTilesListButton");
				editor.Send("click GridElement(Clone)#1");
				editor.Send("click DisplayShopButton");
				editor.Send("click GridElement(Clone)#2");
				editor.Send("show TileComponent#2");
				Assert.True(editor.WaitFor("Building cell 9,9 ", 10), editor.Output);
				editor.Send("swipe 640 406 1460 406");
				editor.Send("wait 1");
				editor.Send("show TileComponent#2");
				Assert.True(editor.WaitFor("Building cell 11,7 ", 10), editor.Output);
				// The valid drop closed the edit, so the raid button takes the click and closes the screen.
				editor.Send("click RunCastleButton");
				editor.Send("show UI Root/CityEditor/Panel");
				Assert.True(editor.WaitFor("UI Root/CityEditor/Panel (inactive)", 10), editor.Output);
				Assert.DoesNotContain("DefenceRatingManager", editor.Output);
				editor.Send("quit");
			}

			using (Run server = Server())
			{
				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(client.WaitFor(InTheCity, 30), client.Output);
					int player = int.Parse(Regex.Match(server.Output, "device '" + deviceId + "' logged in as new player (\\d+)").Groups[1].Value);
					// The log viewer's info page: server, player, device and commit.
					Assert.True(client.WaitFor("Server: 127.0.0.1:14242, PlayerId: " + player + ", DeviceId: " + deviceId, 10), client.Output);
					Assert.Contains("CommitId: 7864561c", client.Output);

					client.Send("click KillemAllButton");
					Assert.True(client.WaitFor("Destroy GameLogic", 10), client.Output);
					Assert.Matches("Found \\d+ objects", client.Output);
					client.Send("quit");
				}
			}
		}
	}
}
