using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UIControllers.Content;
using UnityEngine;

/// <summary>
/// The read-only content resolver.
/// </summary>
public sealed class UIContentDictionary : MonoBehaviour
{
    /// <summary>
    /// The input dictionary entries.
    /// </summary>
    public UIContentDictionaryEntry[] Entries;

    /// <summary>
    /// The key-value content pairs.
    /// </summary>
    private readonly Dictionary<string, UIContent> _content = new Dictionary<string, UIContent>();

    /// <summary>
    /// Validates and initializes the content pairs.
    /// </summary>
    private void Awake()
    {
        if (this.Entries == null)
        {
            return;
        }

        for (int i = 0, length = this.Entries.Length; i < length; i++)
        {
            UIContentDictionaryEntry entry = this.Entries[i];
            // Later entries with a duplicate key overwrite earlier ones; a null key throws.
            this._content[entry.Key] = entry.Value;
        }
    }
    
    /// <summary>
    /// Gets the total number of key-value content pairs.
    /// </summary>
    public int Count
    {
        get
        {
            return this._content.Count;
        }
    }

    /// <summary>
    /// Determines whether the dictionary contains the specified key.
    /// </summary>
    /// <param name="key">
    /// The key to check.
    /// </param>
    public bool ContainsKey(string key)
    {
        return this._content.ContainsKey(key);
    }

    /// <summary>
    /// Tries to get the value by specified key.
    /// </summary>
    /// <param name="key">
    /// The key to match the value by.
    /// </param>
    /// <param name="value">
    /// The value associated with the key.
    /// </param>
    public bool TryGetValue(string key, out UIContent value)
    {
        // Returns false and a null value when the key is absent.
        return this._content.TryGetValue(key, out value);
    }

    /// <summary>
    /// Gets the value by specified key.
    /// </summary>
    /// <param name="key">
    /// The key to match the value by.
    /// </param>
    public UIContent this[string key]
    {
        get
        {
            // Throws KeyNotFoundException for an absent key; use GetValue or TryGetValue when
            // absence is expected.
            return this._content[key];
        }
    }

    /// <summary>
    /// Returns the value associated with the specified key if the key exists,
    /// otherwise returns null.
    /// </summary>
    /// <param name="key">
    /// The key to match the value by.
    /// </param>
    /// <returns>
    /// The <see cref="UIContent"/> instance.
    /// </returns>
    public UIContent GetValue(string key)
    {
        // Two lookups; returns null rather than throwing when the key is absent.
        return this._content.ContainsKey(key) ? this._content[key] : null;
    }

    /// <summary>
    /// Gets the collection of keys.
    /// </summary>
    public ICollection<string> Keys
    {
        get
        {
            // Live view of the dictionary keys; GetKeys returns a snapshot array instead.
            return this._content.Keys;
        }
    }

    /// <summary>
    /// Gets an array of keys.
    /// </summary>
    public string[] GetKeys()
    {
        return this._content.Keys.ToArray();
    }

    /// <summary>
    /// Gets the collection of values.
    /// </summary>
    public ICollection<UIContent> Values
    {
        get
        {
            // Live view of the values; GetValues returns a snapshot array.
            return this._content.Values;
        }   
    }

    /// <summary>
    /// Gets an array of values.
    /// </summary>
    public UIContent[] GetValues()
    {
        return this._content.Values.ToArray();
    }
}
