// Stand-in for the Unity engine (not the engine): what the engine's serializer does for the client -
// Instantiate as a deep clone, blank placeholders for what a scene or prefab would have filled, and
// assets filled from the data files shipped with the client (Resources/<path>.json).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class EngineSerialization
    {
        private static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        #region Serialized fields

        /// <summary>The fields the engine would serialize: public or [SerializeField], not static, readonly or [NonSerialized]; every field of an engine type.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] fields;
            if (s_Fields.TryGetValue(type, out fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engineType) { list.Add(f); continue; }
                    if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (IsSerializable(f.FieldType)) list.Add(f);
                }
            }
            fields = list.ToArray();
            s_Fields[type] = fields;
            return fields;
        }

        private static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                   || t == typeof(ScriptableObject) || t == typeof(object) || t == typeof(ValueType);
        }

        private static bool IsSerializable(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsArray) return type.GetArrayRank() == 1 && IsSerializableElement(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(type.GetGenericArguments()[0]);
            if (type.Assembly == typeof(Object).Assembly) return true;
            return IsPlainSerializable(type);
        }

        private static bool IsSerializableElement(Type type) { return !type.IsArray && !(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializable(type); }

        private static bool IsPlainSerializable(Type type)
        {
            return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !type.IsGenericType && !type.IsInterface
                   && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly;
        }

        #endregion

        #region Instantiate

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject;
            var component = original as Component;
            if (go == null && component == null)
            {
                Object copy = CreateBlank(original.GetType());
                var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance) { { original, copy } };
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) AssetCreated((ScriptableObject)copy);
                return copy;
            }
            GameObject source = go ?? component.gameObject;
            var clones = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = null;
            EngineHost.RunBatch(() =>
            {
                root = CloneTree(source, clones);
                foreach (KeyValuePair<object, Object> pair in clones.ToArray())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, clones);
                root.name = source.name + "(Clone)";
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            }, false);
            return go != null ? (Object)root : clones[component];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, Object> clones)
        {
            var clone = new GameObject(source.name, true) { layer = source.layer, tag = source.tag };
            clone.m_ActiveSelf = source.m_ActiveSelf;
            clones[source] = clone;
            Transform from = source.transform, to = clone.transform;
            clones[from] = to;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour) ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                clones[c] = copy;
                EngineHost.Attach(clone, copy);
            }
            foreach (Transform child in from.m_Children.ToArray())
                CloneTree(child.gameObject, clones).transform.SetParent(to, false);
            return clone;
        }

        private static void CopyFields(object from, object to, Dictionary<object, Object> clones)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), clones));
        }

        /// <summary>A serialized value as a clone holds it: references into the cloned hierarchy point at the clones, data is copied.</summary>
        private static object CopyValue(object value, Dictionary<object, Object> clones)
        {
            if (value == null) return null;
            var obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return clones.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            var array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), clones), i);
                return copy;
            }
            var dictionary = value as IDictionary;
            if (dictionary != null)
            {
                var copy = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dictionary) copy[e.Key] = CopyValue(e.Value, clones);
                return copy;
            }
            var list = value as IList;
            if (list != null && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, clones));
                return copy;
            }
            if (type.IsValueType && type.Assembly == typeof(Object).Assembly) return value;
            if (!type.IsValueType && !IsPlainSerializable(type) && type.Assembly != typeof(Object).Assembly) return value;
            object result = type.IsValueType ? value : Activator.CreateInstance(type, true);
            CopyFields(value, result, clones);
            return result;
        }

        #endregion

        #region Assets and placeholders

        private static Object CreateBlank(Type type)
        {
            var obj = (Object)Activator.CreateInstance(type, true);
            return obj;
        }

        /// <summary>A new asset of the type (a ScriptableObject gets Awake and OnEnable), its fields from the data if any.</summary>
        internal static Object CreateAsset(Type type, JsonElement? data)
        {
            Object asset = CreateBlank(type);
            asset.name = string.Empty;
            if (data.HasValue) ApplyJson(asset, data.Value);
            if (asset is ScriptableObject) AssetCreated((ScriptableObject)asset);
            return asset;
        }

        private static void AssetCreated(ScriptableObject asset)
        {
            EngineHost.RegisterAsset(asset);
            EngineHost.Send(asset, "Awake");
            EngineHost.Send(asset, "OnEnable");
        }

        /// <summary>
        /// Gives every null serialized reference of the object what a scene or prefab would have held:
        /// a child game object named after the field (with the field's component), the one instance
        /// of a client component the scene holds, a new ScriptableObject or blank art; empty arrays,
        /// lists and strings; new plain [Serializable] data.
        /// </summary>
        internal static void FillPlaceholders(Object target)
        {
            var owner = target as Component;
            int depth = owner == null ? 0 : owner.gameObject.m_PlaceholderDepth;
            FillPlaceholders(target, owner, depth, new List<Type>());
        }

        /// <summary>Plain data is filled as deep as it goes; a class met again inside itself (a cycle) is left as it is.</summary>
        private static void FillPlaceholders(object target, Component owner, int depth, List<Type> filling)
        {
            if (filling.Contains(target.GetType())) return;
            filling.Add(target.GetType());
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                object value = f.GetValue(target);
                Type type = f.FieldType;
                if (value != null && !(value is Object && (Object)value == null))
                {
                    if (!type.IsValueType && IsPlainSerializable(type)) FillPlaceholders(value, owner, depth, filling);
                    continue;
                }
                if (type == typeof(string)) f.SetValue(target, string.Empty);
                else if (type.IsArray) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(type));
                else if (typeof(Object).IsAssignableFrom(type))
                {
                    // Unity leaves an unassigned object reference null. Here Placeholder supplies
                    // an object for it, and the field stays null only where Placeholder itself
                    // gives null, as for an abstract type.
                    f.SetValue(target, Placeholder(type, f, owner, depth));
                }
                else if (!type.IsValueType && IsPlainSerializable(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    object data = Activator.CreateInstance(type, true);
                    f.SetValue(target, data);
                    FillPlaceholders(data, owner, depth, filling);
                }
            }
            filling.RemoveAt(filling.Count - 1);
        }

        /// <summary>
        /// Placeholders are made as deep as the objects go. Below the scene's own objects, a field of a
        /// component type that an enclosing placeholder (or the scene object they started from) already
        /// holds points at that one, as a part of a screen points at what its screen holds; this also
        /// ends every cycle (a field of the owner's own component is left empty).
        /// </summary>
        private static bool EnclosingHolder(Type type, Component owner, out Component holder)
        {
            holder = null;
            if (owner == null || owner.gameObject.m_PlaceholderDepth == 0 || type == typeof(GameObject) || type == typeof(Transform)) return false;
            for (GameObject go = owner.gameObject; go != null; go = go.m_PlaceholderDepth > 0 && go.transform.parent != null ? go.transform.parent.gameObject : null)
            {
                holder = go.m_Components.FirstOrDefault(c => !c.m_Destroyed && c.GetType() == type);
                if (holder == owner) holder = null;
                if (holder != null || go.m_Components.Contains(owner) && owner.GetType() == type) return true;
            }
            return false;
        }

        /// <summary>
        /// What a scene holds for the field: a field whose name says prefab, template or prototype, or whose value
        /// the code instantiates, holds a prefab (not a live object, and not parented in the scene); a screen whose
        /// code shows its own object, and the object of a field that the code shows, were stored inactive.
        /// </summary>
        private static Object Placeholder(Type type, FieldInfo field, Component owner, int depth)
        {
            string name = field.Name;
            if (type.IsAbstract || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
                return null;
            bool prefab = new[] { "prefab", "template", "prototype" }.Any(word => name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0) || CodeUse.IsInstantiated(field);
            bool live = owner != null && owner.gameObject.m_Live && !prefab;
            if (typeof(Component).IsAssignableFrom(type) && live && type.Assembly != typeof(Object).Assembly)
            {
                Object[] held = EngineHost.FindObjects(type, true).ToArray();
                // Only what the scene itself holds: a placeholder made for another field is not it.
                if (held.Length == 1 && ((Component)held[0]).gameObject.m_PlaceholderDepth == 0) return held[0];
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Component holder;
                if (!prefab && EnclosingHolder(type, owner, out holder)) return holder;
                EngineHost.CreatingAsset += live ? 0 : 1;
                try
                {
                    var go = new GameObject(name, live) { m_PlaceholderDepth = depth + 1 };
                    go.m_ActiveSelf = !CodeUse.IsShown(field) && !CodeUse.ShowsItself(type);
                    if (owner != null && (live || !owner.gameObject.m_Live)) go.transform.SetParent(owner.transform, false);
                    if (type == typeof(GameObject)) return go;
                    if (type == typeof(Transform)) return go.transform;
                    Component c = go.AddComponent(type);
                    if (!live && c != null) FillPlaceholders(c);
                    return c;
                }
                finally
                {
                    EngineHost.CreatingAsset -= live ? 0 : 1;
                }
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Object asset = CreateAsset(type, null);
                asset.name = name;
                return asset;
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            Object art = CreateBlank(type);
            art.name = name;
            return art;
        }

        #endregion

        #region Resources

        /// <summary>Builds the asset at path: from Resources/path.json beside the program when there is one (of the type its "$type" names, if any), else blank.</summary>
        internal static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('\\', '/') + ".json");
            JsonElement? data = null;
            if (File.Exists(file))
            {
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                    data = document.RootElement.Clone();
            }
            string leaf = path.Substring(path.LastIndexOf('/') + 1);
            if (data.HasValue) type = DataType(data.Value, type);
            if (type == typeof(Object)) type = typeof(GameObject);
            // Unlike Unity's Resources.Load, which gives null when no asset is at the path, a
            // missing file still yields a new blank object of the requested type (a GameObject
            // when the type is Object). Null comes only for a null or abstract type, or for a
            // "$type" that DataType rejects.
            if (type == null || type.IsAbstract) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                EngineHost.CreatingAsset++;
                try
                {
                    var go = new GameObject(leaf, false);
                    Component c = null;
                    if (type != typeof(GameObject))
                    {
                        c = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                        if (data.HasValue) ApplyJson(c, data.Value);
                        FillPlaceholders(c);
                    }
                    if (data.HasValue) AddDataComponents(go, data.Value);
                    return c != null ? (Object)c : go;
                }
                finally
                {
                    EngineHost.CreatingAsset--;
                }
            }
            Object asset = CreateAsset(type, data);
            asset.name = leaf;
            FillPlaceholders(asset);
            return asset;
        }

        /// <summary>
        /// A prefab's data may list more components: "$components": [{ "$type": "Namespace.Type", field: value, ... }], and
        /// children: "$children": [{ "name": "Child", "$components": [...] }].
        /// </summary>
        private static void AddDataComponents(GameObject go, JsonElement data)
        {
            JsonElement list;
            if (data.ValueKind == JsonValueKind.Object && data.TryGetProperty("$children", out list) && list.ValueKind == JsonValueKind.Array)
                foreach (JsonElement child in list.EnumerateArray())
                {
                    JsonElement name;
                    var childObject = new GameObject(child.TryGetProperty("name", out name) ? name.GetString() : "GameObject", false);
                    childObject.transform.SetParent(go.transform, false);
                    AddDataComponents(childObject, child);
                }
            if (data.ValueKind != JsonValueKind.Object || !data.TryGetProperty("$components", out list) || list.ValueKind != JsonValueKind.Array) return;
            foreach (JsonElement entry in list.EnumerateArray())
            {
                if (!entry.TryGetProperty("$type", out _)) continue;
                Type type = DataType(entry, typeof(Component));
                if (type == null) continue;
                Component c = go.GetComponent(type) ?? go.AddComponent(type);
                ApplyJson(c, entry);
                FillPlaceholders(c);
            }
        }

        private static void ApplyJson(object target, JsonElement data)
        {
            if (data.ValueKind != JsonValueKind.Object) return;
            Type type = target.GetType();
            FieldInfo[] fields = SerializedFields(type);
            foreach (JsonProperty p in data.EnumerateObject())
            {
                FieldInfo f = fields.FirstOrDefault(x => x.Name == p.Name) ?? fields.FirstOrDefault(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                if (f != null)
                {
                    f.SetValue(target, FromJson(p.Value, f.FieldType, f.GetValue(target)));
                    continue;
                }
                PropertyInfo property = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(target, FromJson(p.Value, property.PropertyType, property.CanRead ? property.GetValue(target) : null));
            }
        }

        /// <summary>The type the data names with "$type" (a full type name), the declared type when it names none; null (logged) when the named type is unknown, abstract or not of the declared type.</summary>
        private static Type DataType(JsonElement e, Type declared)
        {
            JsonElement typeName;
            if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty("$type", out typeName)) return declared;
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName.GetString())).FirstOrDefault(t => t != null);
            if (type != null && declared.IsAssignableFrom(type) && !type.IsAbstract) return type;
            Debug.LogError("Resources data names an unknown " + declared.Name + " type " + typeName.GetString());
            return null;
        }

        /// <summary>The value of the declared type the data holds; an object may name a derived type with "$type".</summary>
        private static object FromJson(JsonElement e, Type type, object current)
        {
            if (e.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (e.ValueKind == JsonValueKind.Object && !type.IsValueType && e.TryGetProperty("$type", out _))
            {
                type = DataType(e, type);
                if (type == null) return current;
                if (current != null && current.GetType() != type) current = null;
            }
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (type.IsEnum)
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(type, e.GetString(), true) : Enum.ToObject(type, e.GetInt64());
            if (type == typeof(bool)) return e.ValueKind == JsonValueKind.String ? bool.Parse(e.GetString()) : e.GetBoolean();
            if (type.IsPrimitive)
            {
                if (type == typeof(long) || type == typeof(ulong) || type == typeof(int) || type == typeof(uint) || type == typeof(short) || type == typeof(ushort) || type == typeof(byte) || type == typeof(sbyte))
                    return Convert.ChangeType(e.GetInt64(), type);
                return Convert.ChangeType(e.GetDouble(), type);
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                JsonElement[] items = e.EnumerateArray().ToArray();
                Array array = Array.CreateInstance(element, items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(FromJson(items[i], element, null), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in e.EnumerateArray()) list.Add(FromJson(item, element, null));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (e.ValueKind == JsonValueKind.String) return Resources.Load(e.GetString(), type);
                if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) return CreateAsset(type, e);
                return current;
            }
            object result = current ?? Activator.CreateInstance(type, true);
            ApplyJson(result, e);
            return result;
        }

        #endregion
    }
}
