namespace SollaRix.Client.ApplicationInfo.Providers
{
    /// <summary>
    /// Source of the facts about the device the game runs on. ApplicationInfoService picks the
    /// implementation once.
    /// </summary>
    public interface IApplicationInfoProvider
    {
        /// <summary>
        /// The device id the player logs in with.
        /// </summary>
        string UniqueDeviceIdentifier { get; }
    }
}
