using System;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Buildings.Builders;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий улучшения постройки.
  /// A building that needs a builder while none is free first offers to finish the nearest
  /// construction for crystals; then the next level's price is spent and the upgrade starts
  /// through BuildingProcessScenario.
  /// </summary>
  public sealed class UIUpgradeBuildingScenario : MonoBehaviour
  {
    /// <summary>
    /// Сценарий списания ресурса за улучшение.
    /// </summary>
    [SerializeField]
    private UISpendResourceScenario spendResourceScenario;

    /// <summary>
    /// Сценарий освобождения строителя за кристаллы.
    /// </summary>
    [SerializeField]
    private UIReleaseBuilderScenario releaseBuilderScenario;

    private TileComponent tileComponent;

    public event Action<UIUpgradeBuildingScenario> Success;

    /// <summary>
    /// The flag asks the caller to keep its window shown: true when the player declined, false
    /// when the flow ended elsewhere (e.g. the shop opened) or could not run.
    /// </summary>
    public event Action<UIUpgradeBuildingScenario, bool> Failure;


    public void StartScenario(TileComponent tile)
    {
      tileComponent = tile;
      var catalogItem = tile != null ? ReferenceDataScenario.Instance.GetCatalogItem(tile.CatalogId) : null;
      var nextItem = catalogItem != null ? ReferenceDataScenario.Instance.GetCatalogItem(catalogItem.NextLevelId) : null;
      if (nextItem == null)
      {
        Debug.LogError("UIUpgradeBuildingScenario: nothing to upgrade to.", this);
        Failure.SafeInvoke(this, false);
        return;
      }

      // Tiles and traps upgrade instantly and take no builder.
      if (!catalogItem.IsInstantConstruction() && BuildersManager.Instance.FreeBuildersCount < 1)
      {
        ReleaseBuilder();
        return;
      }

      SpendResources(catalogItem, nextItem);
    }

    private void ReleaseBuilder()
    {
      var construction = BuildingProcessScenario.Instance.Progress.FindMinBuildTimeRemainsContainer();
      if (construction == null || releaseBuilderScenario == null)
      {
        if (GameUI.Instance != null && GameUI.NotificationLabelComponent != null)
        {
          GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.NotEnoughBuilders);
        }
        Failure.SafeInvoke(this, true);
        return;
      }

      releaseBuilderScenario.Succeed += OnReleaseBuilderSucceed;
      releaseBuilderScenario.Failed += OnReleaseBuilderFailed;
      releaseBuilderScenario.StartSceanrio(construction);
    }

    private void OnReleaseBuilderSucceed(UIReleaseBuilderScenario scenario)
    {
      UnsuscribeScenario(scenario);
      var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(tileComponent.CatalogId);
      // The builder count is refreshed by BuildingsManager later, so it is not checked again.
      SpendResources(catalogItem, ReferenceDataScenario.Instance.GetCatalogItem(catalogItem.NextLevelId));
    }

    private void OnReleaseBuilderFailed(UIReleaseBuilderScenario scenario, bool playerDeclined)
    {
      UnsuscribeScenario(scenario);
      Failure.SafeInvoke(this, playerDeclined);
    }

    /// <summary>
    /// The price is the next level's, in the resource named on the current level, as the info
    /// window shows it.
    /// </summary>
    private void SpendResources(TbCatalogItemContainer catalogItem, TbCatalogItemContainer nextItem)
    {
      if (spendResourceScenario == null)
      {
        Debug.LogError("SpendResourceScenario reference missing!", this);
        Failure.SafeInvoke(this, false);
        return;
      }

      spendResourceScenario.Succeed += OnSpendResourceSucceed;
      spendResourceScenario.Failed += OnSpendResourceFailed;
      spendResourceScenario.StartScenario(catalogItem.BuildPriceResourceType, nextItem.BuildPrice);
    }

    private void OnSpendResourceSucceed(UISpendResourceScenario scenario, bool crystalsUsed)
    {
      UnsuscribeScenario(scenario);
      // The server tops up the missing resources with the crystals paid when crystalsUsed is set.
      BuildingProcessScenario.Instance.StartUpgrade(tileComponent.CatalogId, tileComponent.Id, crystalsUsed);
      Success.SafeInvoke(this);
    }

    private void OnSpendResourceFailed(UISpendResourceScenario scenario, bool conversionTried, bool intendedFail)
    {
      UnsuscribeScenario(scenario);
      Failure.SafeInvoke(this, intendedFail);
    }

    private void UnsuscribeScenario(UIReleaseBuilderScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Succeed -= OnReleaseBuilderSucceed;
        scenario.Failed -= OnReleaseBuilderFailed;
      }
    }

    private void UnsuscribeScenario(UISpendResourceScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Succeed -= OnSpendResourceSucceed;
        scenario.Failed -= OnSpendResourceFailed;
      }
    }

    private void OnDisable()
    {
      UnsuscribeScenario(releaseBuilderScenario);
      UnsuscribeScenario(spendResourceScenario);
    }
  }
}
