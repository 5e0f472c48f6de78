// Stand-in for the game server (not the real server): the connection-details HTTP endpoint the client asks first.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace SollaRix.GameServer
{
	/// <summary>
	/// Any GET on http://127.0.0.1:HttpPort/ (the client adds ?platform=..&amp;version=..) answers
	/// the JSON ConnectionScenario reads: ServerStatus (1 open, 2 maintenance), MaintenanceText,
	/// GameHost and ChatHost as "host:port".
	/// </summary>
	public sealed class ConnectionDetailsEndpoint
	{
		private const int ServerStatusOpen = 1;
		private const int ServerStatusMaintenance = 2;

		private readonly ServerSettings _settings;
		private readonly HttpListener _listener = new HttpListener();

		public ConnectionDetailsEndpoint(ServerSettings settings)
		{
			_settings = settings;
			_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", settings.HttpPort));
		}

		public string Url
		{
			get { return string.Format("http://127.0.0.1:{0}/", _settings.HttpPort); }
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Serve) { IsBackground = true, Name = "Connection details" }.Start();
			Console.WriteLine("[http] connection details on {0}", Url);
		}

		public void Stop()
		{
			_listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;

				try
				{
					context = _listener.GetContext();
				}
				catch (Exception)
				{
					// Closed by Stop.
					return;
				}

				bool maintenance = !string.IsNullOrEmpty(_settings.MaintenanceText);

				var details = new Dictionary<string, object>
				{
					{ "ServerStatus", maintenance ? ServerStatusMaintenance : ServerStatusOpen },
					{ "MaintenanceText", _settings.MaintenanceText ?? string.Empty },
					{ "GameHost", "127.0.0.1:" + _settings.GamePort },
					{ "ChatHost", "127.0.0.1:" + _settings.ChatPort }
				};

				byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(details));

				Console.WriteLine("[http] {0} {1}", context.Request.HttpMethod, context.Request.RawUrl);

				try
				{
					context.Response.ContentType = "application/json";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception e)
				{
					Console.WriteLine("[http] answer failed: {0}", e.Message);
				}
			}
		}
	}
}
