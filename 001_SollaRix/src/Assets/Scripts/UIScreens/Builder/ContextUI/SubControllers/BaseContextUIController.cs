/*
 * Adds an upgrade button to the info button. Start checks its own reference before calling the
 * base Start, so a missing upgrade button leaves the info button unwired as well. Clicks are
 * raised as UpgradeClick only when something is subscribed.
 */
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using System;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public class BaseContextUIController : InformationContextUIController
  {
    public UIButtonController UpgradeButtonController;
    
    public event Action UpgradeClick;

    protected override void Start()
    {
      // Returning here skips base.Start, so no button in the chain gets wired.
      if (UpgradeButtonController == null)
      {
        UnityEngine.Debug.LogError("UpgradeButtonController reference missing", this);
        return;
      }

      base.Start();

      UpgradeButtonController.Click += UpgradeButtonControllerOnClick;
    }

    protected override void OnDestroy()
    {
      UpgradeButtonController.Click -= UpgradeButtonControllerOnClick;

      base.OnDestroy();
    }

    private void UpgradeButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (UpgradeClick != null)
      {
        UpgradeClick();
      }
    }
  }
}
