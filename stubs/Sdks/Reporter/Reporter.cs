// Stand-in for the Reporter in-game log viewer (Reporter): not the real viewer. It draws nothing.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw()
    {
    }
}
