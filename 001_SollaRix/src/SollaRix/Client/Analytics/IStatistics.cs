using System.Collections.Generic;

namespace SollaRix.Client.Analytics
{
    /// <summary>
    /// One analytics sender. Statistics.Instance is the composite that hands every call on to all
    /// added senders; StatisticsArgValue adds the SendEvent forms that take a StatisticsEvents.
    /// </summary>
    public interface IStatistics
    {
        /// <summary>
        /// Called when the game starts and again on resuming after a pause longer than the
        /// session timeout.
        /// </summary>
        void StartSession();

        void SetUserId(string id);

        void SendEvent(string name);

        void SendEvent(string name, Dictionary<string, string> dic);

        /// <summary>
        /// A purchase for real money; price and currency come as the store reports them.
        /// </summary>
        void SendBusinessEvent(string product, string price, string currency, int amount);

        void SendMainHallLevelEvent(int level);
    }
}
