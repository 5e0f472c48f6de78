namespace SollaRix.CharacterTest.Experimental.Actions
{
    /// <summary>
    /// A character action that takes its target when executed; WrapArgs binds the target and turns
    /// it into a plain IAction.
    /// </summary>
    public interface IAction<T>
    {
        void Execute(T arg);
    }
}
