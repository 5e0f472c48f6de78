namespace SollaRix.Client.Mechanics.TrapEffects.Specific
{
    /// <summary>
    /// Priorities of the controls changes that trap effects apply; the highest active one decides
    /// how input is handled. A chain drag outranks a polymorph, so the dragged unit ignores swipes
    /// even while polymorphed.
    /// </summary>
    public static class TrapControlsChangePriority
    {
        public const int Polymorph = 10;

        public const int ChainTrap = 20;
    }
}
