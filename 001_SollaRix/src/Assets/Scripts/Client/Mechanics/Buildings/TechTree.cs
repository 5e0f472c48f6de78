/*
 * Gathers technologies from five TechTreeBridge sources into one list and answers queries by main
 * hall level. Initialize must run before any query, or queries find nothing.
 */
using System.Collections.Generic;
using System.Linq;

using Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree;

using SollaRix.Services.Containers.Sequences;
using SollaRix.Services.Containers.Traps;

namespace Assets.Scripts.Client.Mechanics.Buildings
{
    public class TechTree
    {
        readonly List<Technology> _technologies = new List<Technology>();

        /// <summary>
        /// The list is only appended to, so each call adds another full set of technologies after
        /// the ones already held.
        /// </summary>
        public void Initialize(IList<SequenceItemContainer> sequenceItemContainers, TrapsDataCatalogEntryContainer[] trapsContainers)
        {
            _technologies.AddRange(TechTreeBridge.GetSimpleTechnologies(sequenceItemContainers));
            _technologies.AddRange(TechTreeBridge.GetRoadStraightTechnologies(sequenceItemContainers));
            _technologies.AddRange(TechTreeBridge.GetRoadTurnTechnologies(sequenceItemContainers));
            _technologies.AddRange(TechTreeBridge.GetRoadThreeWayCrossTechnologies(sequenceItemContainers));
            _technologies.AddRange(TechTreeBridge.GetTrapsTechnologies(sequenceItemContainers, trapsContainers));
        }

        /// <summary>
        /// Only exact level matches are returned, and the filter runs lazily when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<Technology> GetTechnologiesAtMainHallLevel(int level)
        {
            return _technologies.Where(t => t.MainHallLevel == level);
        }
    }
}
