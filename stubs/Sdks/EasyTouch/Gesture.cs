// Stand-in for the EasyTouch input plug-in (Gesture): not the real plug-in. What one raised gesture carries.
using UnityEngine;

public class Gesture
{
    /// <summary>
    /// Screen position in pixels.
    /// </summary>
    public Vector2 position;

    public int touchCount;

    public EasyTouch.SwipeDirection swipe;

    /// <summary>
    /// The swipe's move in pixels, from where it started.
    /// </summary>
    public Vector2 swipeVector;
}
