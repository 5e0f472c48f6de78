// Stand-in for NGUI (EventDelegate): not the real library. A callback a widget raises: a delegate, or a method
// named on a target behaviour (found by name, private ones included, as a scene's wiring would name it).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private Callback _callback;
    private MonoBehaviour _target;
    private string _methodName;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Set(MonoBehaviour target, string methodName)
    {
        _callback = null;
        _target = target;
        _methodName = methodName;
    }

    /// <summary>
    /// Calls the delegate, or the named parameterless method on a target that still exists. False when there was
    /// nothing to call.
    /// </summary>
    public bool Execute()
    {
        if (_callback != null)
        {
            _callback();
            return true;
        }

        if (_target == null || string.IsNullOrEmpty(_methodName))
        {
            return false;
        }

        MethodInfo method = null;
        for (var type = _target.GetType(); type != null && method == null; type = type.BaseType)
        {
            method = type.GetMethod(_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                null, new System.Type[0], null);
        }

        if (method == null)
        {
            Debug.LogError(string.Format("EventDelegate: {0} has no method {1}()", _target.GetType(), _methodName), _target);
            return false;
        }

        method.Invoke(_target, null);
        return true;
    }

    /// <summary>
    /// Runs the list in order; a callback that clears or shortens the list stops the rest.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            var del = list[i];
            if (del != null)
            {
                del.Execute();
            }
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        var del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        list.Add(ev);
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        int index = list.FindIndex(d => d != null && d._callback != null && d._callback.Equals(callback));
        if (index < 0)
        {
            return false;
        }

        list.RemoveAt(index);
        return true;
    }
}
