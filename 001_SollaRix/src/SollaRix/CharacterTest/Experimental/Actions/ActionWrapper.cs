/*
 * Binds a fixed argument to an IAction<T> so it can be stored and run as a parameterless IAction;
 * WrapArgs is the extension shorthand used to build these wrappers.
 */
namespace SollaRix.CharacterTest.Experimental.Actions
{
    public sealed class ActionWrapper<T> : IAction
    {
        #region Fields

        private readonly IAction<T> _action;
        private readonly T _arg;

        #endregion Fields

        #region Constructors and Destructors

        public ActionWrapper(IAction<T> action, T arg)
        {
            _action = action;
            _arg = arg;
        }

        #endregion Constructors and Destructors

        #region Implemented Interfaces

        #region IAction

        public void Execute()
        {
            // Each call passes the argument captured at construction; reassigning the caller's
            // variable later has no effect.
            _action.Execute(_arg);
        }

        #endregion IAction

        #endregion Implemented Interfaces
    }

    public static class ActionWrapperExtensions
    {
        #region Static Methods

        public static IAction WrapArgs<T>(this IAction<T> action, T arg)
        {
            return new ActionWrapper<T>(action, arg);
        }

        #endregion Static Methods
    }
}
