using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Assets.Scripts.Contexts;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.UI;
using SollaRix.Start;
using UnityEngine;
using Xunit;

namespace SollaRix.Tests.Start
{
	/// <summary>
	/// Jobs J1 (from scene 0 to logged in with both repositories), J3 (the own city
	/// shown) and a login the server refuses, through the host (start/) and the stand-in server
	/// as the README starts them: the server from its built output, the client as a process
	/// reading commands on standard input or, for J3, in this process through the host's scenes.
	/// Each run has a device id and a data folder of its own.
	/// </summary>
	public class StartJobsTests : IDisposable
	{
		private const float FrameTime = 1f / 30f;

		private readonly string deviceId = "start-jobs-" + Guid.NewGuid().ToString("N");
		private readonly string dataDir = Directory.CreateTempSubdirectory("sollarix-").FullName;

		public void Dispose()
		{
			Directory.Delete(dataDir, true);
		}

		/// <summary>
		/// A file of a project's built output (this assembly's is
		/// root/tests/SollaRix.Tests/bin/configuration/framework).
		/// </summary>
		internal static string Built(string project, string file)
		{
			var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			return Path.Combine(output.Parent.Parent.Parent.Parent.Parent.FullName, project, "bin", output.Parent.Name, output.Name, file);
		}

		private static JsonElement ServerData(string file)
		{
			return JsonDocument.Parse(File.ReadAllText(Built("stubs/GameServer", file)), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement;
		}

		/// <summary>
		/// A program run with dotnet, both its streams gathered. Disposing closes its standard
		/// input (the server stops on that) and kills what is left.
		/// </summary>
		internal sealed class Run : IDisposable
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
						// Until the streams are read to their end.
						process.WaitForExit();
						return Output.Contains(text);
					}
					if (clock.Elapsed.TotalSeconds > seconds) return false;
					Thread.Sleep(50);
				}
				return true;
			}

			/// <summary>
			/// The pattern's first match, once it shows (or when the seconds pass or the program ends first).
			/// </summary>
			public Match Find(string pattern, double seconds)
			{
				var clock = Stopwatch.StartNew();
				Match match;
				while (!(match = Regex.Match(Output, pattern)).Success && clock.Elapsed.TotalSeconds < seconds && !process.HasExited) Thread.Sleep(50);
				return match.Success ? match : Regex.Match(Output, pattern);
			}

			public void Send(string command)
			{
				process.StandardInput.WriteLine(command);
				process.StandardInput.Flush();
			}

			/// <summary>
			/// Sends the command again until the pattern shows (a click on what is not there yet does nothing).
			/// </summary>
			public Match SendUntil(string command, string pattern, int tries)
			{
				Match match = Regex.Match(Output, pattern);
				for (int i = 0; i < tries && !match.Success; i++)
				{
					Send(command);
					match = Find(pattern, 1);
				}
				return match;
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
		internal static Run Server(params string[] arguments)
		{
			var clock = Stopwatch.StartNew();
			while (true)
			{
				var server = new Run(Built("stubs/GameServer", "GameServer.dll"), new Dictionary<string, string>(), arguments);
				if (server.WaitFor("[server] running", 15)) return server;
				server.Dispose();
				Assert.True(clock.Elapsed.TotalSeconds < 8 && server.Output.Contains("cannot listen"), "server did not start:\n" + server.Output);
				Thread.Sleep(500);
			}
		}

		/// <summary>
		/// The client as the README starts it, on that device with that data folder.
		/// </summary>
		internal static Run Host(string deviceId, string dataDir, params string[] arguments)
		{
			var environment = new Dictionary<string, string> { { "SOLLARIX_DEVICE_ID", deviceId }, { "SOLLARIX_DATA_DIR", dataDir } };
			return new Run(Built("start", "SollaRix.Start.dll"), environment, arguments);
		}

		/// <summary>
		/// The player the server made for this run's device, from its log (its line may come a little after the client's).
		/// </summary>
		private int NewPlayerId(Run server)
		{
			Match login = server.Find("device '" + deviceId + "' logged in as new player (\\d+)", 10);
			Assert.True(login.Success, server.Output);
			return int.Parse(login.Groups[1].Value);
		}

		[Fact]
		public void FromSceneZeroToLoggedInWithBothRepositories()
		{
			using (Run server = Server())
			{
				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(client.WaitFor("Changing context from LoadingContext to InitialContext", 20), client.Output);
					Assert.True(client.WaitFor("Player successfully logged into chat", 5), client.Output);
					client.Send("quit");
					Assert.Contains("Connecting to 127.0.0.1:14242", client.Output);
				}
				int player = NewPlayerId(server);
				Assert.Contains("design repository sent", server.Output);
				Assert.Contains("instance repository of player " + player + " sent", server.Output);
				Assert.Contains("device '" + deviceId + "' login: Success", server.Output);
			}
		}

		/// <summary>
		/// The host's frames at the clock's pace (the client's timeouts run on game time).
		/// </summary>
		internal static bool RunUntil(Func<bool> condition, double seconds)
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

		/// <summary>
		/// The host's frames for that long.
		/// </summary>
		internal static void Wait(double seconds)
		{
			var clock = Stopwatch.StartNew();
			RunUntil(() => clock.Elapsed.TotalSeconds >= seconds, seconds + 5);
		}

		internal static bool InContext(LocalContextType type)
		{
			return ContextManager.Instance != null && ContextManager.Instance.ActiveContextType == type;
		}

		internal static void Click(string nameOrPath)
		{
			UICamera.Click(Scenes.Find(nameOrPath));
		}

		/// <summary>
		/// The client in this process from scene 0, as the host starts it, on that device with that data folder.
		/// </summary>
		internal static void StartInProcess(string deviceId, string dataDir)
		{
			EngineHost.Reset();
			EngineHost.DataPath = dataDir;
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", deviceId);
			Scenes.Register();
			EngineHost.LoadScene(0);
		}

		/// <summary>
		/// The engine gone and the device id as it was. The city's buildings and the contexts stay in the client's
		/// singletons once the engine is gone; they are forgotten, as in a new process, so the next test starts without.
		/// </summary>
		internal static void QuitInProcess(string deviceBefore)
		{
			EngineHost.Quit();
			EngineHost.Reset();
			BuildingsManager.Instance.Finished.Clear();
			BuildingsManager.Instance.Progress.Clear();
			typeof(ContextManager).GetProperty("Instance").SetValue(null, null);
			Environment.SetEnvironmentVariable("SOLLARIX_DEVICE_ID", deviceBefore);
			EngineHost.DataPath = null;
		}

		[Fact]
		public void TheOwnCityIsBuiltFromTheServersData()
		{
			string[] startingCity = ServerData("design.json").GetProperty("StartingCity").EnumerateArray()
				.Select(b => b.GetProperty("TowerBuildingServerId").GetInt32() + " at " + b.GetProperty("Position").GetProperty("X").GetInt32() + "," + b.GetProperty("Position").GetProperty("Z").GetInt32())
				.OrderBy(p => p).ToArray();
			string deviceBefore = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
			using (Run server = Server())
			{
				try
				{
					StartInProcess(deviceId, dataDir);
					Assert.True(RunUntil(() => InContext(LocalContextType.CityBuilderPlayerMap), 20), server.Output);

					// Opening the castle screen shows the player's data.
					NewPlayerId(server);
					Assert.Equal(deviceId, GameUI.PlayerCastle.Controls.NicknameLabel.Text);
					string[] placed = PlayerMapLoader.Instance.MapContainer.TileComponents
						.Select(t => t.CatalogId + " at " + t.Position.X + "," + t.Position.Z).OrderBy(p => p).ToArray();
					Assert.Equal(startingCity, placed);
				}
				finally
				{
					QuitInProcess(deviceBefore);
				}
			}
		}

		[Fact]
		public void AClientVersionTheServerRefusesShowsTheUpdatePanel()
		{
			string openUrl = "OpenURL: " + ServerData("settings.json").GetProperty("ClientUrl").GetString();
			using (Run server = Server("--accept-version", "9.99"))
			{
				using (Run client = Host(deviceId, dataDir))
				{
					Assert.True(server.WaitFor("device '" + deviceId + "' version '0.50' refused: IncorrectClientVersion", 20), server.Output);
					// The panel shows its update button with the refusal and keeps the address the refusal carried for it.
					client.SendUntil("click _incorrectClientVersionScreen/uiObject/updateButton", Regex.Escape(openUrl), 10);
					Assert.Contains(openUrl, client.Output);
					client.Send("quit");
					Assert.DoesNotContain("to InitialContext", client.Output);
				}
				Assert.DoesNotContain("repository sent", server.Output);
			}
		}
	}
}
