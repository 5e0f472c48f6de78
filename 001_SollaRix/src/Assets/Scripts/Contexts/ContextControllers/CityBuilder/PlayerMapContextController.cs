/*
 * Connects the player's own map screens to PlayerMapContext. The constructor subscribes to request
 * events on six UI screens and controllers, and each handler forwards its argument to the matching
 * context method, which starts a transition. Activate only opens the player castle screen. Dispose
 * removes every subscription, closes or hides the screens, and also closes GameUI screens this
 * class never subscribed to.
 */
using Assets.Scripts.Contexts.CityBuilder;
using Assets.Scripts.Contexts.CityBuilder.ContextControllers;
using Assets.Scripts.UIScreens.BattleMap.PVE;
using Assets.Scripts.UIScreens.BattleMap.PVP;
using Assets.Scripts.UIScreens.Inbox.Journal.BattleLog;
using SollaRix.Client.UI;
using SollaRix.Scripts.UIScreens.Builder.Leaderboard;
using SollaRix.Services.Containers.Events.Raid;

namespace Assets.Scripts.Contexts.ContextControllers.CityBuilder
{
    /// <summary>
    /// Keeps the screen instances it was built with instead of reading GameUI again, so Dispose
    /// unsubscribes from the same objects the constructor subscribed to.
    /// </summary>
    public sealed class PlayerMapContextController : IContextController
    {
        private readonly PlayerMapContext _context;
        private readonly OpponentSelectionScreen _opponentSelectionScreen;
        private readonly PlayerCastleScreen _screen;
        private readonly MapController _mapController;
        private readonly LeaderboardScreen _leaderboardScreen;
        private readonly DefenseLogSectionController _defenseLogSectionController;
        private readonly AttackLogSectionController _attackLogSectionController;

        public PlayerMapContextController(PlayerMapContext context, 
            OpponentSelectionScreen opponentSelectionScreen, PlayerCastleScreen screen, 
            MapController mapController, LeaderboardScreen leaderboardScreen,
            DefenseLogSectionController defenseLogSectionController,
            AttackLogSectionController attackLogSectionController)
        {
            _context = context;
            _opponentSelectionScreen = opponentSelectionScreen;
            _screen = screen;
            _mapController = mapController;
            _leaderboardScreen = leaderboardScreen;
            _defenseLogSectionController = defenseLogSectionController;
            _attackLogSectionController = attackLogSectionController;

            _opponentSelectionScreen.FindOpponentRequest += OnFindPvPOpponentRequest;
            _screen.StartSelfRaidRequest += OnStartSelfRaidRequest;
            _mapController.PreviewPvEMapRequest += OnPreviewPvEMapRequest;
            _leaderboardScreen.VisitRequest += OnVisitRequest;
            _defenseLogSectionController.RevengeRequest += OnRevengeRequest;
            // The defense and attack log sections share one replay handler, so Dispose needs both
            // unsubscriptions to release it from each section.
            _defenseLogSectionController.ReplayRequest += OnReplayRequest;
            _attackLogSectionController.ReplayRequest += OnReplayRequest;
        }

        void IContextController.Activate()
        {
            _screen.OpenScreen();
        }

        /// <summary>
        /// Also closes the battle map screen and hides the inbox journal panel taken from GameUI.
        /// Any screen that is null is skipped, so disposal still runs for the rest.
        /// </summary>
        void IContextController.Dispose()
        {
            if (GameUI.BattleMapScreen != null)
            {
                GameUI.BattleMapScreen.CloseScreen();
            }

            if (GameUI.InboxJournalPanelController != null)
            {
                GameUI.InboxJournalPanelController.Hide();
            }

            // Each unsubscription mirrors one subscription in the constructor. Leaving one out
            // would keep this controller reachable from that screen, and a later request would
            // still call into the old context and start a transition.
            if (_opponentSelectionScreen != null)
            {
                _opponentSelectionScreen.FindOpponentRequest -= OnFindPvPOpponentRequest;
            }

            // Only the castle and leaderboard screens are closed here; the opponent selection
            // screen, map controller and log sections are only unsubscribed.
            if (_screen != null)
            {
                _screen.StartSelfRaidRequest -= OnStartSelfRaidRequest;
                _screen.CloseScreen();
            }
            
            if (_mapController != null)
            {
                _mapController.PreviewPvEMapRequest -= OnPreviewPvEMapRequest;
            }

            if (_leaderboardScreen != null)
            {
                _leaderboardScreen.VisitRequest -= OnVisitRequest;
                _leaderboardScreen.CloseScreen();
            }

            if (_defenseLogSectionController != null)
            {
                _defenseLogSectionController.RevengeRequest -= OnRevengeRequest;
                _defenseLogSectionController.ReplayRequest -= OnReplayRequest;
            }

            if (_attackLogSectionController != null)
            {
                _attackLogSectionController.ReplayRequest -= OnReplayRequest;
            }
        }

        /// <summary>
        /// Replay requests from either log section land here and pass the whole raid info container
        /// on to the replay transition.
        /// </summary>
        private void OnReplayRequest(EventRaidInfoContainer eventRaidInfoContainer)
        {
            _context.Replay(eventRaidInfoContainer);
        }

        private void OnRevengeRequest(int raidId)
        {
            _context.PreviewRevenge(raidId);
        }

        private void OnStartSelfRaidRequest()
        {
            _context.StartSelfRaid();
        }

        private void OnVisitRequest(int playerId)
        {
            _context.Visit(playerId);
        }

        private void OnPreviewPvEMapRequest(string mapName)
        {
            _context.PreviewPveMap(mapName);
        }

        private void OnFindPvPOpponentRequest(bool conversionUsed)
        {
            _context.FindOpponent(conversionUsed);
        }
    }
}
