// Stand-in for NGUI (UIInput): not the real library. Keeps its text and shows it on its label, as NGUI's input does;
// the host types by setting value and sends the submit key with Submit, which runs onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>
    /// Kept for the client to read back; the stand-in checks no characters.
    /// </summary>
    public enum Validation
    {
        None,
    }

    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    public Validation validation = Validation.None;

    /// <summary>
    /// Longest value kept; 0 for no limit.
    /// </summary>
    public int characterLimit;

    public bool isSelected;

    /// <summary>
    /// The label that shows what is typed.
    /// </summary>
    public UILabel label;

    private string _value = string.Empty;

    public string value
    {
        get { return _value; }
        set
        {
            string text = value ?? string.Empty;
            if (characterLimit > 0 && text.Length > characterLimit)
            {
                text = text.Substring(0, characterLimit);
            }

            _value = text;
            if (label != null)
            {
                label.text = text;
            }
        }
    }

    public string text
    {
        get { return value; }
        set { this.value = value; }
    }

    /// <summary>
    /// Host hook: the submit key.
    /// </summary>
    public void Submit()
    {
        EventDelegate.Execute(onSubmit);
    }
}
