// Stand-in for the Unity engine (not the engine): what a scene or prefab would have stored for a field that
// nothing filled, read from what the client's own code does with the field - its IL, read once per assembly:
// a field whose value the code passes to Object.Instantiate holds a prefab; the object of a field that the code
// shows with SetActive(true), and a component whose code shows its own object, were stored inactive.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    internal static class CodeUse
    {
        private static readonly OpCode[] s_OneByte = new OpCode[256];
        private static readonly OpCode[] s_TwoByte = new OpCode[256];
        private static readonly HashSet<Assembly> s_Read = new HashSet<Assembly>();
        private static readonly HashSet<Tuple<Module, int>> s_Instantiated = new HashSet<Tuple<Module, int>>();
        private static readonly HashSet<Tuple<Module, int>> s_Shown = new HashSet<Tuple<Module, int>>();
        private static readonly HashSet<Type> s_ShowsItself = new HashSet<Type>();
        private static readonly object s_This = new object();
        private static readonly object s_True = new object();

        static CodeUse()
        {
            foreach (FieldInfo f in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var op = (OpCode)f.GetValue(null);
                if (op.Size == 1) s_OneByte[op.Value & 0xFF] = op;
                else s_TwoByte[op.Value & 0xFF] = op;
            }
        }

        /// <summary>The code passes the field's value to Object.Instantiate.</summary>
        internal static bool IsInstantiated(FieldInfo field) { return Read(field.DeclaringType) && s_Instantiated.Contains(Key(field)); }

        /// <summary>The code shows the game object the field holds (or its component's object) with SetActive(true).</summary>
        internal static bool IsShown(FieldInfo field) { return Read(field.DeclaringType) && s_Shown.Contains(Key(field)); }

        /// <summary>The component's code (or its base class's) shows its own object with gameObject.SetActive(true).</summary>
        internal static bool ShowsItself(Type type)
        {
            if (type.Assembly == typeof(Object).Assembly) return false;
            Read(type);
            for (Type t = type; t != null; t = t.BaseType)
                if (s_ShowsItself.Contains(t)) return true;
            return false;
        }

        private static Tuple<Module, int> Key(FieldInfo field) { return Tuple.Create(field.Module, field.MetadataToken); }

        private static bool Read(Type type)
        {
            if (type.Assembly == typeof(Object).Assembly || !s_Read.Add(type.Assembly)) return true;
            Type[] types;
            try
            {
                types = type.Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type t in types)
                foreach (MethodBase m in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
                    ReadMethod(m);
            return true;
        }

        /// <summary>
        /// Follows the evaluation stack through the method in order, each value tagged with the serialized field
        /// it was loaded from (kept through .gameObject, .transform and casts), or as this object.
        /// </summary>
        private static void ReadMethod(MethodBase method)
        {
            byte[] il;
            try
            {
                MethodBody body = method.GetMethodBody();
                il = body == null ? null : body.GetILAsByteArray();
            }
            catch (Exception)
            {
                il = null;
            }
            if (il == null) return;
            Type[] typeArguments = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
            Type[] methodArguments = method.IsGenericMethod ? method.GetGenericArguments() : null;
            var stack = new List<object>();
            for (int i = 0; i < il.Length;)
            {
                OpCode op = il[i] == 0xFE ? s_TwoByte[il[++i]] : s_OneByte[il[i]];
                i++;
                int token = 0;
                switch (op.OperandType)
                {
                    case OperandType.InlineNone: break;
                    case OperandType.ShortInlineBrTarget:
                    case OperandType.ShortInlineI:
                    case OperandType.ShortInlineVar: i += 1; break;
                    case OperandType.InlineVar: i += 2; break;
                    case OperandType.InlineI8:
                    case OperandType.InlineR: i += 8; break;
                    case OperandType.InlineSwitch: i += 4 + 4 * BitConverter.ToInt32(il, i); break;
                    default:
                        token = BitConverter.ToInt32(il, i);
                        i += 4;
                        break;
                }

                if (op == OpCodes.Ldarg_0 && !method.IsStatic) Push(stack, s_This);
                else if (op == OpCodes.Ldc_I4_1) Push(stack, s_True);
                else if (op == OpCodes.Ldfld || op == OpCodes.Ldsfld)
                {
                    if (op == OpCodes.Ldfld) Pop(stack, 1);
                    FieldInfo field = Resolve(() => method.Module.ResolveField(token, typeArguments, methodArguments));
                    Push(stack, field != null && typeof(Object).IsAssignableFrom(field.FieldType) ? field : null);
                }
                else if (op == OpCodes.Castclass || op == OpCodes.Isinst) { }
                else if (op == OpCodes.Call || op == OpCodes.Callvirt || op == OpCodes.Newobj)
                {
                    MethodBase callee = Resolve(() => method.Module.ResolveMethod(token, typeArguments, methodArguments));
                    if (callee == null)
                    {
                        stack.Clear();
                        continue;
                    }
                    int count = callee.GetParameters().Length + (!callee.IsStatic && op != OpCodes.Newobj ? 1 : 0);
                    List<object> arguments = Pop(stack, count);
                    object result = null;
                    if (callee.DeclaringType == typeof(Object) && callee.Name == "Instantiate" && arguments[0] is FieldInfo)
                        s_Instantiated.Add(Key((FieldInfo)arguments[0]));
                    else if (callee.DeclaringType == typeof(GameObject) && callee.Name == "SetActive" && arguments[1] == s_True)
                    {
                        if (arguments[0] is FieldInfo) s_Shown.Add(Key((FieldInfo)arguments[0]));
                        else if (arguments[0] == s_This) s_ShowsItself.Add(method.DeclaringType);
                    }
                    else if (count == 1 && !callee.IsStatic && (callee.Name == "get_gameObject" || callee.Name == "get_transform")) result = arguments[0];
                    var info = callee as MethodInfo;
                    if (op == OpCodes.Newobj || info != null && info.ReturnType != typeof(void)) Push(stack, result);
                }
                else if (op.FlowControl == FlowControl.Branch || op.FlowControl == FlowControl.Return || op.FlowControl == FlowControl.Throw)
                    stack.Clear();
                else
                {
                    Pop(stack, Count(op.StackBehaviourPop, stack.Count));
                    for (int n = Count(op.StackBehaviourPush, 0); n > 0; n--) Push(stack, null);
                }
            }
        }

        /// <summary>How many values an opcode pops or pushes, from its stack behaviour's name (Popi_popi: two; Push0: none).</summary>
        private static int Count(StackBehaviour behaviour, int all)
        {
            string name = behaviour.ToString();
            if (name.StartsWith("Var", StringComparison.Ordinal)) return name == "Varpop" ? all : 0;
            if (name == "Pop0" || name == "Push0") return 0;
            return name.Split('_').Length;
        }

        private static void Push(List<object> stack, object value) { stack.Add(value); }

        /// <summary>The top count values, deepest first (missing ones are null).</summary>
        private static List<object> Pop(List<object> stack, int count)
        {
            var values = new List<object>();
            for (int n = 0; n < count; n++)
            {
                values.Insert(0, stack.Count > 0 ? stack[stack.Count - 1] : null);
                if (stack.Count > 0) stack.RemoveAt(stack.Count - 1);
            }
            return values;
        }

        private static T Resolve<T>(Func<T> resolve) where T : class
        {
            try
            {
                return resolve();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
