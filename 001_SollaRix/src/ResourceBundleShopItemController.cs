/*
 * Sells a share of a resource's storage capacity for gems. ItemAmount is a percentage of capacity,
 * and Item is the name of a ResourceTypes member. UpdateData shows the gem price and enables the
 * item only when enough free storage exists. A click starts the pay-with-crystals scenario. On
 * success, the amount is added locally, the UI is refreshed and the purchase is sent to the
 * server. On failure or disable, the handlers are detached and, after a result, the section
 * closes.
 */
using System;
using System.Globalization;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client;
using SollaRix.Client.Network;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services;
using SollaRix.Services.Enums;
using UnityEngine;

public sealed class ResourceBundleShopItemController : ShopItemController
{
    [SerializeField]
    private UIPurchaceResourceAmountForCrystalsScenario payWithCrystalsScenario;

    /// <summary>
    /// Detaches handlers if the object is disabled while a payment is still in progress.
    /// </summary>
    private void OnDisable()
    {
        UnsuscribeScenario(payWithCrystalsScenario);
    }

    /// <summary>
    /// Worked example: capacity 5000 and ItemAmount 50 give proportion 0.5 and amount 2500. The
    /// item is active only if 5000 minus current is at least 2500. Enum.Parse throws if Item is not
    /// a ResourceTypes name.
    /// </summary>
    protected override void UpdateData()
    {
        var resourceType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var proportion = ItemAmount/100f;
        var capacity = resources.GetCapacity(resourceType);
        var current = resources.Get(resourceType);
        var amount = (int) (capacity*proportion);
        var price = resources.Convert(amount, ResourceTypes.Gems);
        PriceLabel.text = price.ToString(CultureInfo.InvariantCulture);
        IsActive = capacity - current >= amount;
    }

    /// <summary>
    /// Recomputes amount and price from the current capacity instead of reusing the values shown on
    /// the label.
    /// </summary>
    protected override void OnItemClicked()
    {

        var resourceType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var proportion = ItemAmount/100f;
        var capacity = resources.GetCapacity(resourceType);
        var amount = (int) (capacity*proportion);
        var crystalResourceType = ResourceTypes.Gems;
        var price = resources.Convert(amount, crystalResourceType);

        // Handlers are attached before StartScenario, so a result that arrives during the start
        // call is still handled.
        if (payWithCrystalsScenario)
        {

            payWithCrystalsScenario.Succeed += OnPayWithCrystalsSucceed;
            payWithCrystalsScenario.Failed += OnPayWithCrystalsFailed;
            payWithCrystalsScenario.StartScenario(amount, resourceType, price);

        }
        else
        {
            Debug.LogError("PayWithCrystalsScenario reference missing!", this);
        }
    }

    private void OnPayWithCrystalsFailed(UIPayWithCrystalsScenario scenario,bool crystalsFailed)
    {
        UnsuscribeScenario(scenario);
        CloseSection();
    }

    /// <summary>
    /// Unsubscribes first, so one payment result is handled only once.
    /// </summary>
    private void OnPayWithCrystalsSucceed(UIPayWithCrystalsScenario scenario)
    {
        UnsuscribeScenario(scenario);

        var resType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var proportion = ItemAmount/100f;
        var capacity = resources.GetCapacity(resType);
        // Recomputed from the capacity at the moment the payment succeeds.
        var amount = (int) (capacity*proportion);

        var crystalResourceType = ResourceTypes.Gems;
        var crystalsPrice = resources.Convert(amount, crystalResourceType);
        resources.Add(resType, amount);
        PlayerCastle.ShowPlayerData();
        // The server receives the fraction of capacity (for example 0.5), not the absolute amount,
        // together with the gem price.
        NetworkLogic.Instance.Resources.PurchaseResources(resType, proportion, crystalsPrice);
        CloseSection();
    }

    private void UnsuscribeScenario(UIPayWithCrystalsScenario scenario)
    {
        if (scenario != null)
        {
            scenario.Failed -= OnPayWithCrystalsFailed;
            scenario.Succeed -= OnPayWithCrystalsSucceed;
        }
    }
}
