/*
 * Adds a functional button to the info and upgrade buttons. Start checks this reference first,
 * then the base checks run, so wiring happens for the info button, then upgrade, then functional.
 * Any missing reference leaves all of them unwired. FunctionalClick is raised only when something
 * is subscribed.
 */
using Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers;
using System;

namespace SollaRix.Client.UI.ContextUI.SubControllers
{
  public sealed class FunctionalContextUIController : BaseContextUIController
  {
    public UIButtonController FunctionalButtonController;

    public event Action FunctionalClick;

    protected override void Start()
    {
      if (FunctionalButtonController == null)
      {
        UnityEngine.Debug.LogError("FunctionalButtonController reference missing", this);
        return;
      }

      base.Start();

      FunctionalButtonController.Click += FunctionalButtonControllerOnClick;
    }

    protected override void OnDestroy()
    {
      FunctionalButtonController.Click -= FunctionalButtonControllerOnClick;

      base.OnDestroy();
    }

    private void FunctionalButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (FunctionalClick != null)
      {
        FunctionalClick();
      }
    }
  }
}
