using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Issue 21: jobs J26 (the main tutorial), J2 (the nickname registration) and J31 (the debug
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

		/// <summary>
		/// A file of a project's built output (this assembly's is
		/// root/tests/SollaRix.Tests/bin/configuration/framework).
		/// </summary>
		private static string Built(string project, string file)
		{
			var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			return Path.Combine(output.Parent.Parent.Parent.Parent.Parent.FullName, project, "bin", output.Parent.Name, output.Name, file);
		}

		/// <summary>
		/// A program run with dotnet, both its streams gathered. Disposing closes its standard
		/// input (the server stops on that) and kills what is left.
		/// </summary>
		private sealed class Run : IDisposable
		{
			private readonly Process process = new Process();
			private readonly List<string> lines = new List<string>();

			public Run(string file, IDictionary<string, string> environment, params string[] arguments)
			{
				process.StartInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", new[] { file }.Concat(arguments))
				{
					RedirectStandardInput = true,
					RedirectStandardOutput = true,
					RedirectStandardError = true
				};
				foreach (var variable in environment)
				{
					process.StartInfo.Environment[variable.Key] = variable.Value;
				}
				DataReceivedEventHandler gather = (sender, e) =>
				{
					lock (lines) if (e.Data != null) lines.Add(e.Data);
				};
				process.OutputDataReceived += gather;
				process.ErrorDataReceived += gather;
				process.Start();
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
			}

			public string Output
			{
				get { lock (lines) return string.Join("\n", lines); }
			}

			/// <summary>
			/// False when the seconds pass or the program ends first.
			/// </summary>
			public bool WaitFor(string text, double seconds)
			{
				var clock = Stopwatch.StartNew();
				while (!Output.Contains(text))
				{
					if (process.HasExited)
					{
						process.WaitForExit();
						return Output.Contains(text);
					}
					if (clock.Elapsed.TotalSeconds > seconds) return false;
					Thread.Sleep(50);
				}
				return true;
			}

			public void Send(string command)
			{
				process.StandardInput.WriteLine(command);
				process.StandardInput.Flush();
			}

			public void Dispose()
			{
				process.StandardInput.Close();
				if (!process.WaitForExit(5000)) process.Kill(true);
				process.WaitForExit();
				process.Dispose();
			}
		}

		/// <summary>
		/// On the ports the client's data names; a port still held (another run's server going
		/// away) is tried again for a few seconds.
		/// </summary>
		private static Run Server()
		{
			var clock = Stopwatch.StartNew();
			while (true)
			{
				var server = new Run(Built("stubs/GameServer", "GameServer.dll"), new Dictionary<string, string>());
				if (server.WaitFor("[server] running", 15)) return server;
				server.Dispose();
				Assert.True(clock.Elapsed.TotalSeconds < 8 && server.Output.Contains("cannot listen"), "server did not start:\n" + server.Output);
				Thread.Sleep(500);
			}
		}

		private Run Host(params string[] arguments)
		{
			var environment = new Dictionary<string, string> { { "SOLLARIX_DEVICE_ID", deviceId }, { "SOLLARIX_DATA_DIR", dataDir } };
			return new Run(Built("start", "SollaRix.Start.dll"), environment, arguments);
		}

		private const string InTheCity = "Changing context from InitialContext to CityBuilderPlayerMap";

		[Fact]
		public void ANewPlayerRunsTheMainTutorialToItsSavedProgressOnce()
		{
			using (Run server = Server())
			{
				using (Run client = Host())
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
				using (Run client = Host())
				{
					Assert.True(client.WaitFor("Tutorial: the battle map", 30), client.Output);
					client.Send("wait 1");
					client.Send("click BlockInput");
					Assert.True(server.WaitFor("profile: login '" + deviceId + "', state 3", 10), server.Output);
					client.Send("quit");
					Assert.DoesNotContain("Tutorial: welcome", client.Output);
				}

				using (Run client = Host())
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
				using (Run client = Host())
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
			using (Run editor = Host("--editor"))
			{
				editor.Send("wait 1");
				editor.Send("show CityEditor");
				Assert.True(editor.WaitFor("UI Root/CityEditor/Panel/DisplayShopButton", 30), editor.Output);
				// The shop lists the buildings; a click on one places it on the cell under the camera.
				editor.Send("click DisplayShopButton");
				editor.Send("click GridElement(Clone)#2");
				editor.Send("show TileComponent");
				Assert.True(editor.WaitFor(" cell ", 10), editor.Output);
				editor.Send("quit");
			}

			using (Run server = Server())
			{
				using (Run client = Host())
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
