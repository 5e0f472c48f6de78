/*
 * Exposes three boost labels as text properties on top of the rotate and info controls. When a
 * label is unassigned, its getter returns an empty string and its setter logs an error instead of
 * throwing.
 */
using SollaRix.Client.UI.ContextUI.SubControllers;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public sealed class BoostableContextUIController : UltimateContextUIController
  {
    public UILabel BoostTimeLabel;
    public UILabel BoostPriceLabel;
    public UILabel BoostRemainsLabel;

    /// <summary>
    /// Read and write the time label, e.g. setting "5m" writes it straight to the label's text.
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
  }
}
