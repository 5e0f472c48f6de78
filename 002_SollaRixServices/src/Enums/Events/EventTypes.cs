namespace SollaRix.Services.Enums.Events
{
    /// <summary>
    /// Типы сообщений для NewEventMessage.
    /// </summary>
    public enum EventTypes
    {
        /// <summary>
        /// Рейд!
        /// </summary>
        Raid = 1
    }
}
