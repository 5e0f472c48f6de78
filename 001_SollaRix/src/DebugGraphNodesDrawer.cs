/*
 * Holds inspector settings Size and PickSize, both defaulting to 2.
 */
using UnityEngine;

public sealed class DebugGraphNodesDrawer : MonoBehaviour
{
    public float Size = 2.0f;
    public float PickSize = 2.0f;
}
