// Stand-in for the Unity engine (not the engine): UnityEngine.Object (the destroyed-object == null,
// Instantiate as a deep clone, deferred Destroy, DontDestroyOnLoad, FindObjectOfType(s)) and
// ScriptableObject.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextInstanceId;
        private readonly int m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextInstanceId);
        private string m_Name = string.Empty;
        internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value ?? string.Empty; }

        public override bool Equals(object other) { return other is Object && this == (Object)other; }
        public override int GetHashCode() { return m_InstanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>True for a null reference and for a destroyed object, as in the engine.</summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.m_Destroyed;
            bool yNull = ReferenceEquals(y, null) || y.m_Destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return exists != null; }

        #region Instantiate

        public static Object Instantiate(Object original) { return EngineSerialization.Instantiate(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return EngineSerialization.Instantiate(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)EngineSerialization.Instantiate(original, null, null); }

        #endregion

        #region Destroy

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            EngineHost.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            EngineHost.DestroyNow(obj);
        }

        /// <summary>Keeps a root object (and its children) through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        #endregion

        #region Find

        /// <summary>The first live, active object of the type (components, game objects or loaded scriptable objects).</summary>
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.FindObjects(typeof(T), false).Cast<T>().ToArray();
        }

        #endregion
    }

    /// <summary>A data asset: created by CreateInstance or Resources.Load, not attached to a game object.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)EngineSerialization.CreateAsset(typeof(T), null); }
    }
}
