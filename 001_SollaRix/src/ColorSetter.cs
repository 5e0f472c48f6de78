/*
 * Gives a mesh one random colour, chosen per channel within the configured bounds and written to
 * every vertex, when the object wakes or Reset is called.
 */
using UnityEngine;

public class ColorSetter : MonoBehaviour {

    [HideInInspector] public Vector2 RedColorBounds;
    [HideInInspector] public Vector2 GreenColorBounds;
    [HideInInspector] public Vector2 BlueColorBounds;
    [HideInInspector] public Vector2 AlphaBounds;

    // Use this for initialization
    void Awake() {
        Reset();
    }

    public void Reset() {
        MeshFilter mf = GetComponent<MeshFilter>();
        Mesh mesh = mf.mesh;
        // With float bounds, Random.Range can return either end. For example, AlphaBounds (0.5, 1)
        // gives an alpha between 0.5 and 1, while bounds left at their default of (0, 0) give 0.
        var r = Random.Range(RedColorBounds.x, RedColorBounds.y);
        var g = Random.Range(GreenColorBounds.x, GreenColorBounds.y);
        var b = Random.Range(BlueColorBounds.x, BlueColorBounds.y);
        var alpha = Random.Range(AlphaBounds.x, AlphaBounds.y);
        var color = new Color(r, g, b, alpha);
        Color[] colors = new Color[mesh.vertexCount];
        for (var i = 0; i < mesh.vertexCount; i++)
            colors[i] = color;
        mesh.colors = colors;
    }
}
