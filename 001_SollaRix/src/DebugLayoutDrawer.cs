/*
 * Exposes an inspector-selectable endpoint draw mode; it has no behaviour.
 */
using UnityEngine;

public class DebugLayoutDrawer : MonoBehaviour
{
    public enum DrawMode 
    {
        OutsideEndpoints,
        UnconnectedEndpoints
    }
    
    public DrawMode Mode;
}
