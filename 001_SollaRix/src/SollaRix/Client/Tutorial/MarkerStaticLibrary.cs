using System.Collections.Generic;
using System.Linq;
using SollaRix.Client.Extensions;
using SollaRix.Client.UI;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    /// <summary>
    /// Библиотека маркеров, реализованная в виде статического класса,
    /// т.к. такой вариант наиболее подходит для дизайнеров.
    /// </summary>
    /// <remarks>
    /// Сами маркеры ищутся следующим образом:
    /// 1. Ищется корневой объекта "UI Root".
    /// 2. Внутри корневого объекта рекурсивно производится поиск всех маркеров <see cref="IMarker"/>.
    /// </remarks>
    public sealed class MarkerStaticLibrary : IMarkerStaticLibrary
    {
        /// <summary>
        /// Null means not yet searched or cleared; accessing Markers starts a new search.
        /// </summary>
        private Dictionary<string, IMarker> _markers;

        private MarkerStaticLibrary()
        {
            // The search runs at construction, so creating the instance before GameUI exists logs
            // an error and leaves the library empty until the next access.
            InitMarkers();
        }

        IEnumerable<IMarker> IMarkerStaticLibrary.Markers
        {
            get
            {
                // Re-runs the search only when the dictionary is null; if GameUI is still missing,
                // _markers stays null and the next line throws.
                InitMarkers();
                return _markers.Values;
            }
        }

        /// <summary>
        /// Добавить новый маркер.
        /// </summary>
        /// <param name="marker">Маркер для добавления.</param>
        void IMarkerStaticLibrary.Add(IMarker marker)
        {
            Add(marker);
        }

        /// <summary>
        /// Удалить ранее добавленный маркер.
        /// </summary>
        /// <param name="marker">Маркер для удаления.</param>
        void IMarkerStaticLibrary.Remove(IMarker marker)
        {
            if (_markers != null && marker != null)
            {
                // Removes by hash, so a different marker sharing the same hash is removed too.
                if (Contains(marker.Hash))
                {
                    _markers.Remove(marker.Hash);
                }
                else
                {
                    Debug.LogError(string.Format("Marker not found in the library: {0}.", marker.Hash),
                                   marker as Object);
                }
            }
        }

        /// <summary>
        /// Получить маркер по уникальному хэшу.
        /// </summary>
        /// <param name="markerHash">Уникальный хэш маркера.</param>
        /// <returns>Найденный маркер.</returns>
        IMarker IMarkerStaticLibrary.Get(string markerHash)
        {
            // Returns null for an unknown hash or a library that is cleared or was never filled.
            if (Contains(markerHash))
            {
                var result = _markers[markerHash];
                return result;
            }

            return null;
        }

        /// <summary>
        /// Проверить наличие маркера в библиотеке.
        /// </summary>
        /// <param name="markerHash">Hash-код маркера для проверки.</param>
        /// <returns></returns>
        bool IMarkerStaticLibrary.Contains(string markerHash)
        {
            return Contains(markerHash);
        }

        /// <summary>
        /// Очистить библиотеку.
        /// </summary>
        void IMarkerStaticLibrary.Clear()
        {
            if (_markers != null)
            {
                _markers.Clear();
                // Set to null, not just emptied, so the next access to Markers searches the scene
                // again.
                _markers = null;
            }
        }

        /// <summary>
        /// Lazily created; ClearInstance drops it so a later access rebuilds it from the current
        /// scene.
        /// </summary>
        private static IMarkerStaticLibrary _instance = null;

        /// <summary>
        /// Единственный экземпляр библиотеки маркеров этого типа.
        /// </summary>
        public static IMarkerStaticLibrary Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Create();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Создать новый экземпляр библиотеки маркеров.
        /// </summary>
        /// <returns></returns>
        public static IMarkerStaticLibrary Create()
        {
            return new MarkerStaticLibrary();
        }

        private void InitMarkers()
        {
            if (_markers == null)
            {
                SearchMarkers();
            }
        }

        private void SearchMarkers()
        {
            // Finds only the first active GameUI; markers are searched under its object.
            var gameUI = Object.FindObjectOfType<GameUI>();
            if (gameUI == null)
            {
                Debug.LogError("GameUI object is null. Unable to initialize library's markers!");
                return;
            }

            var root = gameUI.gameObject;
            // The true argument includes markers on inactive objects.
            var markers = root.GetObjectComponentsInChildren<IMarker>(true);

            if (_markers != null)
            {
                _markers.Clear();
            }
            else
            {
                _markers = new Dictionary<string, IMarker>();
            }

            foreach (var marker in markers)
            {
                Add(marker);
            }
        }

        private bool Contains(string hash)
        {
            return _markers != null && _markers.ContainsKey(hash);
        }

        private void Add(IMarker marker)
        {
            if (marker == null)
            {
                Debug.LogError("Can't add null marker!");
                return;
            }
            if (string.IsNullOrEmpty(marker.Hash))
            {
                Debug.LogWarning(string.Format("Can't add null marker {0}!", marker), marker as Object);
                return;
            }

            // On a duplicate hash the first marker is kept and both objects are logged, so each
            // can be selected in the editor.
            if (Contains(marker.Hash))
            {
                Debug.LogError(string.Format("Duplicate hash for tutorial marker: {0}.", marker.Hash),
                               _markers[marker.Hash] as Object);
                Debug.LogError(string.Format("Duplicate hash for tutorial marker: {0}.", marker.Hash), marker as Object);
            }
            else
            {
                if (_markers == null)
                {
                    Debug.LogErrorFormat(marker as Object, "Markers are null while adding marker {0}", marker.Hash);
                    return;
                }

                _markers.Add(marker.Hash, marker);
            }
        }

        /// <summary>
        /// Очистить текущий экземпляр библиотеки.
        /// </summary>
        /// <remarks>
        /// При необходимости снова обратиться к библиотеке, новый экземпляр создается автоматически.
        /// </remarks>
        public static void ClearInstance()
        {
            _instance = null;
        }
    }
}
