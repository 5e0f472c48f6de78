/*
 * Wraps a List of tutorial commands behind IList so it can be stored as a serialized field and
 * still be used as an ordinary list. Every member forwards to the backing list, so indexing,
 * removal and copying keep List semantics, including its exceptions for out-of-range indexes.
 */
namespace SollaRix.Client.Tutorial._Ref
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public sealed class SerializableTutorialCommandsList : IList<TutorialCommandBase>
    {
        /// <summary>
        /// This list is the only state, and the Commands property hands out this same instance, so
        /// changes made through it are changes to the wrapper.
        /// </summary>
        [SerializeField]
        private List<TutorialCommandBase> _commands;

        public SerializableTutorialCommandsList()
        {
            _commands = new List<TutorialCommandBase>();
        }

        public SerializableTutorialCommandsList(int capacity)
        {
            _commands = new List<TutorialCommandBase>();
        }

        /// <summary>
        /// Copies the elements into a new list, so later changes to the source sequence do not
        /// affect this wrapper.
        /// </summary>
        public SerializableTutorialCommandsList(IEnumerable<TutorialCommandBase> commands)
        {
            _commands = new List<TutorialCommandBase>(commands);
        }

        public List<TutorialCommandBase> Commands
        {
            get
            {
                return _commands;
            }
        }

        public int Count
        {
            get
            {
                return _commands.Count;
            }
        }

        bool ICollection<TutorialCommandBase>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public TutorialCommandBase this[int index]
        {
            get
            {
                return _commands[index];
            }

            set
            {
                _commands[index] = value;
            }
        }

        /// <summary>
        /// Both enumerators come from the backing list, so adding or removing during a foreach
        /// throws InvalidOperationException.
        /// </summary>
        IEnumerator<TutorialCommandBase> IEnumerable<TutorialCommandBase>.GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        public int IndexOf(TutorialCommandBase item)
        {
            return _commands.IndexOf(item);
        }

        public void Insert(int index, TutorialCommandBase item)
        {
            _commands.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _commands.RemoveAt(index);
        }

        public void Add(TutorialCommandBase item)
        {
            _commands.Add(item);
        }

        public void Clear()
        {
            _commands.Clear();
        }

        public bool Contains(TutorialCommandBase item)
        {
            return _commands.Contains(item);
        }

        public void CopyTo(TutorialCommandBase[] array, int arrayIndex)
        {
            _commands.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes only the first equal element and returns false when there is none.
        /// </summary>
        public bool Remove(TutorialCommandBase item)
        {
            return _commands.Remove(item);
        }
    }
}
