/*
 * Turns an FPS graph component on and off when the user taps with enough fingers. It listens to
 * EasyTouch simple-tap events only while enabled, and only if a graph was found.
 */
using UnityEngine;

public class PerformanceAnalyzerController : MonoBehaviour
{
    public FPSGraphC Graph;

    public int MinTouchCount = 3;

    private void Awake()
    {
        if (Graph == null)
        {
            Graph = GetComponent<FPSGraphC>();
            if (Graph == null)
            {
                Debug.LogError("Graph reference missing", gameObject);
            }
        }
    }

    private void OnEnable()
    {
        if (!Graph) return;

        EasyTouch.On_SimpleTap += OnSimpleTap;
    }

    private void OnDisable()
    {
        EasyTouch.On_SimpleTap -= OnSimpleTap;
    }

    private void OnSimpleTap(Gesture gesture)
    {
        // With the default of 3, a two-finger tap is ignored, and three or more fingers flip
        // Graph.enabled.
        if (gesture.touchCount < MinTouchCount)
        {
            return;
        }

        Graph.enabled = !Graph.enabled;
    }
}
