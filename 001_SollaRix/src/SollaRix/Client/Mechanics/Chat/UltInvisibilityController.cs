using Assets.Scripts.Client.Mechanics.TrapControllers;

namespace SollaRix.Client.Mechanics.Chat
{
    /// <summary>
    /// The invisibility ultimate as a champion runs it; all of its rule is InvisibilityUltimate's.
    /// </summary>
    public sealed class UltInvisibilityController : InvisibilityUltimate
    {
    }
}
