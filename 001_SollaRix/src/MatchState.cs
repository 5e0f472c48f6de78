/// <summary>
/// Bit flags where HasSymbolAndMatch equals HasSymbol and HasMatch combined.
/// </summary>
internal enum MatchState
{
    HasSymbol = 0x1,
    HasMatch = 0x2,
    HasSymbolAndMatch = 0x3,
}
