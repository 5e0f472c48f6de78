/*
 * Loads another player's map view by player id through the leaderboards service and reports the
 * container through Finished; a null reply means failure.
 */
using Assets.Scripts.Client.Activities;
using SollaRix.Client.Network;
using SollaRix.Services.Containers.Raid.Maps;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public class VisitMapLoadingScenario : MapLoadingScenarioBase<PlayerRaidMapContainer>
    {
        private readonly int _playerId;

        public VisitMapLoadingScenario(int playerId)
        {
            _playerId = playerId;
        }

        public VisitMapLoadingScenario(int playerId, float timeout) : base(timeout)
        {
            _playerId = playerId;
        }

        #region Overrides of MapLoaderScenarioBase<PlayerRaidMapContainer>

        public override void StartScenario()
        {
            base.StartScenario();

            // Attach before GetPlayerView so a reply delivered during the call reaches
            // OnGetPlayerViewResponse.
            NetworkLogic.Instance.Leaderboards.GetPlayerViewResponse += OnGetPlayerViewResponse;
            NetworkLogic.Instance.Leaderboards.GetPlayerView(_playerId);
        }

        private void OnGetPlayerViewResponse(PlayerRaidMapContainer container)
        {
            // The base timeout still applies; if it elapses first, this handler has already been
            // detached and a late reply is not delivered here.
            OnFinished(container != null, container);
        }

        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            NetworkLogic.Instance.Leaderboards.GetPlayerViewResponse -= OnGetPlayerViewResponse;
        }

        #endregion
    }
}
