// Stand-in for NGUI (UIBasicSprite): not the real library. Keeps the sprite type and fill amount.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
    }

    public Type type = Type.Simple;

    private float _fillAmount = 1f;

    /// <summary>
    /// 0 to 1.
    /// </summary>
    public float fillAmount
    {
        get { return _fillAmount; }
        set { _fillAmount = Mathf.Clamp01(value); }
    }
}
