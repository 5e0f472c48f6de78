// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Client.Tutorial._Ref.Impl.Conditions
{
    public abstract class TutorialConditionBase : SollaRix.Client.Tutorial._Ref.TutorialCommandBase
    {
        /// <summary>
        /// Polled state check that TutorialConditionalCommand reads once in OnStart to skip or run
        /// its children.
        /// </summary>
        public abstract bool IsComplete { get; }
    }
}
