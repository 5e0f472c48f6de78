/*
 * Fetches the revenge opponent for a given raid id through the opponent election service and
 * reports the response container through Finished. Unlike the null-only checks used for other map
 * containers, it judges success by the container's Result field, and it exposes the raid id it was
 * built with.
 */
using Assets.Scripts.Client.Activities;
using SollaRix.Client.Extensions;
using SollaRix.Client.Network;
using SollaRix.Services.Containers.OpponentElection;
using SollaRix.Services.Enums.OpponentsElection;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public class RevengeMapLoadingScenario : MapLoadingScenarioBase<GetRevengeOpponentResponseContainer>
    {
        private readonly int _raidId;

        public RevengeMapLoadingScenario(int raidId)
        {
            _raidId = raidId;
        }

        public RevengeMapLoadingScenario(int raidId, float timeout) : base(timeout)
        {
            _raidId = raidId;
        }

        /// <summary>
        /// Finished passes the scenario itself, so a listener can cast it back and read which raid
        /// the result belongs to; the value never changes after construction.
        /// </summary>
        public int RaidId
        {
            get { return _raidId; }
        }

        #region Overrides of MapLoaderScenarioBase<GetRevengeOpponentResponseContainer>

        public override void StartScenario()
        {
            base.StartScenario();

            // The handler goes on before GetRevengeOpponent so a reply raised during the call is
            // caught.
            NetworkLogic.Instance.OpponentElection.GetRevengeOpponentResponse += OpponentElectionOnGetRevengeOpponentResponse;
            NetworkLogic.Instance.OpponentElection.GetRevengeOpponent(_raidId);
        }

        private void OpponentElectionOnGetRevengeOpponentResponse(GetRevengeOpponentResponseContainer getRevengeOpponentResponseContainer)
        {
            // Any result other than Success is a failure, but the container still goes to
            // listeners so they can read the reason.
            OnFinished(getRevengeOpponentResponseContainer != null && getRevengeOpponentResponseContainer.Result == GetRevengeOpponentResponseResult.Success, getRevengeOpponentResponseContainer);
        }

        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            NetworkLogic.Instance.OpponentElection.GetRevengeOpponentResponse -= OpponentElectionOnGetRevengeOpponentResponse;
        }
        #endregion
    }
}
