/*
 * Counts Done, Fail and Bypass as finished, so failing or bypassing also ends a command; other
 * statuses return false.
 */
namespace SollaRix.Client.Tutorial._Ref
{ 
    public static class TutorialCommandStatusExtensions
    {
        public static bool IsDone(this TutorialCommandStatus status)
        {
            return status == TutorialCommandStatus.Done
                   || status == TutorialCommandStatus.Fail
                   || status == TutorialCommandStatus.Bypass;
        }
    }
}
