/*
 * Root of the context sub-controllers: it wires the info button and raises InfoClick. Derived
 * classes override Start, check their own references and then call this Start, so a missing
 * reference at any level stops all wiring.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.UIScreens.Builder.ContextUI.SubControllers
{
  public class InformationContextUIController : MonoBehaviour
  {
    public UIButtonController InfoButtonController;

    public event Action InfoClick;

    protected virtual void Start()
    {
      if (InfoButtonController == null)
      {
        UnityEngine.Debug.LogError("InfoButtonController reference missing", this);
        return;
      }

      InfoButtonController.Click += InfoButtonControllerOnClick;
    }

    protected virtual void OnDestroy()
    {
      InfoButtonController.Click -= InfoButtonControllerOnClick;
    }

    /// <summary>
    /// Protected so derived controllers can reuse the same forwarding.
    /// </summary>
    protected void InfoButtonControllerOnClick(UIButtonController uiButtonController)
    {
      if (InfoClick != null)
      {
        InfoClick();
      }
    }
  }
}
