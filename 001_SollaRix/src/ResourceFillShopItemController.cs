/*
 * Sells the missing part of a resource's storage, filling it up to capacity for gems. Item names a
 * ResourceTypes member. The price is the gem conversion of capacity minus current. A click starts
 * the pay-with-crystals scenario. Success adds the amount locally, refreshes the castle display,
 * reports the purchase with a fraction of 1, closes the section and sends a crystals-spent
 * analytics event. Failure detaches the handlers and closes the section.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Analytics;
using SollaRix.Client.Network;
using SollaRix.Client.Network.Scenarios;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services;
using SollaRix.Services.Enums;
using UnityEngine;

public sealed class ResourceFillShopItemController : ShopItemController
{
	[SerializeField]
	private UIPurchaceResourceAmountForCrystalsScenario payWithCrystalsScenario;

    private void OnDisable()
    {
        UnsuscribeScenario(payWithCrystalsScenario);
    }

    /// <summary>
    /// Example: capacity 5000 and current 3200 give an amount of 1800 and the gem price of 1800.
    /// The item is active only while the storage is not full.
    /// </summary>
    protected override void UpdateData()
    {
        var resourceType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var capacity = resources.GetCapacity(resourceType);
        var current = resources.Get(resourceType);
        var amount = capacity - current;

        var crystalsResourceType = ResourceTypes.Gems;
        var price = resources.Convert(amount, crystalsResourceType);

        IsActive = amount > 0;
        PriceLabel.text = price.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Uses the same formula as UpdateData, based on the values at click time.
    /// </summary>
    protected override void OnItemClicked()
    {
		var resourceType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var capacity = resources.GetCapacity(resourceType);
        var current = resources.Get(resourceType);
        var amount = capacity - current;
        var crystalsResourceType = ResourceTypes.Gems;
        var price = resources.Convert(amount, crystalsResourceType);

		// The scenario reference comes from the inspector. Without it the click only logs an
		// error.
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

    private void OnPayWithCrystalsFailed(UIPayWithCrystalsScenario scenario, bool crystalsFailed)
    {
        UnsuscribeScenario(scenario);
        CloseSection();
    }

    /// <summary>
    /// Detaches first, then recomputes the missing amount from the state at success time, which can
    /// differ from the amount shown at click time.
    /// </summary>
    private void OnPayWithCrystalsSucceed(UIPayWithCrystalsScenario scenario)
    {
        UnsuscribeScenario(scenario);

        var resType = (ResourceTypes) Enum.Parse(typeof (ResourceTypes), Item);
        var capacity = resources.GetCapacity(resType);
        var amount = (int) (capacity -  resources.Get(resType));

        var crystalsResourceType = ResourceTypes.Gems;
        var crystalsPrice = resources.Convert(amount, crystalsResourceType);
        resources.Add(resType, amount);
        PlayerCastle.ShowPlayerData();
		// A fraction of 1 tells the server the whole capacity was filled, while the gem price
		// reflects only the missing part.
		NetworkLogic.Instance.Resources.PurchaseResources(resType, 1, crystalsPrice);
        CloseSection();

		// The analytics payload records the item, gem cost, filled amount, player level and town
		// hall level. Formatting an int with "F0" prints it without decimals.
		var statisticsArgValues = new Dictionary<string, string>
		{
			{ "Item", StatisticsArgValue.ToResourceFillEventValue(resType) },
			{ "Cost", crystalsPrice.ToString() },
			{ "Amount", amount.ToString("F0") },
			{ "Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString() },
			{ "TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString() },
		};

		StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Crystals_spend, statisticsArgValues);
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
