// Stand-in for NGUI (UIAtlas, UISpriteData): not the real library. There is no atlas art: an atlas holds a blank
// entry for every sprite name asked of it.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name;
}

public class UIAtlas : MonoBehaviour
{
    private readonly Dictionary<string, UISpriteData> _sprites = new Dictionary<string, UISpriteData>();

    /// <summary>
    /// Null only for an empty name.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }

        UISpriteData sprite;
        if (!_sprites.TryGetValue(name, out sprite))
        {
            sprite = new UISpriteData { name = name };
            _sprites.Add(name, sprite);
        }

        return sprite;
    }
}
