/*
 * Declares the state operations a camera controller provides: adding, fetching, activating,
 * updating and checking states, each picked by a class type with a parameterless constructor.
 */
namespace SollaRix.Client.Camera
{
    public abstract class AbstractStateController
    {
        public abstract T AddState<T>() where T : class, IStateBase, new();
        public abstract T GetState<T>() where T : class, IStateBase, new();
        public abstract bool ActivateState<T>() where T : class, IStateBase, new();
        public abstract bool UpdateState<T>() where T : class, IStateBase, new();
        public abstract bool IsState<T>() where T : class, IStateBase, new();
        public abstract bool IsStateActive<T>() where T : class, IStateBase, new();
   
    }
}
