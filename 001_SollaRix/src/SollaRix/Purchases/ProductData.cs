namespace SollaRix.Purchases
{
    /// <summary>
    /// What the store tells about one product. FormattedPrice is the store's localized price, null
    /// when the store gave none.
    /// </summary>
    public sealed class ProductData
    {
        public string Id { get; set; }
        public string FormattedPrice { get; set; }
    }
}
