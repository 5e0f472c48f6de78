/*
 * Adds an upgrade button to a rotatable controller. Start checks this reference before calling the
 * base Start, so a missing button leaves the whole chain unwired. Clicks reach UpgradeClick only
 * when something is subscribed.
 */
using System;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public class CommonContextUIController : RotatableContextUIController
  {
    public UIButtonController UpgradeButtonController;

    public event Action UpgradeClick;

    protected override void Start()
    {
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
