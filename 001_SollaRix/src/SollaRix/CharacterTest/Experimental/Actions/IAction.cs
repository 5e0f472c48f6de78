namespace SollaRix.CharacterTest.Experimental.Actions
{
    /// <summary>
    /// A character action with everything it needs already bound, e.g. an animator action wrapped
    /// with its animator by ActionWrapper.
    /// </summary>
    public interface IAction
    {
        void Execute();
    }
}
