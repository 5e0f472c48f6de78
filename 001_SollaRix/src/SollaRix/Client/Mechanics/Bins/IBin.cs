/*
 * Answers queries keyed by a type string: whether the type is present, its free and total counts,
 * its maximum upgrade level, its next town hall level, and the list of all types.
 */
using System.Collections.Generic;

namespace SollaRix.Client.Mechanics.Bins
{
    public interface IBin
    {
        bool Contains(string type);
        int FreeCountOf(string type);
        int TotalCountOf(string type);
        int MaxUpgradeLevel(string type);
        int NextTownHallLevel(string type);
        IEnumerable<string> Types { get; }        
    }
}
