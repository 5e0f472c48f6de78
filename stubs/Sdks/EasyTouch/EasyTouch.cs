// Stand-in for the EasyTouch input plug-in (EasyTouch): not the real plug-in. It reads no screen: the host raises
// the gestures (RaiseTap, RaiseSwipe) and the stand-in sends them to the client's handlers as EasyTouch would.
using UnityEngine;

public delegate void GestureHandler(Gesture gesture);

public class EasyTouch : MonoBehaviour
{
    public enum SwipeDirection
    {
        None,
        Left,
        Right,
        Up,
        Down,
    }

    private static EasyTouch _instance;
    private static bool _enabled = true;

    public static event GestureHandler On_TouchStart;
    public static event GestureHandler On_TouchDown;
    public static event GestureHandler On_TouchUp;
    public static event GestureHandler On_SimpleTap;
    public static event GestureHandler On_Swipe;
    public static event GestureHandler On_SwipeEnd;
    public static event GestureHandler On_TouchUp2Fingers;

    public float longTapTime = 1f;

    /// <summary>
    /// When on, real EasyTouch skips touches over NGUI widgets; the host decides that here, so it is only kept.
    /// </summary>
    public bool enabledNGuiMode;

    /// <summary>
    /// The scene's EasyTouch object; made on first use when the scene has none.
    /// </summary>
    public static EasyTouch instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("EasyTouch").AddComponent<EasyTouch>();
            }
            return _instance;
        }
    }

    public static bool GetEnabled()
    {
        return _enabled;
    }

    public static void SetEnabled(bool enable)
    {
        _enabled = enable;
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    #region Host input

    /// <summary>
    /// Host hook: a tap of touchCount fingers at a screen position: touch start, touch up, then the simple tap
    /// (and the two-finger touch up for two fingers). Ignored while EasyTouch is disabled.
    /// </summary>
    public static void RaiseTap(Vector2 position, int touchCount = 1)
    {
        if (!_enabled)
        {
            return;
        }

        var gesture = new Gesture { position = position, touchCount = touchCount };
        Raise(On_TouchStart, gesture);
        Raise(On_TouchUp, gesture);
        if (touchCount == 2)
        {
            Raise(On_TouchUp2Fingers, gesture);
        }
        Raise(On_SimpleTap, gesture);
    }

    /// <summary>
    /// Host hook: a one-finger swipe between two screen positions: touch start and touch down at the first (the
    /// finger held where it starts), touch down and the swipe at the second (the finger moved), then swipe end and
    /// touch up. The direction is the larger axis of the move.
    /// Ignored while EasyTouch is disabled.
    /// </summary>
    public static void RaiseSwipe(Vector2 from, Vector2 to)
    {
        if (!_enabled)
        {
            return;
        }

        Vector2 delta = to - from;
        var start = new Gesture { position = from, touchCount = 1 };
        var move = new Gesture { position = to, touchCount = 1, swipeVector = delta, swipe = GetSwipe(delta) };

        Raise(On_TouchStart, start);
        Raise(On_TouchDown, start);
        Raise(On_TouchDown, move);
        Raise(On_Swipe, move);
        Raise(On_SwipeEnd, move);
        Raise(On_TouchUp, move);
    }

    #endregion

    private static SwipeDirection GetSwipe(Vector2 delta)
    {
        if (delta.x == 0 && delta.y == 0)
        {
            return SwipeDirection.None;
        }

        if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
        {
            return delta.x > 0 ? SwipeDirection.Right : SwipeDirection.Left;
        }

        return delta.y > 0 ? SwipeDirection.Up : SwipeDirection.Down;
    }

    private static void Raise(GestureHandler handler, Gesture gesture)
    {
        if (handler != null)
        {
            handler(gesture);
        }
    }
}
