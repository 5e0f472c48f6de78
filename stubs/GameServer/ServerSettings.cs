// Stand-in for the game server (not the real server): its settings, from settings.json beside it and the command line.
using System;
using System.IO;
using System.Text.Json;

namespace SollaRix.GameServer
{
	/// <summary>
	/// Ports, the client versions let in and the rest. settings.json beside the program fills them;
	/// the command line overrides single values: --http-port N, --game-port N, --chat-port N,
	/// --accept-version V (repeat for more), --maintenance-text TEXT.
	/// </summary>
	public sealed class ServerSettings
	{
		public int HttpPort { get; set; } = 14240;

		public int GamePort { get; set; } = 14242;

		public int ChatPort { get; set; } = 14243;

		public string[] AcceptedClientVersions { get; set; } = { "0.50" };

		/// <summary>
		/// Sent to a client whose version is not accepted.
		/// </summary>
		public string ClientUrl { get; set; } = string.Empty;

		public bool UseEncryption { get; set; } = true;

		/// <summary>
		/// Not empty: the connection details say Maintenance with this text and logins are answered
		/// ServerMaintenance.
		/// </summary>
		public string MaintenanceText { get; set; } = string.Empty;

		public string DesignFile { get; set; } = "design.json";

		public bool IsAccepted(string clientVersion)
		{
			return Array.IndexOf(AcceptedClientVersions, clientVersion) >= 0;
		}

		public static ServerSettings Load(string[] args)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "settings.json");
			var settings = File.Exists(file)
				? JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(file), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip })
				: new ServerSettings();

			bool versionsGiven = false;

			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;

				switch (args[i])
				{
					case "--http-port":
						settings.HttpPort = int.Parse(value);
						i++;
						break;
					case "--game-port":
						settings.GamePort = int.Parse(value);
						i++;
						break;
					case "--chat-port":
						settings.ChatPort = int.Parse(value);
						i++;
						break;
					case "--maintenance-text":
						settings.MaintenanceText = value;
						i++;
						break;
					case "--accept-version":
						// The first one given replaces the file's list, the next ones add to it.
						settings.AcceptedClientVersions = versionsGiven ? Append(settings.AcceptedClientVersions, value) : new[] { value };
						versionsGiven = true;
						i++;
						break;
					default:
						throw new ArgumentException("Unknown argument: " + args[i]);
				}
			}

			// Beside the program unless the settings give a full path.
			settings.DesignFile = Path.Combine(AppContext.BaseDirectory, settings.DesignFile);

			return settings;
		}

		private static string[] Append(string[] values, string value)
		{
			var result = new string[values.Length + 1];
			values.CopyTo(result, 0);
			result[values.Length] = value;
			return result;
		}
	}
}
