// Stand-in for NGUI (UICamera): not the real library. It casts no rays: the host says which object was touched
// (Click, Submit) and the camera sends that object NGUI's messages (OnPress, OnClick, OnSubmit) to every behaviour
// on it.
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static GameObject selectedObject { get; set; }

    /// <summary>
    /// Sends funcName (with obj as its one argument, unless null) to the object if it is active.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }

        if (obj == null)
        {
            go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    #region Host input

    /// <summary>
    /// Host hook: a tap on a widget: it becomes the selected object, then gets OnPress(true), OnPress(false) and
    /// OnClick. A disabled button has turned its collider off, so the tap reaches nothing: the object's UIButton, or the
    /// one a behaviour on it holds as its own (a UIButtonController's Button, which the prefab keeps on that object).
    /// </summary>
    public static void Click(GameObject go)
    {
        if (go != null && OwnButtons(go).Any(button => !button.isEnabled))
        {
            return;
        }

        selectedObject = go;
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
    }

    private static System.Collections.Generic.IEnumerable<UIButton> OwnButtons(GameObject go)
    {
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            if (behaviour is UIButton)
            {
                yield return (UIButton)behaviour;
                continue;
            }
            foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var button = field.FieldType == typeof(UIButton) ? field.GetValue(behaviour) as UIButton : null;
                if (button != null)
                {
                    yield return button;
                }
            }
        }
    }

    /// <summary>
    /// Host hook: the submit key on a widget.
    /// </summary>
    public static void Submit(GameObject go)
    {
        Notify(go, "OnSubmit", null);
    }

    #endregion
}
