// Stand-in for the game server (not the real server): starts the connection-details endpoint, the game and the chat server.
using System;
using System.Threading;

namespace SollaRix.GameServer
{
	/// <summary>
	/// Runs until Ctrl+C or until standard input closes. Every request is handled on this one thread.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			ServerSettings settings = ServerSettings.Load(args);
			DesignData design = DesignData.Load(settings.DesignFile);

			Console.WriteLine("[server] design data from {0}: {1} catalog entries; accepted client versions: {2}",
				settings.DesignFile, design.Design.Buildings.Length, string.Join(", ", settings.AcceptedClientVersions));

			var players = new Players(design);
			var endpoint = new ConnectionDetailsEndpoint(settings);
			var game = new GamePeer(settings, design, players);
			var chat = new ChatPeer(settings, players);

			try
			{
				endpoint.Start();
				game.Start();
				chat.Start();
			}
			catch (Exception e) when (e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException)
			{
				// Mostly a port that another program (or another copy of this one) holds.
				Console.WriteLine("[server] cannot listen: {0}", e.Message);
				return 1;
			}

			var stop = new ManualResetEventSlim();

			Console.CancelKeyPress += (sender, e) =>
			{
				e.Cancel = true;
				stop.Set();
			};

			new Thread(() =>
			{
				while (Console.In.ReadLine() != null)
				{
				}

				stop.Set();
			}) { IsBackground = true, Name = "Stdin" }.Start();

			Console.WriteLine("[server] running; Ctrl+C or closing standard input stops it");

			while (!stop.IsSet)
			{
				bool busy = game.Poll() | chat.Poll();

				if (!busy)
					stop.Wait(5);
			}

			Console.WriteLine("[server] stopping");
			chat.Stop();
			game.Stop();
			endpoint.Stop();
			return 0;
		}
	}
}
