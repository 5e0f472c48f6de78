/*
 * Starts or stops an activity through the GameLogic singleton; each call returns false without
 * doing anything when the activity is null or no GameLogic instance exists, and true once the
 * request has been forwarded.
 */
namespace SollaRix.Client.Extensions
{
    public static class GameLogicActivityExtensions
    {
        public static bool StartExecution(this IGameLogicActivity activity)
        {
            if (activity == null || GameLogic.Instance == null)
                return false;

            GameLogic.Instance.StartActivity(activity);
            return true;
        }

        public static bool StopExecution(this IGameLogicActivity activity)
        {
            if (activity == null || GameLogic.Instance == null)
                return false;

            GameLogic.Instance.StopActivity(activity);
            return true;
        }
    }
}
