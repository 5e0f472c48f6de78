using SollaRix.Services.Enums.Network;

namespace Assets.Scripts.Client.SocialNetworks
{
    /// <summary>
    /// Raw operation bytes of the requests AchievementsManager sends itself. The replies are read
    /// by the handler registered for the same OperationTypes value.
    /// </summary>
    public enum NetworkOutboundMessages : byte
    {
        /// <summary>
        /// Achievement list and reward claims (sub-operation MessageTypes); read by EventsHandler.
        /// </summary>
        Achievements = (byte)OperationTypes.Events
    }
}
