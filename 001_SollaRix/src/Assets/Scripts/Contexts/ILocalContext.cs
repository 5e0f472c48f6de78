/*
 * A local context reports its LocalContextType and can be activated and disposed; the enum lists
 * city builder, raid, initial, tutorial and loading contexts.
 */
using Assets.Scripts.Client.Camera.SuperCamera;

namespace Assets.Scripts.Contexts
{
    public interface ILocalContext
    {
        LocalContextType LocalContextType { get; }

        void Activate();
        void Dispose();
    }

    public enum LocalContextType
    {
        /// <summary>
        /// None is the zero default; later values are implicit, so their order fixes their numbers.
        /// </summary>
        None,
        CityBuilderPlayerMap,
        CityBuilderPvP,
        CityBuilderPvE,
        CityBuilderRevenge,
        CityBuilderVisit,
        RaidOwnMap,
        RaidPvP,
        RaidPvE,
        RaidTutorial,
        RaidReplay,
        InitialContext,
        TutorialInitialContext,
        LoadingContext
    }
}
