/*
 * Asks the opponent election service for a random opponent in the player's rating range and
 * reports the returned map container through Finished. The base timer bounds the wait, and the
 * reply is judged on three conditions before OnFinished runs.
 */
using Assets.Scripts.Client.Activities;
using SollaRix.Client;
using SollaRix.Client.Network;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Services.Enums.Network;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public class PvpMapLoadingScenario : MapLoadingScenarioBase<PlayerRaidMapContainer>
    {
        /// <summary>
        /// Passed unchanged to GetRandomOpponentFromRatingRange on every start; this class does not
        /// read it otherwise.
        /// </summary>
        private readonly bool _replenishMissingResources;

        public PvpMapLoadingScenario(bool replenishMissingResources)
        {
            _replenishMissingResources = replenishMissingResources;
        }

        public PvpMapLoadingScenario(bool replenishMissingResources, float timeout) : base(timeout)
        {
            _replenishMissingResources = replenishMissingResources;
        }

        #region Overrides of MapLoaderScenarioBase<PlayerRaidMapContainer>

        public override void StartScenario()
        {
            base.StartScenario();

            // The handler is attached before the request is sent, so a reply raised inside the
            // call is not missed.
            NetworkLogic.Instance.OpponentElection.GetRandomOpponentFromRatingRangeResponse += OnGetRandomOpponentFromRatingRangeResponse;
            NetworkLogic.Instance.OpponentElection.GetRandomOpponentFromRatingRange(_replenishMissingResources);
        }

        private void OnGetRandomOpponentFromRatingRangeResponse(PlayerRaidMapContainer container)
        {
            // Success also needs a player login and a result other than Error; the container is
            // passed on even when the load fails.
            OnFinished(container != null && container.PlayerLogin != null && container.OpResult != OperationResult.Error, container);
        }

        protected override void UnsubscribeFromEvents()
        {
            // The base call detaches the timeout handler first, then the opponent response;
            // removing a handler that is not attached does nothing, so running this twice is
            // harmless.
            base.UnsubscribeFromEvents();

            NetworkLogic.Instance.OpponentElection.GetRandomOpponentFromRatingRangeResponse -= OnGetRandomOpponentFromRatingRangeResponse;
        }

        #endregion
    }
}
