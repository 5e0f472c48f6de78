// Stand-in for NGUI (UIPanel): not the real library. An unclipped panel: it spans the screen around its transform.
using UnityEngine;

public class UIPanel : UIRect
{
    private float _alpha = 1f;

    public override float alpha
    {
        get { return _alpha; }
        set { _alpha = Mathf.Clamp01(value); }
    }

    public override Vector3[] worldCorners
    {
        get { return GetWorldCorners(Screen.width, Screen.height); }
    }
}
