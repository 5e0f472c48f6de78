namespace SollaRix.Client.Analytics
{
    /// <summary>
    /// Parameter names of the purchase and main hall level events; the member name is the key
    /// that is sent.
    /// </summary>
    public enum StatisticsParams
    {
        Product,
        Price,
        Amount,
        Currency,
        Level
    }
}
