// Stand-in for NGUI (UIScrollView): not the real library. Moves its content when told to; has no bounds to keep
// it within.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    private UIPanel _panel;

    private bool _canMoveHorizontally = true;
    private bool _canMoveVertically = true;

    public bool canMoveHorizontally
    {
        get { return _canMoveHorizontally; }
        set { _canMoveHorizontally = value; }
    }

    public bool canMoveVertically
    {
        get { return _canMoveVertically; }
        set { _canMoveVertically = value; }
    }

    public UIPanel panel
    {
        get
        {
            if (_panel == null)
            {
                _panel = GetComponent<UIPanel>();
            }
            return _panel;
        }
    }

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
    }

    /// <summary>
    /// The content has no measured bounds, so nothing is out of them: false, nothing moved.
    /// </summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }

    public void ResetPosition()
    {
    }
}
