// Stand-in for NGUI (UIToggle): not the real library. Keeps its state; a change runs onChange, and a click flips it;
// one that startsActive turns on (running onChange) when it starts. The toggles of one group (other than 0) exclude
// each other: one turned on turns the others off, and the one that is on stays on when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    private static readonly List<UIToggle> s_Toggles = new List<UIToggle>();

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public int group;

    public bool startsActive;

    private bool _value;

    public bool value
    {
        get { return _value; }
        set
        {
            if (_value == value || !value && group != 0)
            {
                return;
            }

            Set(value);
        }
    }

    private void Set(bool state)
    {
        _value = state;
        if (state && group != 0)
        {
            foreach (UIToggle other in s_Toggles.ToArray())
            {
                if (other != this && other.group == group && other._value)
                {
                    other.Set(false);
                }
            }
        }
        EventDelegate.Execute(onChange);
    }

    private void Awake()
    {
        s_Toggles.Add(this);
    }

    private void OnDestroy()
    {
        s_Toggles.Remove(this);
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
