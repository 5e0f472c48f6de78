namespace SollaRix.Client.Mechanics.Bins.Quantity
{
    /// <summary>
    /// One road tile the sequences allow (one per sequence row); Count is 1 when the current town
    /// hall level grants it.
    /// </summary>
    public sealed class TilesBinMember
    {
        public int CatalogId { get; set; }
        public string Type { get; set; }
        public int Count { get; set; }
        public int SequenceIndex { get; set; }
        public int MaxUpgradeLevel { get; set; }

        /// <summary>
        /// Smallest town hall level, from the current one up, whose sequences list this tile; 0 or
        /// less when none does.
        /// </summary>
        public int NextTownHallLevel { get; set; }
    }
}
