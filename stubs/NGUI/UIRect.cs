// Stand-in for NGUI (UIRect): not the real library. Keeps the anchor targets it is given; anchors move nothing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public Transform target;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public Transform cachedTransform
    {
        get { return transform; }
    }

    public abstract float alpha { get; set; }

    /// <summary>
    /// Bottom-left, top-left, top-right, bottom-right, in world space.
    /// </summary>
    public abstract Vector3[] worldCorners { get; }

    public void SetAnchor(Transform t)
    {
        leftAnchor.target = t;
        rightAnchor.target = t;
        bottomAnchor.target = t;
        topAnchor.target = t;
    }

    public void SetAnchor(GameObject go)
    {
        SetAnchor(go != null ? go.transform : null);
    }

    /// <summary>
    /// The pixel offsets only place the rect against the target, which the stand-in does not do.
    /// </summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        SetAnchor(go);
    }

    public void ResetAnchors()
    {
    }

    public void UpdateAnchors()
    {
    }

    public void ResetAndUpdateAnchors()
    {
        ResetAnchors();
        UpdateAnchors();
    }

    /// <summary>
    /// The corners of a width x height rect centred on the transform.
    /// </summary>
    protected Vector3[] GetWorldCorners(float width, float height)
    {
        float x = width * 0.5f;
        float y = height * 0.5f;
        Transform t = transform;
        return new[]
        {
            t.TransformPoint(new Vector3(-x, -y, 0f)),
            t.TransformPoint(new Vector3(-x, y, 0f)),
            t.TransformPoint(new Vector3(x, y, 0f)),
            t.TransformPoint(new Vector3(x, -y, 0f)),
        };
    }
}
