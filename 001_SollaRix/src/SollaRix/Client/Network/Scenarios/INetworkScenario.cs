/*
 * A scenario with Start and Stop calls, plus the integer profile state constants 0 and 1.
 */
namespace SollaRix.Client.Network.Scenarios
{
    public interface INetworkScenario
    {
        void Start();
        void Stop();
    }

    public static class ProfileStates
    {
        public const int NewPlayer = 0;
        public const int ExistingPlayer = 1;
    }
}
