// Stand-in for the DNTransformExt helper (DNTransformExt): not the real helper.
using UnityEngine;

public static class DNTransformExt
{
    /// <summary>
    /// Destroys the object and, with it, its children.
    /// </summary>
    public static void Destroy(GameObject gameObject)
    {
        Object.Destroy(gameObject);
    }
}
