// Stand-in for the Google Play Games plugin for Unity: the types the client's GooglePlayGames fragments name and
// do not hold themselves. Not the real plugin; none of these is ever filled, since no multiplayer, nearby,
// saved-game, event or app-state service runs.

namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }

    public interface OnStateLoadedListener
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
    }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public static class Types
    {
    }
}
