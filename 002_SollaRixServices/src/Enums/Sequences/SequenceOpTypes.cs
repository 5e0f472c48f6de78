/*
 * Operation codes for sequence requests, with explicit values 0 through 3.
 */
namespace SollaRix.Services.Enums.Sequences
{
    public enum SequenceOpTypes
    {
        GetSequencesMainTable     = 0,
        GetSeqTiles               = 1,
        GetSeqTraps               = 2,
        GetSeqBuildings           = 3,
    }
}
