/*
 * Holds one upgrade-tree entry: a technology type fixed at construction, either given directly or
 * converted from a building or trap type by TechTreeBridge, plus settable catalog id, amount and
 * levels.
 */
using SollaRix.Services.Containers.Traps;
using SollaRix.Services.Enums.TowerBuildings;

namespace Assets.Scripts.Client.Mechanics.Buildings.TechnologicalTree
{
    public class Technology
    {
        public Technology(TechnologyType technologyType)
        {
            Type = technologyType;
        }

        public Technology(TbTypes tbType) : this(TechTreeBridge.ConvertTbTypeToTechnologyType(tbType))
        {}

        public Technology(TrapType trapType) : this(TechTreeBridge.ConvertTrapTypeToTechnologyType(trapType))
        { }

        public int CatalogId { get; set; }

        /// <summary>
        /// Only the constructors set this, so a failed conversion leaves it Undefined.
        /// </summary>
        public TechnologyType Type { get; private set; }

        public int Amount { get; set; }

        public int MainHallLevel { get; set; }

        public int MaxUpgradeLevel { get; set; }
    }
}
