// Stand-in for NGUI (UIProgressBar): not the real library. Keeps its value (0 to 1); a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float _value = 1f;

    public float value
    {
        get { return _value; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            if (_value == clamped)
            {
                return;
            }

            _value = clamped;
            EventDelegate.Execute(onChange);
        }
    }
}
