/*
 * The rotatable panel with cancel and instant-finish buttons, used by the upgrading handler. Start
 * checks the instant button and then the cancel button; if either is missing it returns before the
 * base Start, so no button in the chain is wired. Each click is forwarded as an event only when
 * something is subscribed.
 */
using SollaRix.Client.UI.ContextUI.SubControllers;
using System;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public sealed class InstantContextUIComponent : RotatableContextUIController
  {
    public UIButtonController CancelButtonController;
    public UIButtonController InstantButtonController;

    public event Action CancelClick;
    public event Action InstantClick;

    protected override void Start()
    {
      // Checked before the cancel button, so only the first missing reference is logged.
      if (InstantButtonController == null)
      {
        UnityEngine.Debug.LogError("InstantButtonController reference missing", this);
        return;
      }

      if (CancelButtonController == null)
      {
        UnityEngine.Debug.LogError("CancelButtonController reference missing", this);
        return;
      }

      base.Start();

      InstantButtonController.Click += InstantButtonControllerOnClick;
      CancelButtonController.Click += CancelButtonControllerOnClick;
    }

    protected override void OnDestroy()
    {
      InstantButtonController.Click -= InstantButtonControllerOnClick;
      CancelButtonController.Click -= CancelButtonControllerOnClick;

      base.OnDestroy();
    }

    private void CancelButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (CancelClick != null)
      {
        CancelClick();
      }
    }

    private void InstantButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (InstantClick != null)
      {
        InstantClick();
      }
    }
  }
}
