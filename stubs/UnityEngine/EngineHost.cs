// Stand-in for the Unity engine (not the engine): the player loop, Unity messages, deferred Destroy
// and scenes, with the small API a host program or a test uses to drive frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stand-in engine: register scenes, run frames, set input, pause and quit.
    /// Each frame: Start of new behaviours, FixedUpdate steps (each with its trigger messages), Update,
    /// coroutines, LateUpdate, OnDrawGizmos and OnGUI (drawing nothing), scene loads, end-of-frame
    /// coroutines, then the objects destroyed during the frame go.
    /// </summary>
    public static class EngineHost
    {
        private sealed class Scene
        {
            public string Name;
            public int Index;
            public Action Setup;
        }

        private sealed class PendingLoad
        {
            public Scene Scene;
            public bool Additive;
            public AsyncOperation Operation;
            public int Frame;
        }

        private sealed class PendingDestroy
        {
            public Object Target;
            public float Time;
        }

        private static readonly List<Scene> s_Scenes = new List<Scene>();
        private static readonly List<PendingLoad> s_PendingLoads = new List<PendingLoad>();
        private static readonly List<PendingDestroy> s_PendingDestroys = new List<PendingDestroy>();
        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<ScriptableObject> s_Assets = new List<ScriptableObject>();
        private static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> s_Methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
        private static readonly List<KeyValuePair<MonoBehaviour, bool>> s_Batch = new List<KeyValuePair<MonoBehaviour, bool>>();
        private static int s_BatchDepth;
        private static float s_FixedTime;

        /// <summary>Above zero while Resources builds an asset: new game objects are prefabs, not live.</summary>
        internal static int CreatingAsset;

        /// <summary>Scene set-up in progress: public and [SerializeField] fields get placeholders.</summary>
        internal static bool FillingScene;

        #region Host API

        /// <summary>Registers the set-up that builds a scene; Application.LoadLevel(name or index) runs it.</summary>
        public static void RegisterScene(string name, int index, Action setup)
        {
            s_Scenes.RemoveAll(s => s.Name == name || s.Index == index);
            s_Scenes.Add(new Scene { Name = name, Index = index, Setup = setup });
        }

        /// <summary>A prefab a scene references: not in the scene, no messages until it is instantiated; objects parented under it are part of it.</summary>
        public static GameObject NewPrefab(string name) { return new GameObject(name, false); }

        /// <summary>Loads a registered scene at once, as the engine does at launch (no OnLevelWasLoaded).</summary>
        public static void LoadScene(int index) { LoadNow(FindScene(null, index), false, false); }

        /// <summary>
        /// Builds objects as a scene holds them: Awake/OnEnable come after the set-up, and public or
        /// [SerializeField] reference fields left null get blank placeholders first.
        /// </summary>
        public static void BuildScene(Action setup)
        {
            bool filling = FillingScene;
            FillingScene = true;
            try
            {
                RunBatch(setup, true);
            }
            finally
            {
                FillingScene = filling;
            }
        }

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale for game time).</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.BeginFrame(deltaTime);

            RunStarts();

            s_FixedTime += Mathf.Min(deltaTime, Time.maximumDeltaTime) * Time.timeScale;
            while (Time.fixedDeltaTime > 0f && s_FixedTime >= Time.fixedDeltaTime)
            {
                s_FixedTime -= Time.fixedDeltaTime;
                Time.InFixedStep = true;
                try
                {
                    ForEachActive("FixedUpdate");
                    Physics.StepTriggers();
                    Coroutine.Resume(Coroutine.Phase.FixedUpdate);
                }
                finally
                {
                    Time.InFixedStep = false;
                }
            }

            ForEachActive("Update");
            Coroutine.Resume(Coroutine.Phase.Update);
            ForEachActive("LateUpdate");
            ForEachActive("OnDrawGizmos");
            ForEachActive("OnGUI");

            RunSceneLoads();
            Coroutine.Resume(Coroutine.Phase.EndOfFrame);
            RunDestroys();
            Input.EndFrame();
        }

        public static void RunFrames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) RunFrame(deltaTime);
        }

        /// <summary>Runs frames until the condition holds; false if maxFrames ran out first.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames, float deltaTime)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame(deltaTime);
            }
            return condition();
        }

        /// <summary>Sends OnApplicationPause(paused) to every active behaviour, as the engine does when the app goes to the background.</summary>
        public static void Pause(bool paused) { ForEachActive("OnApplicationPause", paused); }

        /// <summary>Sends OnApplicationQuit, then destroys every object.</summary>
        public static void Quit()
        {
            ForEachActive("OnApplicationQuit");
            foreach (GameObject go in s_GameObjects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
        }

        /// <summary>Whether Debug.Log* also write to the console (Application.logMessageReceived is raised either way).</summary>
        public static bool LogToConsole = true;

        /// <summary>True once the client called Application.Quit.</summary>
        public static bool QuitRequested { get { return Application.m_QuitRequested; } }

        /// <summary>Holds a key down (true) or lets it go (false); GetKeyDown/GetKeyUp see the change during the next frame.</summary>
        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }

        public static void SetAxis(string axisName, float value) { Input.SetAxis(axisName, value); }

        /// <summary>Folder for PlayerPrefs and the kept device id (default: SOLLARIX_DATA_DIR, else the user's local application data/SollaRix).</summary>
        public static string DataPath
        {
            get { return Application.persistentDataPath; }
            set { Application.SetDataPath(value); }
        }

        /// <summary>Every live game object, inactive ones included.</summary>
        public static GameObject[] AllGameObjects { get { return s_GameObjects.Where(g => !g.m_Destroyed).ToArray(); } }

        /// <summary>Live components of the type, inactive ones included.</summary>
        public static T[] FindAll<T>() where T : Object { return FindObjects(typeof(T), true).Cast<T>().ToArray(); }

        /// <summary>Forgets every object, coroutine, scene, pending load and key, and restarts the clock (for tests).</summary>
        public static void Reset()
        {
            Coroutine.StopAll();
            foreach (GameObject go in s_GameObjects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Assets.Clear();
            s_PendingLoads.Clear();
            s_PendingDestroys.Clear();
            s_Scenes.Clear();
            s_Batch.Clear();
            s_BatchDepth = 0;
            s_FixedTime = 0f;
            Physics.Reset();
            Resources.Clear();
            Time.Reset();
            Input.Reset();
            Application.m_LoadedLevelName = string.Empty;
            Application.m_QuitRequested = false;
        }

        #endregion

        #region Objects

        internal static void Register(GameObject go) { s_GameObjects.Add(go); }

        internal static void RegisterAsset(ScriptableObject asset) { s_Assets.Add(asset); }

        /// <summary>A live object put under a prefab becomes part of the prefab.</summary>
        internal static void MakeAsset(GameObject go)
        {
            foreach (GameObject g in go.Descendants(true))
            {
                g.m_Live = false;
                s_GameObjects.Remove(g);
                foreach (Component c in g.m_Components) s_Behaviours.Remove(c as MonoBehaviour);
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (type == typeof(GameObject))
                return s_GameObjects.Where(g => !g.m_Destroyed && (includeInactive || g.activeInHierarchy)).Cast<Object>().ToList();
            if (typeof(ScriptableObject).IsAssignableFrom(type))
                return s_Assets.Where(a => !a.m_Destroyed && type.IsInstanceOfType(a)).Cast<Object>().ToList();
            return s_GameObjects
                .Where(g => !g.m_Destroyed && (includeInactive || g.activeInHierarchy))
                .SelectMany(g => g.m_Components)
                .Where(c => !c.m_Destroyed && type.IsInstanceOfType(c))
                .Cast<Object>().ToList();
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (type == typeof(Transform)) return go.transform;
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (require.m_Type0 != null && go.GetComponent(require.m_Type0) == null) AddComponent(go, require.m_Type0);

            var component = (Component)Activator.CreateInstance(type, true);
            Attach(go, component);
            return component;
        }

        /// <summary>Puts a new component on the object; a behaviour on a live, active object wakes at once (or when the batch ends).</summary>
        internal static void Attach(GameObject go, Component component)
        {
            component.m_GameObject = go;
            go.m_Components.Add(component);
            var behaviour = component as MonoBehaviour;
            if (behaviour == null || !go.m_Live) return;
            s_Behaviours.Add(behaviour);
            if (s_BatchDepth > 0)
            {
                behaviour.m_InBatch = true;
                s_Batch.Add(new KeyValuePair<MonoBehaviour, bool>(behaviour, FillingScene));
            }
            else if (go.activeInHierarchy) Activate(behaviour);
        }

        /// <summary>Runs build with Awake/OnEnable held back until it (and the placeholder filling) is done.</summary>
        internal static void RunBatch(Action build, bool fill)
        {
            s_BatchDepth++;
            int filled = s_Batch.Count;
            try
            {
                build();
                while (filled < s_Batch.Count)
                {
                    KeyValuePair<MonoBehaviour, bool> entry = s_Batch[filled++];
                    if (entry.Value && fill && !entry.Key.m_Destroyed) EngineSerialization.FillPlaceholders(entry.Key);
                }
            }
            finally
            {
                s_BatchDepth--;
            }
            if (s_BatchDepth > 0) return;
            KeyValuePair<MonoBehaviour, bool>[] batch = s_Batch.ToArray();
            s_Batch.Clear();
            foreach (KeyValuePair<MonoBehaviour, bool> entry in batch) entry.Key.m_InBatch = false;
            foreach (KeyValuePair<MonoBehaviour, bool> entry in batch)
            {
                MonoBehaviour b = entry.Key;
                if (!b.m_Destroyed && b.gameObject.m_Live && b.gameObject.activeInHierarchy) Activate(b);
            }
        }

        private static void Activate(MonoBehaviour b)
        {
            if (b.m_InBatch) return;
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.m_Enabled && !b.m_OnEnableSent && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_OnEnableSent = true;
                Send(b, "OnEnable");
            }
        }

        private static void Deactivate(MonoBehaviour b)
        {
            if (b.m_OnEnableSent)
            {
                b.m_OnEnableSent = false;
                Send(b, "OnDisable");
            }
        }

        internal static void ChangeActive(GameObject go, bool value)
        {
            bool wasActive = go.activeInHierarchy;
            go.m_ActiveSelf = value;
            ActiveMaybeChanged(go, wasActive);
        }

        /// <summary>Sends Awake/OnEnable or OnDisable down the subtree whose active state changed (and stops its coroutines when it goes inactive).</summary>
        internal static void ActiveMaybeChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active == wasActive || !go.m_Live) return;
            foreach (GameObject g in SelfActiveSubtree(go, true).ToList())
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    var b = c as MonoBehaviour;
                    if (b == null || b.m_Destroyed) continue;
                    if (active) Activate(b);
                    else
                    {
                        Deactivate(b);
                        b.StopAllCoroutines();
                    }
                }
            }
        }

        /// <summary>The object whose state changed, whatever its own flag, and the descendants active in themselves under it.</summary>
        private static IEnumerable<GameObject> SelfActiveSubtree(GameObject go, bool changed)
        {
            if (!changed && !go.m_ActiveSelf) yield break;
            yield return go;
            foreach (Transform child in go.transform.m_Children.ToArray())
                foreach (GameObject g in SelfActiveSubtree(child.gameObject, false))
                    yield return g;
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            var b = behaviour as MonoBehaviour;
            if (b == null || b.gameObject == null || !b.gameObject.activeInHierarchy) return;
            if (b.m_Enabled) Activate(b);
            else Deactivate(b);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_PendingDestroys.Add(new PendingDestroy { Target = obj, Time = Time.time + delay });
        }

        /// <summary>Destroys at once: OnDisable and OnDestroy for a game object's whole subtree, or one component.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null)
            {
                bool wasActive = go.activeInHierarchy;
                List<GameObject> subtree = go.Descendants(true).ToList();
                foreach (GameObject g in subtree)
                    foreach (Component c in g.m_Components.ToArray())
                        if (wasActive && c is MonoBehaviour) Deactivate((MonoBehaviour)c);
                foreach (GameObject g in subtree)
                    foreach (Component c in g.m_Components.ToArray())
                        DestroyComponent(c);
                go.transform.DetachFromParent();
                foreach (GameObject g in subtree)
                {
                    g.m_Destroyed = true;
                    s_GameObjects.Remove(g);
                }
                return;
            }
            var component = obj as Component;
            if (component != null)
            {
                if (component is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                if (component is MonoBehaviour) Deactivate((MonoBehaviour)component);
                DestroyComponent(component);
                component.gameObject.m_Components.Remove(component);
                return;
            }
            var asset = obj as ScriptableObject;
            if (asset != null)
            {
                Send(asset, "OnDisable");
                Send(asset, "OnDestroy");
                s_Assets.Remove(asset);
            }
            obj.m_Destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            var b = c as MonoBehaviour;
            if (b != null)
            {
                b.StopAllCoroutines();
                if (b.m_Awoken) Send(b, "OnDestroy");
                s_Behaviours.Remove(b);
            }
            c.m_Destroyed = true;
        }

        private static void RunDestroys()
        {
            float now = Time.time;
            List<PendingDestroy> due = s_PendingDestroys.Where(d => d.Time <= now).ToList();
            s_PendingDestroys.RemoveAll(due.Contains);
            foreach (PendingDestroy d in due) DestroyNow(d.Target);
        }

        #endregion

        #region Messages

        private static void RunStarts()
        {
            // Starts may add behaviours that also start before this frame's Update.
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour b in s_Behaviours.ToArray())
                {
                    if (b.m_Started || !b.m_Awoken || b.m_Destroyed || !b.isActiveAndEnabled) continue;
                    b.m_Started = true;
                    any = true;
                    Send(b, "Start");
                }
            }
        }

        private static void ForEachActive(string message, params object[] args)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_Awoken || !b.isActiveAndEnabled) continue;
                if ((message.EndsWith("Update", StringComparison.Ordinal) || message == "OnDrawGizmos" || message == "OnGUI") && !b.m_Started) continue;
                Send(b, message, args);
            }
        }

        /// <summary>Calls the named Unity message on the object if it declares one (any access), logging what it throws; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Send(Object target, string message, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), message, args.Length);
            if (method == null) return false;
            object result;
            try
            {
                result = method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
                return true;
            }
            var routine = result as IEnumerator;
            var behaviour = target as MonoBehaviour;
            if (routine != null && behaviour != null) behaviour.StartCoroutine(routine);
            return true;
        }

        /// <summary>SendMessage: a method with the value as its one argument, or with none (taken first when no value is sent).</summary>
        internal static bool SendUnityMessage(MonoBehaviour target, string message, object value, bool allowNoArgument)
        {
            if (value == null && allowNoArgument && FindMethod(target.GetType(), message, 0) != null) return Send(target, message);
            if (FindMethod(target.GetType(), message, 1) != null) return Send(target, message, value);
            return allowNoArgument && Send(target, message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = Tuple.Create(type, name, parameterCount);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition);
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        #endregion

        #region Scenes

        private static Scene FindScene(string name, int index)
        {
            Scene scene = s_Scenes.FirstOrDefault(s => name != null ? s.Name == name : s.Index == index);
            if (scene == null) Debug.LogError("Level '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been registered.");
            return scene;
        }

        internal static void QueueLoad(string name, int index, bool additive, AsyncOperation operation)
        {
            Scene scene = FindScene(name, index);
            if (scene == null) return;
            if (operation != null) operation.m_Progress = 0.1f;
            s_PendingLoads.Add(new PendingLoad { Scene = scene, Additive = additive, Operation = operation, Frame = Time.frameCount });
        }

        /// <summary>A plain load happens at the end of the frame it was asked in; an asynchronous one a frame later.</summary>
        private static void RunSceneLoads()
        {
            foreach (PendingLoad load in s_PendingLoads.ToArray())
            {
                if (load.Operation != null && load.Frame >= Time.frameCount)
                {
                    load.Operation.m_Progress = 0.9f;
                    continue;
                }
                s_PendingLoads.Remove(load);
                LoadNow(load.Scene, load.Additive, true);
                if (load.Operation != null)
                {
                    load.Operation.m_Progress = 1f;
                    load.Operation.m_IsDone = true;
                }
            }
        }

        private static void LoadNow(Scene scene, bool additive, bool notify)
        {
            if (scene == null) return;
            if (!additive)
            {
                foreach (GameObject go in s_GameObjects.ToArray())
                    if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
                Time.LevelLoaded();
            }
            Application.m_LoadedLevelName = scene.Name;
            if (scene.Setup != null) BuildScene(scene.Setup);
            if (notify) ForEachAwoken("OnLevelWasLoaded", scene.Index);
        }

        private static void ForEachAwoken(string message, params object[] args)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.m_Awoken && b.isActiveAndEnabled) Send(b, message, args);
        }

        #endregion
    }
}
