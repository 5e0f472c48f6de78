using System.Collections.Generic;
using Assets.Scripts.Client.Tutorial;
using UnityEngine;

namespace SollaRix.Client.Tutorial
{
    /// <summary>
    /// Класс, сохраняющий и восстанавливающий состояния активности игровых объектов,
    /// которые помечены как маркеры туториала.
    /// </summary>
    public sealed class GameObjectActiveStateHolder : IStateHolder
    {
        private readonly IMarkerStaticLibrary _library;
        /// <summary>
        /// Keyed by object, so one object can hold only one remembered state.
        /// </summary>
        private readonly Dictionary<GameObject, bool> _remeberedStates = new Dictionary<GameObject, bool>();

        /// <summary>
        /// Создание экземпляра класса <see cref="GameObjectActiveStateHolder"/>.
        /// </summary>
        /// <param name="library">Статическая библиотека маркеров.</param>
        public GameObjectActiveStateHolder(IMarkerStaticLibrary library)
        {
            _library = library;
        }

        /// <summary>
        /// Сохранить состаяния активности игровых объектов.
        /// </summary>
        void IStateHolder.RememberStates()
        {
            // Reading Markers may trigger a marker search if the library was cleared.
            foreach (var item in _library.Markers)
            {
                var gameObject = item.Target;

                if (gameObject != null)
                {
                    // The same object may come again from a second call or two markers sharing
                    // a target; its latest state is kept, remembered states are never cleared here.
                    _remeberedStates[gameObject] = gameObject.activeSelf;
                }
            }
        }

        /// <summary>
        /// Восстановить запомненное состояние активности игровых объектов.
        /// </summary>
        void IStateHolder.RestoreStates()
        {
            foreach (var item in _remeberedStates)
            {
                // Unity's null check also skips objects destroyed since they were remembered.
                if (item.Key != null)
                {
                    item.Key.SetActive(item.Value);
                }
            }
        }
    }
}
