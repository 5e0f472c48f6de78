/*
 * Loads a PvE map by name through PveMapsScenario and reports the resulting container through the
 * base class's Finished event; a null container counts as failure.
 */
using Assets.Scripts.Client.Activities;
using SollaRix.Services.Containers.Raid.Maps;
using SollaRix.Client.Network.Scenarios;

namespace Assets.Scripts.Client.Network.Scenarios.MapLoadingScenarios
{
    public class PveMapLoadingScenario : MapLoadingScenarioBase<PveRaidMapContainer>
    {
        private readonly string _mapName;

        public PveMapLoadingScenario(string mapName)
        {
            _mapName = mapName;
        }

        public PveMapLoadingScenario(string mapName, float timeout) : base(timeout)
        {
            _mapName = mapName;
        }

        #region Overrides of MapLoaderScenarioBase<PveRaidMapContainer>

        public override void StartScenario()
        {
            base.StartScenario();

            // Subscribing before LoadMap means a completion raised during that call still reaches
            // the handler.
            PveMapsScenario.Instance.PveMapLoadComplete += PveMapLoadComplete;
            PveMapsScenario.Instance.LoadMap(_mapName);
        }

        private void PveMapLoadComplete(PveRaidMapContainer mapContainer)
        {
            // A null container yields success false with a null payload, the same pair the timeout
            // path sends.
            OnFinished(mapContainer != null, mapContainer);
        }

        protected override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            PveMapsScenario.Instance.PveMapLoadComplete -= PveMapLoadComplete;
        }

        #endregion
    }
}
