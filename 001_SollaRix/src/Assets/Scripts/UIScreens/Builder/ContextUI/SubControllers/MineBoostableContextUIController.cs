/*
 * The mine panel with a boost button and three boost labels. Start checks the boost button before
 * calling the mine controller's Start, so a missing boost button leaves every button in the chain
 * unwired. The label properties return an empty string for an unassigned label and log an error
 * instead of throwing when one is set. BoostClick is raised only when something is subscribed.
 */
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers.Mines;
using System;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public sealed class MineBoostableContextUIController : MineContextUIController
  {
    /// <summary>
    /// Checked in Start; a null value stops the inherited wiring too.
    /// </summary>
    public UIButtonController BoostButtonController;
    public UILabel BoostTimeLabel;
    public UILabel BoostPriceLabel;
    public UILabel BoostRemainsLabel;

    public event Action BoostClick;

    /// <summary>
    /// Boost duration text; reads the label back or returns an empty string when it is missing.
    /// </summary>
    public string BoostTime
    {
      get { return BoostTimeLabel != null ? BoostTimeLabel.text : string.Empty; }
      set
      {
        if (BoostTimeLabel != null)
        {
          BoostTimeLabel.text = value;
        }
        else
        {
          Debug.LogError("BoostTimeLabel reference missing", this);
        }
      }
    }

    public string BoostPrice
    {
      get { return BoostPriceLabel != null ? BoostPriceLabel.text : string.Empty; }
      set
      {
        if (BoostPriceLabel != null)
        {
          BoostPriceLabel.text = value;
        }
        else
        {
          Debug.LogError("BoostPriceLabel reference missing", this);
        }
      }
    }

    /// <summary>
    /// Remaining boost time text, guarded the same way as the other labels.
    /// </summary>
    public string BoostRemains
    {
      get { return BoostRemainsLabel != null ? BoostRemainsLabel.text : string.Empty; }
      set
      {
        if (BoostRemainsLabel != null)
        {
          BoostRemainsLabel.text = value;
        }
        else
        {
          Debug.LogError("BoostRemainsLabel reference missing", this);
        }
      }
    }

    protected override void Start()
    {
      if (BoostButtonController == null)
      {
        UnityEngine.Debug.LogError("BoostButtonController reference missing", this);
        return;
      }

      base.Start();

      BoostButtonController.Click += BoostButtonControllerOnClick;
    }

    protected override void OnDestroy()
    {
      BoostButtonController.Click -= BoostButtonControllerOnClick;

      base.OnDestroy();
    }

    /// <summary>
    /// Forwards the button click without the controller argument.
    /// </summary>
    private void BoostButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (BoostClick != null)
      {
        BoostClick();
      }
    }
  }
}
