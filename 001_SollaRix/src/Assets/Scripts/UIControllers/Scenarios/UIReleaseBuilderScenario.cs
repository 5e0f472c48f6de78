using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.Credentials;
using SollaRix.Services.Containers.TowerBuildings.Catalog;
using SollaRix.Services.Containers.TowerBuildings.Develop;
using SollaRix.Services.Gems;
using SollaRix.Client.Analytics;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий ускорения строительства за счет кристаллов.
  /// </summary>
  public sealed class UIReleaseBuilderScenario : MonoBehaviour
  {
    /// <summary>
    /// Контроллер сценария оплаты недостающего количества кристаллов.
    /// </summary>
    [SerializeField]
    private UIPayWithCrystalsScenario payWithCrystalsScenario;

    /// <summary>
    /// Счетчик требуемого числа кристаллов.
    /// </summary>
    private BuildTimeInGemsCounter requiredCrystalsCounter;

    /// <summary>
    /// Добавляет слушателя событий в сценарии {@link #payWithCrystalsScenario} и
    /// запускает его. Если контейнер строительства равен null или отсутствует ссылка
    /// на сценарий оплаты, то событие провала возникает с причиной, когда ссылка равна null.
    /// </summary>
    /// <param name="container">Строительство.</param>
    public void StartSceanrio(TBDevContainer container)
    {
      // A null container or missing payment scenario fails at once with false.
      if (container != null && payWithCrystalsScenario != null)
      {
        // The counter prices the remaining build time each time it is read, so the price reflects
        // time left at the moment of paying.
        requiredCrystalsCounter = new BuildTimeInGemsCounter(container);
        payWithCrystalsScenario.Failed += OnReleaseBuilderFailed;
        payWithCrystalsScenario.Succeed += OnReleaseBuilderSucceded;
        payWithCrystalsScenario.StartScenario(requiredCrystalsCounter);
      }
      else
      {
        Failed.SafeInvoke(this, false);
      }
    }

    /// <summary>
    /// Событие провала при оплате недостающего числа кристаллов.
    /// </summary>
    /// <param name="scenario">Сценарий, в котором возникло событие.</param>
    /// <param name="usedCrystals">Флаг указывнает на то, были ли пущены в расход кристаллы.</param>
    private void OnReleaseBuilderFailed(UIPayWithCrystalsScenario scenario, bool usedCrystals)
    {
      UnsuscribeScenario(scenario);
      // Flag is inverted: the payment scenario reports true when a spend was attempted, and this
      // event reports false in that case.
      Failed.SafeInvoke(this, !usedCrystals);
    }

    /// <summary>
    /// Обработка успешного завершения сценария.
    /// </summary>
    /// <param name="scenario">Сценарий, в котором произошло событие.</param>
    private void OnReleaseBuilderSucceded(UIPayWithCrystalsScenario scenario)
    {
      UnsuscribeScenario(scenario);
      var dev = requiredCrystalsCounter.Container;
      // Crystals have already been spent by this point, so a missing catalog item reports failure
      // after payment.
      var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(dev.TowerBuildingId);
      if (catalogItem == null)
      {
        Debug.LogError(string.Format("ReleaseBuilder: No catalog item found for {0}", dev.TowerBuildingId));
        Failed.SafeInvoke(this, false);
        return;
      }

      // Statistics read BuildTimeRemains after the instant finish, so the reported Amount depends
      // on whether that call changes the container.
      BuildingProcessScenario.Instance.InstantFinishBuilding(dev.TowerBuildingId, dev.ClientId);
      // Count is read again here and may differ from the amount charged if build time kept
      // running.
      SendStatistics(requiredCrystalsCounter.Count, dev, PlayerIdentityScenario.Instance.Player, catalogItem);
      Succeed.SafeInvoke(this);
    }

    /// <summary>
    /// Отписка от событий сценария.
    /// </summary>
    /// <param name="scenario">Сценарий, от которого необходимо отписаться.</param>
    private void UnsuscribeScenario(UIPayWithCrystalsScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Failed -= OnReleaseBuilderFailed;
        scenario.Succeed -= OnReleaseBuilderSucceded;
      }
    }

    /// <summary>
    /// Событие успешно завершения сценария.
    /// </summary>
    public event Action<UIReleaseBuilderScenario> Succeed;

    /// <summary>
    /// Событие провала сценария.
    /// </summary>
    public event Action<UIReleaseBuilderScenario, bool> Failed;

    /// <summary>
    /// Only unsubscribes; a payment box already open stays under the payment scenario's control.
    /// </summary>
    private void OnDisable()
    {
      UnsuscribeScenario(payWithCrystalsScenario);
    }

    private void SendStatistics(int crystals, TBDevContainer dev, PlayerContainer player, TbCatalogItemContainer catalogItem)
    {
      if (dev != null && player != null && catalogItem != null)
      {
        StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Crystals_spend, new System.Collections.Generic.Dictionary<string, string>()
	          {
	              {"Item", catalogItem.Title},
	              {"Cost", crystals.ToString("F0")},
	              {"Amount", dev.BuildTimeRemains.TotalSeconds.ToString("F0")},
	              {"Player_Level", player.CurrentLevel.ToString()},
                {"TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString()}
            });
      }
    }

    /// <summary>
    /// Счетчик требуемого колчетсва кристаллов.
    /// </summary>
    private sealed class BuildTimeInGemsCounter : ICounter
    {
      private readonly TBDevContainer container;

      public BuildTimeInGemsCounter(TBDevContainer container)
      {
        this.container = container;
      }

      int ICounter.Count
      {
        get { return Count; }
      }

      public TBDevContainer Container
      {
        get { return container; }
      }

      public int Count
      {
        // Recomputed on every read from remaining time and the price levels, so repeated reads can
        // give different values.
        get { return GemsMath.ConvertToGems(container.BuildTimeRemains, ReferenceDataScenario.Instance.GemsTimePriceLevels); }
      }
    }
  }
}
