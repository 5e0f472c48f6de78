// Stand-in for the FPS Graph performance overlay (FPSGraphC): not the real overlay. The component draws nothing;
// the client only turns it on and off.
using UnityEngine;

public class FPSGraphC : MonoBehaviour
{
}
