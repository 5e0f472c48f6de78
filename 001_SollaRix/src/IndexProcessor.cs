/*
 * Lets the user type a number on the top-row or keypad digits and then press a mapped key to act
 * on that number. Each frame, Escape clears the typed buffer, the registered mappings are checked,
 * and new digits are appended afterwards.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class IndexProcessor : MonoBehaviour
{
    List<Mapping> mappings = new List<Mapping>();
    public void RegisterMapping(Mapping m)
    {
        mappings.Add(m);
    }

    string _indexBuffer = string.Empty;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _indexBuffer = string.Empty;
        }

        // Mappings run before this frame's digits are read, so a digit pressed on the same frame
        // as the action key goes into the next number.
        for (int i = 0; i < mappings.Count; i++)
        {
            ProcessMapping(mappings[i]);
        }

        for (int i = 0; i < 10; i++)
        {
            KeyCode simpleKey = (KeyCode)((int)KeyCode.Alpha0 + i);
            KeyCode keypadKey = (KeyCode)((int)KeyCode.Keypad0 + i);

            if (Input.GetKeyDown(simpleKey) || Input.GetKeyDown(keypadKey))
            {
                _indexBuffer += i.ToString();
            }
        }
    }

    void ProcessMapping(Mapping m)
    {
        if (!Input.GetKeyDown(m.key))
        {
            return;
        }

        int index;
        // Typing 1 and then 2 gives index 12. An empty buffer, or one too long for an int, fails
        // to parse and goes to onInvalidIndex with the raw text.
        if (int.TryParse(_indexBuffer, out index) && (m.isIndexValid == null || m.isIndexValid(index)))
        {
            if (m.onTargetAction != null)
            {
                m.onTargetAction(index);
            }
        }
        else
        {
            if (m.onInvalidIndex != null)
            {
                m.onInvalidIndex(_indexBuffer);
            }
        }

        // The buffer is cleared on every press of the key, so a second mapping on the same key
        // sees an empty buffer.
        _indexBuffer = string.Empty;
    }
    public class Mapping
    {
        public KeyCode key;
        public Predicate<int> isIndexValid;
        public Action<int> onTargetAction;
        public Action<string> onInvalidIndex;
    }
}
