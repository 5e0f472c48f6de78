/*
 * Holds the timing of one boost on one building and works out whether it has run past the boost
 * length for its building type.
 */
using System;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Enums.TowerBuildings;

namespace SollaRix.Client.Mechanics.Buildings.Boost
{
    public sealed class BoostEffectAvatar
    {
        public int ClientId;
        public int CatalogId;
        public TimeSpan TimeRemains;
        public TimeSpan TimeElapsed;

        public bool Elapsed
        {
            get
            {
                var container = ReferenceDataScenario.Instance.GetCatalogItem(CatalogId);
                // Taverns use the tavern boost length and every other type uses the mine length.
                // The check is strict, so elapsed time equal to the length is not yet over.
                var totalTime = container.TowerBuildingType == TbTypes.Tavern ? SingletonResourcesAsset<GameConst>.Instance.TavernBoostTime : SingletonResourcesAsset<GameConst>.Instance.MineBoostTime;
                return TimeElapsed > totalTime;
            }
        }
    }
}
