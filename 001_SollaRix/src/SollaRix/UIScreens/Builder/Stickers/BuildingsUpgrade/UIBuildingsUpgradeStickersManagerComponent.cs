/*
 * Keeps upgrade stickers on the player's buildings in step with game state. While enabled it
 * subscribes to resource changes, edit-mode toggles, player map loading, and building start,
 * finish and cancel events. Each of these reruns ShowStickers, except entering edit mode, which
 * hides all stickers. Each pass enumerates fresh view models over the finished and in-progress
 * building lists, so no per-building state is held here; visibility lives on the tile views.
 */
using System.Collections.Generic;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.CityBuilder.Controllers;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.TowerBuildings.Completed;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Enums;

namespace SollaRix.UIScreens.Builder.Stickers.BuildingsUpgrade
{
    public sealed class UIBuildingsUpgradeStickersManagerComponent : MonoSingleton<UIBuildingsUpgradeStickersManagerComponent>
    {
        private IPlayerResources _resources;
        private GameLogic _gameLogic;

        private IEnumerable<IUpgradeableBuildingViewModel> ViewModels
        {
            // Lazy iterator: every enumeration rebuilds wrappers from the current scenario lists,
            // finished buildings first.
            get
            {
                var fins = BuildingProcessScenario.Instance.Finished;
                foreach (var fin in fins)
                {
                    yield return new FinishedUpgradeableBuildingViewModel(fin);
                }
                var devs = BuildingProcessScenario.Instance.Progress;
                foreach (var dev in devs)
                {
                    yield return new ProgressUpgradeableBuildingViewModel(dev);
                }
            }
        }

        private GameLogic GameLogic
        {
            get
            {
                // Resolved on first use rather than in Awake, then cached.
                return _gameLogic ?? (_gameLogic = GameLogic.Instance);
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Unity runs Awake before the first OnEnable, so resources are cached before the
            // subscription; if they are null, resource changes are never listened to.
            _resources = PlayerModel.Instance.Resources;
        }

        private void OnEnable()
        {
            if (_resources != null)
            {
                _resources.ResourceUpdated += OnResourceUpdated;
            }
            EditController.Instance.Activated += EditOnActivated;
            EditController.Instance.Deactivated += EditOnDectivated;
            CityBuilderController.Instance.PlayerMapLoadComplete += OnPlayerMapLoadComplete;
            BuildingProcessScenario.Instance.BuildingStarted += OnBuildingStarted;
            BuildingProcessScenario.Instance.BuildingFinished += OnBuildingFinished;
            BuildingProcessScenario.Instance.BuildingCanceled += OnBuildingCanceled;
            ShowStickers();
        }

        private void OnDisable()
        {
            // Each handler removed here mirrors one added in OnEnable; a missing pair would leave
            // events delivered to the disabled component.
            if (_resources != null)
            {
                _resources.ResourceUpdated -= OnResourceUpdated;
            }
            EditController.Instance.Activated -= EditOnActivated;
            EditController.Instance.Deactivated -= EditOnDectivated;
            CityBuilderController.Instance.PlayerMapLoadComplete -= OnPlayerMapLoadComplete;
            BuildingProcessScenario.Instance.BuildingStarted -= OnBuildingStarted;
            BuildingProcessScenario.Instance.BuildingFinished -= OnBuildingFinished;
            BuildingProcessScenario.Instance.BuildingCanceled -= OnBuildingCanceled;
            HideStickers();
        }

        private void OnResourceUpdated(ResourceTypes resourceTypes, int amount)
        {
            ShowStickers();
        }

        private void OnBuildingStarted(global::SollaRix.Client.CityBuilder.TileComponent tileComponent)
        {
            ShowStickers();
        }

        private void OnBuildingFinished(global::SollaRix.Client.CityBuilder.TileComponent tileComponent)
        {
            ShowStickers();
        }

        private void OnBuildingCanceled(global::SollaRix.Client.CityBuilder.TileComponent tileComponent)
        {
            ShowStickers();
        }

        private void EditOnDectivated(EditController editController, bool revertChanges)
        {
            ShowStickers();
        }

        private void EditOnActivated(EditController editController, MapContainer mapContainer)
        {
            // During editing every sticker is forced off regardless of eligibility; leaving edit
            // mode recomputes them.
            HideStickers();
        }

        private void OnPlayerMapLoadComplete()
        {
            // The refresh is handed to GameLogic.EndOfFrame instead of running inside the load
            // callback.
            GameLogic.EndOfFrame(ShowStickers);
        }

        private void ShowStickers()
        {
            foreach (var viewModel in ViewModels)
            {
                // Assigns the eligibility result, so this both shows and hides: a building that
                // became unaffordable loses its sticker.
                viewModel.StickerVisible = viewModel.CanUpgrade(_resources);
            }
        }

        private void HideStickers()
        {
            foreach (var viewModel in ViewModels)
            {
                viewModel.StickerVisible = false;
            }
        }
    }
}
