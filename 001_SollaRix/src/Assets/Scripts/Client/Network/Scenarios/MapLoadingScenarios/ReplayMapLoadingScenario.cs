/*
 * Requests the replay data for one raid id through the raid service and reports the replay map
 * container through Finished, treating a null reply as failure.
 */
using Assets.Scripts.Client.Activities;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Client.Network;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public class ReplayMapLoadingScenario : MapLoadingScenarioBase<ReplayRaidMapContainer>
    {
        /// <summary>
        /// Raid id sent with every request this instance makes; it is fixed at construction.
        /// </summary>
        private readonly int _raidId;

        public ReplayMapLoadingScenario(int raidId)
        {
            _raidId = raidId;
        }

        public ReplayMapLoadingScenario(int raidId, float timeout) : base(timeout)
        {
            _raidId = raidId;
        }

        #region Overrides of MapLoaderScenarioBase<ReplayRaidMapContainer>

        public override void StartScenario()
        {
            base.StartScenario();

            // Subscribing before GetReplayData ensures a reply raised during that call is handled.
            NetworkLogic.Instance.Raid.GetReplayDataResponse += OnGetReplayData;
            NetworkLogic.Instance.Raid.GetReplayData(_raidId);
        }

        private void OnGetReplayData(ReplayRaidMapContainer replayRaidMapContainer)
        {
            OnFinished(replayRaidMapContainer != null, replayRaidMapContainer);
        }

        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            NetworkLogic.Instance.Raid.GetReplayDataResponse -= OnGetReplayData;
        }

        #endregion
    }
}
