/*
 * Storage resource kinds with explicit values; Unknown is zero, so it is the enum's default.
 */
namespace SollaRix.Client.Mechanics.Raid.ResourceGathering.Prefabs
{
    public enum StorageResourceType
    {
        Unknown = 0,
        Gold = 1,
        Mana = 2,
        Star = 3
    }
}
