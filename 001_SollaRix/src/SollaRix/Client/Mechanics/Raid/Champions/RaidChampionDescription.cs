/*
 * Describes one champion in a raid: catalog and tavern ids, health, energy burn speed, and used
 * and dead flags. Equality compares only Class and Type, not the flags or ids.
 */
using System;

namespace SollaRix.Client.Mechanics.Raid.Champions
{
    public sealed class RaidChampionDescription : IEquatable<RaidChampionDescription>
    {
        public string Class;
        public string Type;
        public bool Used;
        public bool Dead;
        public int TavernId;
        public int ChampionCatalogId;
        public int CurrentChampionHealth;
        public float EnergyBurnSpeed;

        public bool Equals(RaidChampionDescription other)
        {
            return Class == other.Class && Type == other.Type;
        }
    }
}
