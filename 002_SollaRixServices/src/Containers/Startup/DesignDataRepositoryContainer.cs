/*
 * Gathers the reference tables into one protobuf message: building, trap, champion and ultimate
 * catalogs, tile sequences, champion-to-building links, gem price steps for time and resources,
 * robbery limits, shields, common properties, achievements and level experience. Most members are
 * arrays of entry containers; CommonProperties is a single nested container and the experience
 * table is a List. Serializing this object writes the whole graph at once, and each nested entry
 * keeps its own DebugMessage and OpResult apart from this container's.
 */
using System.Collections.Generic;
using ProtoBuf;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.CommonProperties;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.References.Gems;
using SollaRix.Services.Containers.References.LevelsExperience;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Ultimates;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Startup
{
	/// <summary>
	/// There is only the ProtoContract attribute here; tags again follow alphabetical member names,
	/// so renaming Buildings or adding a member changes the wire layout.
	/// </summary>
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class DesignDataRepositoryContainer : IContainer   
	{
		public TbCatalogItemContainer[] Buildings { get; set; }
        public TrapsDataCatalogEntryContainer[] TrapsData { get; set; }
		/// <summary>
		/// TilesSequenceItems reuses SequenceItemContainer, the same type SequenceItemListContainer
		/// holds.
		/// </summary>
		public SequenceItemContainer[] TilesSequenceItems { get; set; }
		public ChampionTypeContainer[] ChampionTypes { get; set; }
		public ChampionsCatalogEntryContainer[] Champions { get; set; }
		public TowerBuildingCharItemContainer[] ChampionToBuildingItems { get; set; } 
		public UltimatesDataCatalogEntryContainer[] UltimatesData { get; set; }
		public GemTimeSigmentItemContainer[] GemsToTimePriceLevels { get; set; }
		public GemResSigmentItemContainer[] GemsResourcesPriceLevels { get; set; }
		public StorageRobberyLimitEntryContainer[] StorageRobberyLimits { get; set; }
		public ShieldEntryContainer[] Shields { get; set; }
		/// <summary>
		/// CommonProperties is a single nested container rather than an array, so its own OpResult
		/// travels inside this message.
		/// </summary>
		public CommonPropertyListContainer CommonProperties { get; set; }
        public AchievementEntryContainer[] Achievements { get; set; }
		/// <summary>
		/// This member is a List while the others are arrays; both come back null when the sender
		/// wrote no entries.
		/// </summary>
		public List<LevelsExperienceEntryContainer> LevelsExperienceEntryContainers { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}
