/*
 * Sells a castle shield for gems, using ItemAmount as the shield entry id. UpdateData shows the
 * price, duration and cooldown, and offers the shield only when the player's cooldown for that id
 * has run out. While cooling down the component stays enabled, so Update rechecks every frame and
 * refreshes the countdown. A click hands the gem price to the pay-with-crystals scenario, and
 * either callback unsubscribes both handlers. On success the shield is bought through
 * ShieldManager, the section closes and a crystal-spend statistic is sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.UIControllers.Scenarios;
using SollaRix.Client.Analytics;
using SollaRix.Client.Collections.Syncronized;
using SollaRix.Client.Extensions;
using SollaRix.Client.Mechanics.Shield;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Services.Containers.References.Shield;
using SollaRix.Services.Enums;
using UnityEngine;

public sealed class CastleShieldShopItemController : ShopItemController
{
    [SerializeField]
    private UIPayWithCrystalsScenario payWithCrystalsScenario;

    protected override void UpdateData()
    {
        var timeSpanId = ItemAmount;
        var shieldEntry = ReferenceDataScenario.Instance.GetShieldEntry(timeSpanId);
        if (shieldEntry == null)
        {
            Debug.LogError("Shield entry not found for id " + timeSpanId, this);
            return;
        }

        var player = PlayerIdentityScenario.Instance.Player;
        var timeRemaining = TimeSpan.Zero;
        // No cooldown item means no cooldown, so timeRemaining stays zero and the shield is
        // offered.
        var cooldownItem = player.ShieldCooldownRemainsList.GetCooldownItem(timeSpanId);
        if (cooldownItem != null)
        {
            timeRemaining = cooldownItem.CooldownTimeSpan;
        }

        PriceLabel.text = shieldEntry.PriceInGems.ToString(CultureInfo.InvariantCulture);
        PriceLabel.color = resources.CanDiscard(ResourceTypes.Gems, shieldEntry.PriceInGems)
            ? ShopController.ItemAvailableColor
            : ShopController.ItemUnavailableColor;
        BuildTimeLabel.text = shieldEntry.DurationSpan.ToUIString();
        AmountLabel.text = shieldEntry.CooldownSpan.ToUIString();

        // Zero or negative remaining time counts as ready.
        IsActive = timeRemaining <= TimeSpan.Zero;
        if (IsActive)
        {
            ShowPrices();
        }
        else
        {
            SetShieldCooldown(timeRemaining);
            ShowUpgradeTownHall();
        }

        // Enabled only while cooling down, which turns on per-frame Update polling. Once the
        // cooldown reaches zero, Update calls UpdateData, which sets enabled back to false.
        enabled = !IsActive;
    }

    private void OnEnable()
    {
        if (payWithCrystalsScenario == null)
        {
            Debug.LogError("payWithCrystalsScenario is not initialized!");
        }
    }

    /// <summary>
    /// Removes the payment handlers whenever the component is disabled or its object deactivated.
    /// </summary>
    private void OnDisable()
    {
        UnsuscribeScenario(payWithCrystalsScenario);
    }

    /// <summary>
    /// Repeats UpdateData's cooldown lookup each frame while enabled. It only refreshes the
    /// countdown until the time runs out, then does one full UpdateData.
    /// </summary>
    private void Update()
    {
        var timeSpanId = ItemAmount;
        var player = PlayerIdentityScenario.Instance.Player;
        TimeSpan timeRemaining = TimeSpan.Zero;
        var cooldownItem = player.ShieldCooldownRemainsList.GetCooldownItem(timeSpanId);
        if (cooldownItem != null)
        {
            timeRemaining = cooldownItem.CooldownTimeSpan;
        }

        if (timeRemaining <= TimeSpan.Zero)
            UpdateData();
        else
    	    SetShieldCooldown(timeRemaining);
    }

    protected override void OnItemClicked()
    {
        var shield = ReferenceDataScenario.Instance.GetShieldEntry(ItemAmount);
        if (shield == null)
        {
            Debug.LogError("Shield entry not found for id " + ItemAmount, this);
            return;
        }

        if (payWithCrystalsScenario)
        {
            // Subscribed on each click; both callbacks remove both handlers before doing anything
            // else.
            payWithCrystalsScenario.Succeed += OnPayWithCrystalsSucceed;
            payWithCrystalsScenario.Failed += OnPayWithCrystalsFailed;
            payWithCrystalsScenario.StartScenario(shield.PriceInGems);
        }
        else
        {
            Debug.LogError("spendResourceScenario is not initialized!");
        }
    }

    private void OnPayWithCrystalsFailed(UIPayWithCrystalsScenario scenario, bool crystalsFailed)
    {
        UnsuscribeScenario(scenario);
        CloseSection();
    }

    private void OnPayWithCrystalsSucceed(UIPayWithCrystalsScenario scenario)
    {
        UnsuscribeScenario(scenario);

        // The entry is looked up again by ItemAmount, not carried over from the click.
        var shield = ReferenceDataScenario.Instance.GetShieldEntry(ItemAmount);
        if (shield == null)
        {
            Debug.LogError("Shield entry not found for id " + ItemAmount, this);
            return;
        }

        ShieldManager.Instance.PurchaseShield(shield);
        CloseSection();
        //Send Statistic Event of shield purchase
        var paramDict = new Dictionary<string, string>();
        paramDict.Add("Item", shield.Title);
        // F0 formats the gem price with no decimal places.
        paramDict.Add("Cost", shield.PriceInGems.ToString("F0"));
        paramDict.Add("Amount", "1");
        paramDict.Add("Player_Level", PlayerIdentityScenario.Instance.Player.CurrentLevel.ToString());
        paramDict.Add("TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString());
        StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Crystals_spend, paramDict);
    }

    /// <summary>
    /// Unsuscribes from the scenario
    /// </summary>
    /// <param name="scenario">Pay with crystal scenario to unsuscribe from</param>
    private void UnsuscribeScenario(UIPayWithCrystalsScenario scenario)
    {
        // The null check lets OnDisable call this when the serialized scenario was never assigned.
        if (scenario != null)
        {
            scenario.Failed -= OnPayWithCrystalsFailed;
            scenario.Succeed -= OnPayWithCrystalsSucceed;
        }
    }
}
