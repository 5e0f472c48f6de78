namespace SollaRix.Client.GameStart
{
    /// <summary>
    /// Marks the scene object that runs the game's activities (GameLogic). The start behaviours
    /// are handed the concrete GameLogic, so the interface itself declares no members.
    /// </summary>
    public interface IGameLogic
    {
    }
}
