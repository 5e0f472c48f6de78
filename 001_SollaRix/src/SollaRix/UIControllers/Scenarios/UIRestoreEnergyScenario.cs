using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Model;
using UnityEngine;

namespace SollaRix.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий восстановления энергии за счет покупки кристаллами.
  /// </summary>
  public sealed class UIRestoreEnergyScenario : MonoBehaviour
  {
    /// <summary>
    /// Must be assigned; otherwise StartSceanrio only logs an error and nothing is shown.
    /// </summary>
    [SerializeField]
		private UIPayWithCrystalsScenario payWithCrystalsScenario;

    /// <summary>
    /// Информация об энергии игрока.
    /// </summary>
    private readonly IPlayerEnergy playerEnergy = PlayerModel.Instance.Energy;

    /// <summary>
    /// Подписывается на событие завершения сценария оплаты кристаллами и
    /// запускает сценарий оплаты кристаллами. Если сценарий оплаты кристаллами не
    /// проинициализирован, то выводит ошибку.
    /// </summary>
    public void StartSceanrio()
    {
      if (payWithCrystalsScenario != null)
      {
        payWithCrystalsScenario.Failed += OnSpendResourceFailed;
				payWithCrystalsScenario.Succeed += OnSpendResourceSucceded;
				// The counter is built from live energy data, so the price reflects the energy
				// lacking when the player accepts.
				payWithCrystalsScenario.StartScenario(new PlayerEnergyLackInCrystalsCounter(playerEnergy));
      }
      else
      {
        Debug.LogError("UIRestoreEnergyScenario: payWithCrystalsScenario is not initialized");
      }
    }

    /// <summary>
    /// Обработка провала оплаты.
    /// </summary>
    /// <param name="scenario">Сценарий, в котором произошло событие.</param>
    /// <param name="conversionTried">Признак того, была ли попытка оплаты.</param>
    private void OnSpendResourceFailed(UIPayWithCrystalsScenario scenario, bool conversionTried)
    {
      // No retry or message here; the payment scenario has already informed the player.
      UnsuscribeScenario(scenario);
    }

    /// <summary>
    /// Обработка успешного завершения сценария.
    /// </summary>
    /// <param name="scenario">Сценарий, в котором произошло событие.</param>
    private void OnSpendResourceSucceded(UIPayWithCrystalsScenario scenario)
    {
      UnsuscribeScenario(scenario);
      // Energy is restored only after crystals are confirmed spent.
      playerEnergy.Restore();
    }

    /// <summary>
    /// Отписка от событий сценария.
    /// </summary>
    /// <param name="scenario">Сценарий, от которого необходмо отписаться.</param>
    private void UnsuscribeScenario(UIPayWithCrystalsScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Failed -= OnSpendResourceFailed;
        scenario.Succeed -= OnSpendResourceSucceded;
      }
    }

    /// <summary>
    /// Prevents a payment completing after disable from restoring energy through stale handlers.
    /// </summary>
    private void OnDisable()
    {
      UnsuscribeScenario(payWithCrystalsScenario);
    }
  }
}
