// Stand-in for the Unity engine (not the engine): cameras, renderers, materials, textures, meshes,
// render settings, gizmos and immediate-mode GUI. They keep the values set on them and draw nothing;
// Camera.ScreenPointToRay does the real projection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
        DepthNormals = 2
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public sealed class Camera : Behaviour
    {
        private float m_Aspect = -1f;

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public DepthTextureMode depthTextureMode;

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                return EngineHost.FindObjects(typeof(Camera), false).Cast<Camera>()
                    .FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
            }
        }

        public float aspect
        {
            get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; }
            set { m_Aspect = value; }
        }

        /// <summary>The ray from the camera through a screen point (pixels, origin bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float x = 2f * position.x / Screen.width - 1f;
            float y = 2f * position.y / Screen.height - 1f;
            Transform t = transform;
            if (orthographic)
            {
                Vector3 origin = t.position + t.right * (x * orthographicSize * aspect) + t.up * (y * orthographicSize) + t.forward * nearClipPlane;
                return new Ray(origin, t.forward);
            }
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 direction = t.rotation * new Vector3(x * tan * aspect, y * tan, 1f);
            return new Ray(t.position + direction.normalized * nearClipPlane, direction);
        }
    }

    public class Renderer : Component
    {
        private Material[] m_SharedMaterials = new Material[0];
        private bool m_Instanced;

        public bool enabled = true;

        public Material[] sharedMaterials
        {
            get { return (Material[])m_SharedMaterials.Clone(); }
            set { m_SharedMaterials = (Material[])(value ?? new Material[0]).Clone(); }
        }

        /// <summary>This renderer's own copy of its first material, made on first use as the engine does.</summary>
        public Material material
        {
            get
            {
                if (m_SharedMaterials.Length == 0) m_SharedMaterials = new[] { new Material((Shader)null) };
                if (!m_Instanced)
                {
                    m_SharedMaterials[0] = new Material(m_SharedMaterials[0]);
                    m_Instanced = true;
                }
                return m_SharedMaterials[0];
            }
            set
            {
                m_SharedMaterials = new[] { value };
                m_Instanced = false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// Unlike Unity's Mesh.vertices, which hands out and takes in a copy, this is a plain
        /// field, so an array read from it or assigned to it is shared with the mesh, and changing
        /// the array changes the mesh.
        /// </summary>
        public Vector3[] vertices = new Vector3[0];
        private Color[] m_Colors = new Color[0];

        public int vertexCount { get { return vertices.Length; } }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = (Color[])(value ?? new Color[0]).Clone(); }
        }

        public int[] indices = new int[0];
        public MeshTopology topology;

        /// <summary>
        /// The submesh argument is ignored. The mesh keeps one index array and one topology, so
        /// each call replaces what the last call set, whatever submesh either named. Unity keeps
        /// indices per submesh.
        /// </summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            this.indices = (int[])indices.Clone();
            this.topology = topology;
        }
    }

    public enum MeshTopology
    {
        Triangles,
        Quads,
        Lines,
        LineStrip,
        Points
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            lock (s_Ids)
            {
                int id;
                if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
                return id;
            }
        }
    }

    /// <summary>Keeps the properties set on it by name (or by Shader.PropertyToID id).</summary>
    public class Material : Object
    {
        private Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            shader = source.shader;
            m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        private Material() { }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        /// <summary>
        /// An id is stored under its own key, so a value set by id is not found by name, nor the
        /// reverse. In Unity, an id from Shader.PropertyToID and its name address the same
        /// property.
        /// </summary>
        private static string Key(int nameId) { return "#" + nameId; }

        public void SetColor(string propertyName, Color color) { m_Vectors[propertyName] = color; }
        public Color GetColor(string propertyName) { return GetVector(propertyName); }
        public void SetVector(string propertyName, Vector4 vector) { m_Vectors[propertyName] = vector; }
        public void SetVector(int nameId, Vector4 vector) { m_Vectors[Key(nameId)] = vector; }

        public Vector4 GetVector(string propertyName)
        {
            Vector4 v;
            return m_Vectors.TryGetValue(propertyName, out v) ? v : Vector4.zero;
        }

        public Vector4 GetVector(int nameId) { return GetVector(Key(nameId)); }
        public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }

        public float GetFloat(string propertyName)
        {
            float f;
            return m_Floats.TryGetValue(propertyName, out f) ? f : 0f;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Holds the bytes loaded into it (WWW.LoadImageIntoTexture); nothing is decoded.</summary>
    public sealed class Texture2D : Texture
    {
        internal byte[] m_Data = new byte[0];

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The mipmap argument is ignored, and no mipmap chain is made, as Unity would make when it
        /// is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }

        private Texture2D() { }

        public TextureFormat format { get; private set; }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static float fogStartDistance { get; set; }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>Nothing is batched.</summary>
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }

    /// <summary>Nothing is drawn; the colour is kept.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn, no button is ever clicked, text fields keep their text.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static string TextField(Rect position, string text) { return text; }
        public static void Label(Rect position, string text) { }
    }
}
