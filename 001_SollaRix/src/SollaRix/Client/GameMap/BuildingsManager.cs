/*
 * Holds the current player's building state in one shared instance: finished entries, entries
 * still in progress, damage states and champion grave locations. UpdatePlayerData and UpdateData
 * replace all four lists together and then raise DataUpdated, so subscribers re-read the lists
 * only after a full refresh. Lookups by client id check Progress before Finished, so an
 * in-progress entry shadows a finished one with the same id. OnHarvestMine edits the Amount of
 * stored entries in place, and TownHallLevel resolves levels through the catalog held by
 * ReferenceDataScenario.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Contexts;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Mechanics.Buildings.RuinedStructures;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Champions;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.GameMap
{
    [Obsolete]
    public sealed class BuildingsManager
    {
        /// <summary>
        /// Starts with an empty delegate, so DataUpdated can be raised with no subscribers and
        /// needs no null check.
        /// </summary>
        public event Action DataUpdated = delegate { };

        /// <summary>
        /// Private, so Instance is the only object; the four lists are created here and, with
        /// private setters, are only cleared and refilled by the shown code, never reassigned.
        /// </summary>
        private BuildingsManager()
        {
            this.Finished = new List<TbBuiltContainer>();
            this.Progress = new List<TBDevContainer>();
            this.Damaged = new List<StructureDamageState>();
            this.ChampionGraves = new List<ChampionGraveLocationContainer>();
        }
        
        public static readonly BuildingsManager Instance = new BuildingsManager();
        
        public List<TbBuiltContainer> Finished { get; private set; }
        public List<TBDevContainer> Progress { get; private set; }
        public List<StructureDamageState> Damaged { get; private set; }
        public List<ChampionGraveLocationContainer> ChampionGraves { get; private set; }

        /// <summary>
        /// Scans Progress first, then Finished, and returns the catalog Level of the first entry
        /// whose catalog item is a TownHall; entries with no catalog item are skipped. Example: a
        /// TownHall at catalog level 3 in Progress and one at level 2 in Finished gives 3.
        /// </summary>
        public int TownHallLevel
        {
            get
            {
                for (int i = 0, count = Progress.Count;i< count;i++)
                {
                    var process = Progress[i];
                    var catalog = ReferenceDataScenario.Instance.GetCatalogItem(process.TowerBuildingId);
                    if (catalog != null && catalog.TowerBuildingType == TbTypes.TownHall)
                    {
                        return catalog.Level;
                    }
                }
                
                for (int i = 0, count = Finished.Count; i< count;i++)
                {
                    var finished = Finished[i];
                    var catalog = ReferenceDataScenario.Instance.GetCatalogItem(finished.TowerBuildingServerId);
                    if (catalog != null && catalog.TowerBuildingType == TbTypes.TownHall)
                    {
                        return catalog.Level;
                    }
                }

                // -1 means no TownHall was found in either list, which includes the case where
                // both lists are empty.
                return -1;
            }
        }

        [Obsolete]
        public int TownHallMana { get; set; }

        [Obsolete]
        public int TownHallGold { get; set; }

        [Obsolete]
        public void UpdatePlayerData(
            IEnumerable<TbBuiltContainer> finished,
            IEnumerable<TBDevContainer> progress,
            IEnumerable<StructureDamageState> damaged = null,
            IEnumerable<ChampionGraveLocationContainer> championGraves = null
            )
        {
            // When the player map context is not active the call is ignored: the lists keep their
            // old contents and DataUpdated is not raised.
            if (!ContextManager.Instance.IsCityBuilderPlayerMapContextActive())
            {
                return;
            }

            UpdateData(finished, progress, damaged, championGraves);
        }

        [Obsolete]
        public void UpdateData(
            IEnumerable<TbBuiltContainer> finished, 
            IEnumerable<TBDevContainer> progress,
            IEnumerable<StructureDamageState> damaged = null,
            IEnumerable<ChampionGraveLocationContainer> championGraves = null
            )
        {
            // Each list is cleared in place rather than reassigned, so callers holding a list
            // reference see the new contents; a null argument leaves that list empty, not
            // unchanged.
            this.Finished.Clear();
            if (finished != null)
            {
                this.Finished.AddRange(finished);
            }

            this.Progress.Clear();
            if (progress != null)
            {
                this.Progress.AddRange(progress);
            }

            this.Damaged.Clear();
            if (damaged != null)
            {
                this.Damaged.AddRange(damaged);
            }

            this.ChampionGraves.Clear();
            if (championGraves != null)
            {
                this.ChampionGraves.AddRange(championGraves);
            }

            // Raised once, after all four lists are refilled, so handlers never see some lists new
            // and others old.
            this.DataUpdated();
        }

        /// <summary>
        /// An in-progress entry wins and is turned into a new TbBuiltContainer; otherwise the
        /// matching Finished entry is returned; null if the id is in neither list.
        /// </summary>
        public TbBuiltContainer GetState(int clientId)
        {
            for (int i = 0, count = Progress.Count; i < count; i++)
            {
                var build = Progress[i];
                if (build.ClientId != clientId)
                {
                    continue;
                }

                var def = ReferenceDataScenario.Instance.GetCatalogItem(build.TowerBuildingId);
                // The catalog item supplies ResourceType, which the progress entry does not carry;
                // every other field is copied from the TBDevContainer.
                return new TbBuiltContainer
                {
                    TowerBuildingClientId = build.ClientId,
                    TowerBuildingServerId = build.TowerBuildingId,
                    Amount = build.Amount,
                    ResourceType = def.ResourceType,

                    DebugMessage = build.DebugMessage,
                    OpResult = build.OpResult,
                };
            }

            for (int i = 0, count = Finished.Count; i < count; i++)
            {
                var finished = Finished[i];
                if (finished.TowerBuildingClientId == clientId)
                {
                    // Returns the stored object itself, so changes the caller makes to it show up
                    // in Finished.
                    return finished;
                }
            }

            return null;
        }
        
        public TBDevContainer GetProcess(int clientId)
        {
            var process = this.Progress;
            if (process == null)
            {
                return null;
            }

            TBDevContainer item = null;
            for (int i = 0, count = process.Count; i < count; i++)
            {
                var proc = process[i];
                if (proc.ClientId == clientId)
                {
                    item = proc;
                    break;
                }
            }

            return item;
        }

        public TbBuiltContainer GetFinished(int clientId)
        {
            var finished = this.Finished;
            if (finished == null)
            {
                return null;
            }

            TbBuiltContainer item = null;
            for (int i = 0, count = finished.Count; i < count; i++)
            {
                var fin = finished[i];
                if (fin.TowerBuildingClientId == clientId)
                {
                    item = fin;
                    break;
                }
            }

            return item;
        }

        /// <summary>
        /// True whenever no Progress entry has this id, including ids absent from both lists.
        /// Example: client id 7 found in neither list gives true.
        /// </summary>
        public bool IsBuildFinished(int clientId)
        {
            var process = GetProcess(clientId);
            return process == null;
        }
        
        public bool IsBuildFinished(TileComponent component)
        {
            // A null component counts as not finished; otherwise its Id is cast to int and checked
            // the same way.
            return component != null && this.IsBuildFinished((int)component.Id);
        }

        /// <summary>
        /// Requires both the client id and the server id to match, and updates every matching entry
        /// in both lists rather than stopping at the first.
        /// </summary>
        public void OnHarvestMine(int serverId, int clientId, int amount)
        {
            for (int i = 0, count = Progress.Count; i < count; i++)
            {
                var process = Progress[i];

                if (process.ClientId == clientId && process.TowerBuildingId == serverId)
                {
                    process.Amount = amount;
                }
            }

            for (int i = 0, count = Finished.Count; i < count; i++)
            {
                var finished = Finished[i];
                if (finished.TowerBuildingServerId == serverId && finished.TowerBuildingClientId == clientId)
                {
                    finished.Amount = amount;
                }
            }
        }
    }
}
