// Stand-in for NGUI (UIGrid): not the real library. Holds its children; lays out nothing.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    /// <summary>
    /// Nothing is drawn, so the children keep their places.
    /// </summary>
    public void Reposition()
    {
    }

    public void AddChild(Transform trans)
    {
        if (trans != null)
        {
            trans.parent = transform;
        }
    }
}
