// Stand-in for NGUI (UIToggle): not the real library. Keeps its state; a change runs onChange, and a click flips it;
// one that startsActive turns on (running onChange) when it starts.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public bool startsActive;

    private bool _value;

    public bool value
    {
        get { return _value; }
        set
        {
            if (_value == value)
            {
                return;
            }

            _value = value;
            EventDelegate.Execute(onChange);
        }
    }

    private void Start()
    {
        if (startsActive)
        {
            value = true;
        }
    }

    private void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
