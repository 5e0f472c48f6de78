using System;
using SollaRix.Client.Extensions;
using SollaRix.Client.Model;
using SollaRix.Client.UI;
using SollaRix.Services.Enums;
using UnityEngine;

namespace Assets.Scripts.UIControllers.Scenarios
{
  /// <summary>
  /// Сценарий списания ресурса.
  /// Crystals go through UISpendCrystalsScenario. Gold or elixir the player holds is taken at once;
  /// a shortfall is offered for crystals, and when it is bought everything held of that resource is
  /// taken too (the server tops the rest up with the crystals paid).
  /// </summary>
  public sealed class UISpendResourceScenario : MonoBehaviour
  {
    /// <summary>
    /// Сценарий списания кристаллов, used when the price itself is in crystals.
    /// </summary>
    [SerializeField]
    private UISpendCrystalsScenario spendCrystalsScenario;

    /// <summary>
    /// Сценарий покупки недостающего количества ресурса за кристаллы.
    /// </summary>
    [SerializeField]
    private UIPurchaceResourceAmountForCrystalsScenario purchaseResourceScenario;

    /// <summary>
    /// Доступные для игрока ресурсы.
    /// </summary>
    private readonly IPlayerResources resources = PlayerModel.Instance.Resources;

    private ResourceTypes resourceType;
    private int resourceAmount;

    /// <summary>
    /// The flag is true when crystals bought the missing part of the price, so the server must top
    /// the resource up; paying in crystals directly reports false.
    /// </summary>
    public event Action<UISpendResourceScenario, bool> Succeed;

    /// <summary>
    /// Flags: conversion tried (the player agreed to buy the shortfall but lacked crystals), and
    /// intended fail (the player declined). Nothing is taken on failure.
    /// </summary>
    public event Action<UISpendResourceScenario, bool, bool> Failed;


    /// <summary>
    /// Списание со счета игрока указанного количества ресурса.
    /// </summary>
    /// <param name="type">Тип ресурса.</param>
    /// <param name="count">Количество ресурса.</param>
    public void StartScenario(ResourceTypes type, int count)
    {
      resourceType = type;
      resourceAmount = count;
      Debug.Log(string.Format("Trying to spend {0} of {1}.", count, type), this);

      if (type == ResourceTypes.Gems)
      {
        if (spendCrystalsScenario == null)
        {
          Debug.LogError("SpendCrystalsScenario reference missing!", this);
          Failed.SafeInvoke(this, false, false);
          return;
        }
        spendCrystalsScenario.Succeed += OnSpendCrystalsSucceded;
        spendCrystalsScenario.Failed += OnSpendCrystalsFailed;
        spendCrystalsScenario.StartScenario(count);
        return;
      }

      // A free price costs nothing and always succeeds, as in UISpendCrystalsScenario.
      if (count <= 0)
      {
        Succeed.SafeInvoke(this, false);
        return;
      }

      // An equal amount is enough.
      var amount = resources.Get(type);
      if (amount >= count)
      {
        resources.Discard(type, count);
        Debug.Log(string.Format("Spent {0} of {1}.", count, type), this);
        Succeed.SafeInvoke(this, false);
        return;
      }

      // A price above what the storages can hold is refused, as on applying city edits: the
      // storages must be upgraded first.
      if (count > resources.GetCapacity(type))
      {
        Debug.Log(string.Format("Storages can't hold {0} of {1}.", count, type), this);
        if (GameUI.Instance != null && GameUI.NotificationLabelComponent != null)
        {
          GameUI.NotificationLabelComponent.Display(NotificationLabelComponent.ErrorType.LowlevelStorages, type.ToString());
        }
        Failed.SafeInvoke(this, false, false);
        return;
      }

      // The shortfall is priced in crystals; e.g. price 500 with 300 held offers 200 for crystals.
      var missing = count - amount;
      var crystals = resources.Convert(missing, ResourceTypes.Gems);
      if (crystals <= 0 || purchaseResourceScenario == null)
      {
        Debug.LogError(string.Format("Can't offer {0} of {1} for crystals.", missing, type), this);
        Failed.SafeInvoke(this, false, false);
        return;
      }

      Debug.Log(string.Format("Not enough {0}: {1} missing, offered for {2} crystals.", type, missing, crystals), this);
      purchaseResourceScenario.Succeed += OnPurchaseSucceded;
      purchaseResourceScenario.Failed += OnPurchaseFailed;
      purchaseResourceScenario.StartScenario(missing, type, crystals);
    }

    private void OnSpendCrystalsSucceded(UISpendCrystalsScenario scenario)
    {
      UnsuscribeScenario(scenario);
      Succeed.SafeInvoke(this, false);
    }

    private void OnSpendCrystalsFailed(UISpendCrystalsScenario scenario, bool intendedFail)
    {
      UnsuscribeScenario(scenario);
      // The crystals scenario offers the shop itself, so no conversion is reported.
      Failed.SafeInvoke(this, false, intendedFail);
    }

    private void OnPurchaseSucceded(UIPayWithCrystalsScenario scenario)
    {
      UnsuscribeScenario(scenario);
      // Crystals for the shortfall are already taken; what is held of the resource goes too.
      var amount = Math.Min(resources.Get(resourceType), resourceAmount);
      if (amount > 0)
      {
        resources.Discard(resourceType, amount);
      }
      Debug.Log(string.Format("Spent {0} of {1}, the rest paid with crystals.", amount, resourceType), this);
      Succeed.SafeInvoke(this, true);
    }

    private void OnPurchaseFailed(UIPayWithCrystalsScenario scenario, bool crystalsSpendTried)
    {
      UnsuscribeScenario(scenario);
      // false from the pay scenario means the player declined the offer.
      Failed.SafeInvoke(this, crystalsSpendTried, !crystalsSpendTried);
    }

    private void UnsuscribeScenario(UISpendCrystalsScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Succeed -= OnSpendCrystalsSucceded;
        scenario.Failed -= OnSpendCrystalsFailed;
      }
    }

    private void UnsuscribeScenario(UIPayWithCrystalsScenario scenario)
    {
      if (scenario != null)
      {
        scenario.Succeed -= OnPurchaseSucceded;
        scenario.Failed -= OnPurchaseFailed;
      }
    }

    /// <summary>
    /// A disabled scenario neither charges nor reports later.
    /// </summary>
    private void OnDisable()
    {
      UnsuscribeScenario(spendCrystalsScenario);
      UnsuscribeScenario(purchaseResourceScenario);
    }
  }
}
