// Stand-in for NGUI (UITable): not the real library. Lays out nothing.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public enum Direction
    {
        Down,
    }

    public Direction direction = Direction.Down;

    /// <summary>
    /// Nothing is drawn, so the children keep their places.
    /// </summary>
    public void Reposition()
    {
    }
}
