// Stand-in for NGUI (UICamera): not the real library. It casts no rays: the host says which object was touched
// (Click, Submit) and the camera sends that object NGUI's messages (OnPress, OnClick, OnSubmit) to every behaviour
// on it.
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
    /// OnClick. A disabled button has turned its collider off, so the tap reaches nothing.
    /// </summary>
    public static void Click(GameObject go)
    {
        UIButton button = go != null ? go.GetComponent<UIButton>() : null;
        if (button != null && !button.isEnabled)
        {
            return;
        }

        selectedObject = go;
        Notify(go, "OnPress", true);
        Notify(go, "OnPress", false);
        Notify(go, "OnClick", null);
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
