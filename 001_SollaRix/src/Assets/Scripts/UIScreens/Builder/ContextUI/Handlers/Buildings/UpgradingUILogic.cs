/*
 * Runs the context panel for a tile whose build is not finished yet. Handle shows the instant
 * panel, wires its buttons and starts a relay activity that keeps the instant-finish button
 * labelled with the gem price of the remaining build time. An instant click runs the
 * pay-with-crystals scenario; on success it records a crystals-spend statistic and asks the build
 * process to finish at once. A cancel click opens a confirmation box that cancels the upgrade.
 * Handle needs Controller and TileComponent set first, and Cancel undoes what Handle set up.
 */
using Assets.Scripts.UIControllers;
using Assets.Scripts.UIControllers.Scenarios;
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using SollaRix.Client;
using SollaRix.Client.Analytics;
using SollaRix.Client.CityBuilder;
using SollaRix.Client.Extensions;
using SollaRix.Client.GameMap;
using SollaRix.Client.GameMap.MapLoaders.PlayerCastle;
using SollaRix.Client.Mechanics.Bins.Tiles;
using SollaRix.Client.Model;
using SollaRix.Client.Network.Scenarios;
using SollaRix.Client.UI.ContextUI.Handlers;
using static SollaRix.Client.UI.GameUI;
using SollaRix.Services;
using SollaRix.Services.Gems;
using System;
using System.Collections.Generic;
using System.Globalization;
using SollaRix.Services.Containers.TowerBuildings.Develop;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.Handlers.Buildings
{
  public sealed class UpgradingUILogic : ContextUILogic
  {
    /// <summary>
    /// Relay that calls UpdateInstantPriceLabel with the panel and the counter; kept so that a
    /// later Handle or Cancel can stop it.
    /// </summary>
    private IGameLogicActivity _activity;
    /// <summary>
    /// Live price source shared by the relay and the pay scenario started on an instant click; null
    /// after Cancel.
    /// </summary>
    private ICounter _counter;
    private UIMaskedMessageBoxController _crystalsMessageBox;
    /// <summary>
    /// Box stored on a cancel click so that Cancel can detach its handlers if the box is still
    /// subscribed.
    /// </summary>
    private UIMessageBoxController _cancelMessageBox;
    /// <summary>
    /// Tile id copied in Handle, -1 before that; used to look up the build process in both the
    /// counter and the success handler.
    /// </summary>
    private int _id = -1;

    /// <summary>
    /// Claims the tile only while the buildings manager reports its build as unfinished.
    /// </summary>
    public override bool CanHandle(TileComponent tileComponent)
    {
      return !BuildingsManager.Instance.IsBuildFinished(tileComponent);
    }

    public override void Handle()
    {
      Controller.Instant.ContextUI.Initialize(TileComponent);
      _id = TileComponent.Id;

      InstantContextUIComponent ui = Controller.Instant.ContextUI;
      ui.gameObject.SetActive(true);
      ui.InfoClick += OnInfoClick;
      ui.RotateClick += OnRotateClick;
      ui.CancelClick += OnCancelClick;
      ui.InstantClick += OnInstantClick;

      // A repeated Handle stops the previous relay first, otherwise two activities would keep
      // writing the same label.
      if (_activity != null)
        _activity.StopExecution();
      _counter = new BuildTimeRemainsInCrystalsCounter(_id);
      _activity = new RelayActivity<InstantContextUIComponent, ICounter>(ui, _counter)
      {
        Update = UpdateInstantPriceLabel
      };

      _activity.StartExecution();
    }

    public override void Cancel()
    {
      if (_activity != null)
      {
        _activity.StopExecution();
        _activity = null;
      }
      _counter = null;

      InstantContextUIComponent ui = Controller.Instant.ContextUI;
      ui.gameObject.SetActive(false);
      ui.InfoClick -= OnInfoClick;
      ui.RotateClick -= OnRotateClick;
      ui.CancelClick -= OnCancelClick;
      ui.InstantClick -= OnInstantClick;

      if (_cancelMessageBox != null)
      {
        _cancelMessageBox.Closed -= CancelUpgradeMessageBoxOnClosed;
        _cancelMessageBox.Accepted -= CancelUpgradeMessageBoxOnAccepted;
      }

      // Also drops pay-scenario handlers left from an instant click whose scenario had not ended
      // yet.
      UnsuscribeFromScenario(Controller.Instant.UIInstantUpgradeFinish);
    }

    private void UpdateInstantPriceLabel(InstantContextUIComponent ui, ICounter counter)
    {
      if (counter != null)
      {
        // The count is read anew on each update, so the label falls as build time runs down; the
        // invariant culture keeps it independent of the device locale.
        ui.InstantButtonController.Label.text = counter.Count.ToString(CultureInfo.InvariantCulture);
      }
    }

    private void OnInstantClick()
    {
      // Handlers are attached on each click and removed again on the Succeed or Failed path
      // through UnsuscribeFromScenario.
      Controller.Instant.UIInstantUpgradeFinish.Succeed += UiInstantUpgradeFinishOnSucceed;
      Controller.Instant.UIInstantUpgradeFinish.Failed += UiInstantUpgradeFinishOnFailed;

      // Passes the same counter that drives the button label.
      Controller.Instant.UIInstantUpgradeFinish.StartScenario(_counter);
    }

    private void UiInstantUpgradeFinishOnFailed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario, bool b)
    {
      UnsuscribeFromScenario(uiPayWithCrystalsScenario);
    }

    private void UiInstantUpgradeFinishOnSucceed(UIPayWithCrystalsScenario uiPayWithCrystalsScenario)
    {
      TBDevContainer process = BuildingProcessScenario.Instance.GetProcess(_id);
      // The build may have ended during payment; with no process or no time left, no statistic is
      // sent and nothing is finished, but the handlers are still removed.
      if (process != null && process.BuildTimeRemains > System.TimeSpan.Zero)
      {
        var catalogItem = ReferenceDataScenario.Instance.GetCatalogItem(TileComponent.CatalogId);
        if (catalogItem == null)
        {
          UnityEngine.Debug.LogError("CatalogItem not found for " + TileComponent.Type, TileComponent);
          return;
        }

        // The gem cost is recomputed from the remaining time at this moment for the statistic,
        // using the same price levels as the counter.
        int gems = GemsMath.ConvertToGems(process.BuildTimeRemains, ReferenceDataScenario.Instance.GemsTimePriceLevels);
        var player = PlayerIdentityScenario.Instance.Player;
        var time = process.BuildTimeRemains;

        // Amount is the remaining time in whole seconds, e.g. 90.6 seconds is sent as "91".
        StatisticsArgValue.SendEvent(Statistics.Instance, StatisticsEvents.Crystals_spend, new Dictionary<string, string>
				{
					{"Item", "Instant_finish_building"},
					{"Cost", gems.ToString()},
					{ "Amount", time.TotalSeconds.ToString("f0") },
					{"Player_Level", player.CurrentLevel.ToString()},
					{"TH_Level", BuildingProcessScenario.Instance.TownHallLevel.ToString()},
				});

        BuildingProcessScenario.Instance.InstantFinishBuilding(process.TowerBuildingId, process.ClientId);
      }

      UnsuscribeFromScenario(uiPayWithCrystalsScenario);
    }

    /// <summary>
    /// The argument only acts as a null check; when it is not null, the handlers are removed from
    /// the controller's own instant-finish scenario.
    /// </summary>
    private void UnsuscribeFromScenario(UIPayWithCrystalsScenario scenario)
    {
      if (scenario != null)
      {
        Controller.Instant.UIInstantUpgradeFinish.Succeed -= UiInstantUpgradeFinishOnSucceed;
        Controller.Instant.UIInstantUpgradeFinish.Failed -= UiInstantUpgradeFinishOnFailed;
      }
    }

    private void OnCancelClick()
    {
      _cancelMessageBox = Controller.Instant.CancelUpgradeMessageBox;
      Controller.Instant.CancelUpgradeMessageBoxSettings.ApplyTo(_cancelMessageBox);
      _cancelMessageBox.Closed += CancelUpgradeMessageBoxOnClosed;
      _cancelMessageBox.Accepted += CancelUpgradeMessageBoxOnAccepted;
      _cancelMessageBox.Show();
    }

    private void CancelUpgradeMessageBoxOnAccepted(UIMessageBoxController messageBox)
    {
      // The process may have ended while the box was open, so the upgrade is cancelled only if one
      // still exists.
      if (BuildingProcessScenario.Instance.GetProcess(_id) != null)
      {
        CancelUpgrade();
      }
      // Reuses the close handler to detach both handlers and hide the box.
      CancelUpgradeMessageBoxOnClosed(messageBox);
    }

    private void CancelUpgradeMessageBoxOnClosed(UIMessageBoxController messageBox)
    {
      messageBox.Closed -= CancelUpgradeMessageBoxOnClosed;
      messageBox.Accepted -= CancelUpgradeMessageBoxOnAccepted;
      messageBox.Hide();
    }

    private void OnRotateClick()
    {
      Rotate();
    }

    private void OnInfoClick()
    {
      InfoWindow.ShowInfo(TileComponent);
    }
    /// <summary>
    /// Prices the remaining build time of one process in gems for the instant-finish label.
    /// </summary>
    private class BuildTimeRemainsInCrystalsCounter : ICounter
    {
      private readonly TBDevContainer process;

      public BuildTimeRemainsInCrystalsCounter(int buildingProcessId)
      {
        // The process is looked up once here, while Count rereads its remaining time on every
        // read.
        process = BuildingsManager.Instance.GetProcess(buildingProcessId);
      }

      int ICounter.Count
      {
        get
        {
          TimeSpan time = process.BuildTimeRemains;

          // Zero or negative remaining time costs 0 gems, so a build that has just finished shows
          // 0.
          if (time > TimeSpan.Zero)
          {
            return GemsMath.ConvertToGems(time, ReferenceDataScenario.Instance.GemsTimePriceLevels);
          }
          else
          {
            return 0;
          }
        }
      }
    }
  }
}
