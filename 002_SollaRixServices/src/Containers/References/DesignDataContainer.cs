/*
 * Bundles the game's design reference tables into one message. The tables are gem segments by
 * resources and by time, tower building characteristics, shields, common properties, level
 * experience, the tower building catalog, traps, champion types and the champion catalog,
 * ultimates, and storage robbery limits. Each table is an array, and all but the storage robbery
 * limits sit behind property wrappers over private fields. protobuf-net serializes the public
 * properties and the one public field, with tags taken from member names in alphabetical order, so
 * adding or renaming a member shifts the tags of the members after it.
 */
using System;
using ProtoBuf;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Enums.Network;
using SollaRix.Services.Interfaces;
using SollaRix.Services.Containers.References.Gems;
using SollaRix.Services.Containers.References.Chars;
using SollaRix.Services.Containers.References.CommonProperties;

using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Containers.References.LevelsExperience;
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.References.Raid;
using SollaRix.Services.Containers.Ultimates;

namespace SollaRix.Services.Containers.References
{
    [Serializable]
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class DesignDataContainer :IContainer
    {
		/// <summary>
		/// Gem segments keyed by resource amount. The same item type appears as a List in
		/// GemResSigmentsInfoContainer, so converting between the two needs an explicit array and
		/// list copy.
		/// </summary>
		GemResSigmentItemContainer[] _gemResSigmentItemContainers;
		public GemResSigmentItemContainer[] GemResSigmentItemContainers {
			get { return _gemResSigmentItemContainers; }
			set { _gemResSigmentItemContainers = value; }
		}
		GemTimeSigmentItemContainer[] _gemTimeSigmentItemContainers;
		public GemTimeSigmentItemContainer[] GemTimeSigmentItemContainers {
			get { return _gemTimeSigmentItemContainers; }
			set { _gemTimeSigmentItemContainers = value; }
		}
		/// <summary>
		/// Uses the same element type as TowerBuildingCharInfoContainer, so both hold entries with
		/// a char id, building id, level and TbType.
		/// </summary>
		TowerBuildingCharItemContainer[] _towerBuildingCharItemContainers;
		public TowerBuildingCharItemContainer[] TowerBuildingCharItemContainers {
			get { return _towerBuildingCharItemContainers; }
			set { _towerBuildingCharItemContainers = value; }
		}

		ShieldEntryContainer[] _shieldEntryContainers;
		public ShieldEntryContainer[] ShieldEntryContainers {
			get { return _shieldEntryContainers; }
			set { _shieldEntryContainers = value; }
		}

		/// <summary>
		/// An array here, although CommonPropertyListContainer holds the same entries as a List
		/// under the same property name.
		/// </summary>
		CommonPropertEntryContainer[] _commonPropertEntryContainers;
		public CommonPropertEntryContainer[] CommonPropertEntryContainersList {
			get { return _commonPropertEntryContainers; }
			set { _commonPropertEntryContainers = value; }
		}

		LevelsExperienceEntryContainer[] _levelsExperienceEntryContainers;
		public LevelsExperienceEntryContainer[] LevelsExperienceEntryContainers {
			get { return _levelsExperienceEntryContainers; }
			set { _levelsExperienceEntryContainers = value; }
		}

		TbCatalogItemContainer[] _tbCatalogItemContainers;
		public TbCatalogItemContainer[] TbCatalogItemContainers {
			get { return _tbCatalogItemContainers; }
			set { _tbCatalogItemContainers = value; }
		}

		TrapsDataCatalogEntryContainer[] _trapsDataCatalogEntryContainers;
		public TrapsDataCatalogEntryContainer[] TrapsDataCatalogEntryContainers {
			get { return _trapsDataCatalogEntryContainers; }
			set { _trapsDataCatalogEntryContainers = value; }
		}

		ChampionTypeContainer[] _championTypeContainers;
		public ChampionTypeContainer[] ChampionTypeContainers {
			get { return _championTypeContainers; }
			set { _championTypeContainers = value; }
		}
		ChampionsCatalogEntryContainer[] _championsCatalogEntryContainers;
		public ChampionsCatalogEntryContainer[] ChampionsCatalogEntryContainers {
			get { return _championsCatalogEntryContainers; }
			set { _championsCatalogEntryContainers = value; }
		}

		UltimatesDataCatalogEntryContainer[] _ultimateDataCatalogEntryContainers;
		public UltimatesDataCatalogEntryContainer[] UltimatesDataCatalogEntryContainers {
			get { return _ultimateDataCatalogEntryContainers; }
			set { _ultimateDataCatalogEntryContainers = value; }
		}

		/// <summary>
		/// A public field rather than a wrapped property. It is serialized all the same and, like
		/// every table here, starts null until it is assigned.
		/// </summary>
		public StorageRobberyLimitEntryContainer[] StorageRobberyLimitEntryContainers;
		
        #region IContainer implementation
        /// <summary>
        /// The status pair is serialized through its public properties; the private backing fields
        /// are read only by [Serializable] formatters.
        /// </summary>
        string _debugMessage;
        public string DebugMessage
        {
            get { return _debugMessage; }
            set { _debugMessage = value; }
        }

        OperationResult _opResult;
        public OperationResult OpResult
        {
            get { return _opResult; }
            set { _opResult = value; }
        }
        #endregion
    }
}
