namespace SollaRix.Client.Mechanics.Bins.Quantity
{
    /// <summary>
    /// How many of one trap or building (a catalog item line) the town hall level allows, and how
    /// many of them are not on the map yet.
    /// </summary>
    public sealed class QuantityBinMember
    {
        public int CatalogId { get; set; }
        public string Type { get; set; }
        public int FreeCount { get; set; }
        public int TotalCount { get; set; }
        public int MaxUpgradeLevel { get; set; }

        /// <summary>
        /// Town hall level that allows more of this item, or -1.
        /// </summary>
        public int NextTownHallLevel { get; set; }
    }
}
