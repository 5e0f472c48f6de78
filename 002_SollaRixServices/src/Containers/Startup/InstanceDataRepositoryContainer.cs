/*
 * Gathers one player's stored state into one protobuf message: the PlayerContainer, plus arrays of
 * champions, champion placements, graves, buildings in progress and finished, boosts, events, PvE
 * maps, social network links and achievement progress and rewards. Damaged structures come as one
 * nested list container instead of an array. Serializing it writes all of these at once, and each
 * nested entry keeps its own result fields.
 */
using ProtoBuf;
using SollaRix.Services.Containers.Achievement;
using SollaRix.Services.Containers.Boost;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Events;
using SollaRix.Services.Containers.Maps;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Damage;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;

namespace SollaRix.Services.Containers.Startup
{
	[ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
	public sealed class InstanceDataRepositoryContainer : IContainer
	{
		public PlayerContainer Player { get; set; }
		public PlayerChampionContainer[] Champions { get; set; }
		public PlayerChampionBuildingContainer[] ChampionsForBuildings { get; set; } 
		public ChampionGraveLocationContainer[] ChampionGraves { get; set;}
		/// <summary>
		/// Buildings in progress and finished buildings use two different container types,
		/// TBDevContainer and TbBuiltContainer.
		/// </summary>
		public TBDevContainer[] ProgressBuildings { get; set; } 
		public TbBuiltContainer[] FinishedBuildings { get; set; }
		public TbBoostInfoItemContainer[] BuildingBoosts { get; set; }
		/// <summary>
		/// DamagedStructuresListContainer is one nested container, not an array, so it carries its
		/// own OpResult separate from this one's.
		/// </summary>
		public StructuresDamageListContainer DamagedStructuresListContainer { get; set; }
		public EventItemContainer[] Events { get; set; }
		public MapGeneralInfoContainer[] PveMaps { get; set; }
		public PlayerSocialNetworkContainer[] PlayerSocialNetworks{ get; set; }
        public PlayerAchievementEntryContainer[] PlayerAchievements { get; set; }
        /// <summary>
        /// Any array the sender leaves empty or null arrives as null, so readers must handle null
        /// for every collection here.
        /// </summary>
        public PlayerAchievementRewardEntryContainer[] PlayerAchievementRewards { get; set; }

		#region IContainer members
		public string DebugMessage { get; set; }
		public OperationResult OpResult { get; set; }
		#endregion
	}
}
