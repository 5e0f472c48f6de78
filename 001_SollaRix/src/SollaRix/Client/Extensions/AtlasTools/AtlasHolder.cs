/*
 * Shows sprites on UISprite widgets from an icon string in the form "AtlasName.SpriteName". An
 * AtlasHolder asset is loaded once from Resources and supplies the list of atlases, which is kept
 * in a static field for every later call. The last atlas found is also cached, so repeated icons
 * from one atlas skip the search. Unusable input falls back to a fixed default icon.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace SollaRix.Client.Extensions.AtlasTools
{
    public class AtlasHolder : ScriptableObject
    {
        #region From Extensions.CreateAsset()
        private const string DummyAtlasPath = "Assets/Atlases/Traps/Traps.prefab";
        private const string DummyIconInfo = "Traps.buildCancelButton";
        private const string AssetPath = "Assets/Resources/AtlasHolder.asset";
        #endregion

        /// <summary>
        /// Filled in the serialized asset; the static cache points at this list after the first
        /// load.
        /// </summary>
        public List<UIAtlas> AtlasCollection;

        private static List<UIAtlas> _atlasCollection;
        private static UIAtlas _lastUsedAtlas;

        #region From Extensions.ShowIcon()
        public static void ShowIcon(UISprite icon, string iconInfo, bool shouldResizeWidget = true)
        {
            if (icon == null)
            {
                Debug.LogException(new ArgumentNullException("icon"));
                return;
            }

            if (string.IsNullOrEmpty(iconInfo))
            {
                Debug.LogError("Icon Information missing");
                ShowDefaultIcon(icon, iconInfo, shouldResizeWidget);
                return;
            }

            // The list is loaded only once; if the asset is missing, the call logs and returns
            // without showing any fallback icon.
            if (_atlasCollection == null)
            {
                var loadedRes = Resources.Load<AtlasHolder>("AtlasHolder");
                if (loadedRes == null)
                {
                    Debug.LogError("AtlasHolder asset not found in resources!");
                    return;
                }
                _atlasCollection = loadedRes.AtlasCollection;
            }

            // "Traps.buildCancelButton" splits into atlas "Traps" and sprite "buildCancelButton";
            // a name with no dot or with two dots gives a length other than 2 and goes to the
            // fallback.
            string[] data = iconInfo.Split('.');
            if (data.Length != 2)
            {
                Debug.LogError("Icon Information is in unknown format");
                ShowDefaultIcon(icon, iconInfo, shouldResizeWidget);
                return;
            }
            string atlasName = data[0];
            string spriteName = data[1];

            // Searches the collection only when no atlas is cached or the cached one has a
            // different name.
            if (_lastUsedAtlas != null)
            {
                if (_lastUsedAtlas.name != atlasName)
                {
                    FindAtlas(atlasName);
                }
            }
            else
            {
                FindAtlas(atlasName);
            }

            if (_lastUsedAtlas == null)
            {
                Debug.LogError("Atlas not found");
                ShowDefaultIcon(icon, iconInfo, shouldResizeWidget);
                return;
            }

            icon.atlas = _lastUsedAtlas;
            if (_lastUsedAtlas == null || _lastUsedAtlas.GetSprite(spriteName) == null)
            {
                Debug.LogError("Sprite not found : " + spriteName);
                ShowDefaultIcon(icon, iconInfo, shouldResizeWidget);
                return;
            }

            icon.spriteName = spriteName;
            // Resizing switches the sprite to Simple type and sizes the widget to the sprite's
            // pixel dimensions.
            if (shouldResizeWidget)
            {
                icon.type = UIBasicSprite.Type.Simple;
                icon.MakePixelPerfect();
            }
        }

        /// <summary>
        /// Skipping the call when the failing info already is the default stops the fallback from
        /// recursing forever when the default icon itself cannot be shown.
        /// </summary>
        private static void ShowDefaultIcon(UISprite icon, string iconInfo, bool snap)
        {
            if (iconInfo != DummyIconInfo)
                ShowIcon(icon, DummyIconInfo, snap);
        }

        /// <summary>
        /// Leaves _lastUsedAtlas as it was when no atlas has the given name.
        /// </summary>
        private static void FindAtlas(string atlasName)
        {
            foreach (var atlas in _atlasCollection)
            {
                if (atlas.name == atlasName)
                {
                    _lastUsedAtlas = atlas;
                    break;
                }
            }
        }
        #endregion

    }
}
