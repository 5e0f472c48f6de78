/*
 * Keeps a singleton that regenerates the current player's energy every frame outside raids, at a
 * rate and cap read from the catalog entry for the town hall at its current level. Start hooks
 * three scenario events. A player update swaps in the new player container and carries over the
 * energy built up locally. Finishing repository loading or changing the town hall level re-reads
 * the rate and cap. Until one of those reads succeeds, RestoreSpeed and MaxEnergy keep their
 * default of zero, so Update adds nothing. Stop unhooks the same events, and Destroy drops the
 * instance so the next Instance access builds a fresh one.
 */
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.Startup;
using SollaRix.Services.Enums.TowerBuildings;
using UnityEngine;

namespace SollaRix.Client.Mechanics.Energy
{
    public sealed class PlayerEnergyRestoreActivity : IGameLogicActivity
    {
        private static PlayerEnergyRestoreActivity _instance;

        private PlayerEnergyRestoreActivity()
        {
        }

        void IGameLogicActivity.Start()
        {
            PlayerIdentityScenario.Instance.PlayerUpdate += OnPlayerUpdate;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished += OnLoadRepositoriesFinished;
            BuildingProcessScenario.Instance.TownHallLevelChanged += OnTownHallLevelChanged;
        }

        void IGameLogicActivity.Update()
        {
            // Nothing regenerates before a player is set, during a raid, or once the cap is
            // reached; the cap is checked before adding, so the step that crosses it is not
            // clamped here.
            if (Player == null || IsInRaid || Player.Energy >= MaxEnergy)
            {
                return;
            }
            // Unscaled time keeps the rate per real second even when Time.timeScale changes; for
            // example, a speed of 0.5 over a 0.02 s frame adds 0.01.
            var deltaTime = Time.unscaledDeltaTime;
            var timeFactor = RestoreSpeed * deltaTime;
            Player.Energy += timeFactor;
        }

        void IGameLogicActivity.Stop()
        {
            PlayerIdentityScenario.Instance.PlayerUpdate -= OnPlayerUpdate;
            LoadRepositoriesScenario.Instance.LoadRepositoriesFinished -= OnLoadRepositoriesFinished;
            BuildingProcessScenario.Instance.TownHallLevelChanged -= OnTownHallLevelChanged;
        }

        void IGameLogicActivity.Destroy()
        {
            _instance = null;
        }

        public static PlayerEnergyRestoreActivity Instance
        {
            get
            {
                // Created lazily on first access; after Destroy, the next access creates a new
                // instance with default state.
                return _instance ?? (_instance = new PlayerEnergyRestoreActivity());
            }
        }

        public bool IsInRaid
        {
            get;
            set;
        }

        public PlayerContainer Player
        {
            get;
            set;
        }

        public float RestoreSpeed
        {
            get;
            private set;
        }

        public float MaxEnergy
        {
            get;
            private set;
        }

        private void OnLoadRepositoriesFinished(DesignDataRepositoryContainer designDataRepositoryContainer,
                                                InstanceDataRepositoryContainer instanceDataRepositoryContainer)
        {
            GetReferenceData();
        }

        private void OnTownHallLevelChanged()
        {
           GetReferenceData();
        }

        private void OnPlayerUpdate(PlayerContainer playerContainer)
        {
            // When a different container replaces the held one, the energy accumulated by Update
            // is copied onto it so the incoming value does not overwrite it; the very first
            // container is taken as is.
            if (Player != null && playerContainer != Player)
            {
                playerContainer.Energy = Player.Energy;
            }
            Player = playerContainer;
        }

        private void GetReferenceData()
        {
            // Both failure paths log and leave the previous rate and cap in place.
            var catalog = ReferenceDataScenario.Instance.Catalog;
            if (catalog == null)
            {
                Debug.LogError("Buildings catalog is null");
                return;
            }
            var thLevel = BuildingProcessScenario.Instance.TownHallLevel;
            // Picks the entry whose type is town hall and whose level equals the current one; the
            // first match wins if there are several.
            var townHall =
                    System.Linq.Enumerable.FirstOrDefault(catalog,
                                                          i =>
                                                          i.TowerBuildingType == TbTypes.TownHall &&
                                                          i.Level == thLevel);
            if (townHall == null)
            {
                Debug.LogError(string.Format("Not found town hall catalog item for level {0}", thLevel));
                return;
            }
            RestoreSpeed = townHall.EnergyRestoreSpeed;
            MaxEnergy = townHall.MaxEnergy;
        }
    }
}
