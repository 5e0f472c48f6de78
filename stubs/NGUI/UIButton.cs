// Stand-in for NGUI (UIButton): not the real library. A click reaches it as the OnClick message (UICamera.Click
// sends it, as NGUI's camera does on a tap) and runs onClick while the button is enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool _isEnabled = true;

    public bool isEnabled
    {
        get { return enabled && _isEnabled; }
        set { _isEnabled = value; }
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled)
        {
            return;
        }

        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}
