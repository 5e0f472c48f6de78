// Stand-in for NGUI (UIWidget): not the real library. Keeps colour, size and depth; draws nothing.
using UnityEngine;

public class UIWidget : UIRect
{
    public delegate void OnDimensionsChanged();

    /// <summary>
    /// Called when width or height changes.
    /// </summary>
    public OnDimensionsChanged onChange;

    public Color color = Color.white;

    private int _width = 100;
    private int _height = 100;
    private int _depth;

    public int width
    {
        get { return _width; }
        set
        {
            if (_width == value)
            {
                return;
            }

            _width = value;
            if (onChange != null)
            {
                onChange();
            }
        }
    }

    public int height
    {
        get { return _height; }
        set
        {
            if (_height == value)
            {
                return;
            }

            _height = value;
            if (onChange != null)
            {
                onChange();
            }
        }
    }

    public int depth
    {
        get { return _depth; }
        set { _depth = value; }
    }

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public override Vector3[] worldCorners
    {
        get { return GetWorldCorners(_width, _height); }
    }

    /// <summary>
    /// Nothing is drawn, so there is nothing to rebuild.
    /// </summary>
    public void SetDirty()
    {
    }
}
