namespace SollaRix.Client.Mechanics.Buildings.RuinedStructures
{
    /// <summary>
    /// IsDamaged is cleared on the client by the restore controller when a repair timer ends.
    /// </summary>
    public sealed class StructureDamageState
    {
        public int ClientId;              // map index, tile id
        public int CatalogId;             // catalog item id
        public bool IsDamaged;
    }
}
