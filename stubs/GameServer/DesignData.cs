// Stand-in for the game server (not the real server): the design data it serves, read from design.json.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Ultimates;

namespace SollaRix.GameServer
{
	/// <summary>
	/// design.json: "Design" is the design repository as the client gets it (member names as in the
	/// 002 containers, enums by name, times as "d.hh:mm:ss"; a trap's or an ultimate's data names its
	/// container class in "Kind"), "StartingPlayer" and "StartingCity" what a new player gets,
	/// "PveMaps" the campaign maps,
	/// "PveMapLayouts" their layouts.
	/// </summary>
	public sealed partial class DesignData
	{
		public DesignDataRepositoryContainer Design { get; set; }

		public StartingPlayer StartingPlayer { get; set; }

		/// <summary>
		/// The buildings of a new city: catalog id (TowerBuildingServerId), Position and Rotation.
		/// </summary>
		public TbBuiltContainer[] StartingCity { get; set; }

		public MapGeneralInfoContainer[] PveMaps { get; set; }

		public PveMapLayout[] PveMapLayouts { get; set; }

		public TbCatalogItemContainer GetCatalogItem(int towerBuildingId)
		{
			return Array.Find(Design.Buildings, b => b.TowerBuildingId == towerBuildingId);
		}

		public static DesignData Load(string file)
		{
			var options = new JsonSerializerOptions
			{
				IncludeFields = true,
				ReadCommentHandling = JsonCommentHandling.Skip,
				AllowTrailingCommas = true
			};
			options.Converters.Add(new JsonStringEnumConverter());
			options.Converters.Add(new KindConverter<ITrapDataContainer>());
			options.Converters.Add(new KindConverter<IUltimateDataContainer>());

			return JsonSerializer.Deserialize<DesignData>(File.ReadAllText(file), options);
		}

		/// <summary>
		/// Reads a member of interface type: "Kind" names the class beside the interface.
		/// </summary>
		private sealed class KindConverter<T> : JsonConverter<T>
		{
			public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				using (JsonDocument document = JsonDocument.ParseValue(ref reader))
				{
					string kind = document.RootElement.GetProperty("Kind").GetString();
					Type type = typeof(T).Assembly.GetType(typeof(T).Namespace + "." + kind, true);

					return (T) document.RootElement.Deserialize(type, options);
				}
			}

			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
			{
				JsonSerializer.Serialize(writer, value, value.GetType(), options);
			}
		}
	}

	public sealed class StartingPlayer
	{
		public int Gold { get; set; }

		public int Mana { get; set; }

		public int Crystals { get; set; }

		public int Rating { get; set; }
	}
}
