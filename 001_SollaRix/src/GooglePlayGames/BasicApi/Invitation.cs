/*
 * Callback type taking a received invitation and whether it should be auto-accepted.
 */
namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);

}
