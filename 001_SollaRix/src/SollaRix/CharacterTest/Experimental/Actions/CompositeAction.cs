/*
 * An ordered list of actions that itself acts as one IAction, running its children in insertion
 * order. It supports collection-initializer syntax through IEnumerable and its public Add, which
 * is how the turn actions are built.
 */
using System.Collections;
using System.Collections.Generic;

namespace SollaRix.CharacterTest.Experimental.Actions
{
    public sealed class CompositeAction : IEnumerable, ICollection<IAction>, IEnumerable<IAction>, IAction
    {
        #region Fields

        /// <summary>
        /// Keeps insertion order and allows duplicates and nulls; a duplicate entry runs once per
        /// occurrence.
        /// </summary>
        private readonly IList<IAction> _actions = new List<IAction>();

        #endregion Fields

        #region Constructors and Destructors

        public CompositeAction()
        {
        }

        #endregion Constructors and Destructors

        #region Implemented Interfaces

        #region IAction

        void IAction.Execute()
        {
            // An empty composite does nothing; changing this list from inside a child action
            // during the loop makes the List enumerator throw InvalidOperationException.
            foreach (IAction action in _actions)
            {
                if(action != null)
                {
                    action.Execute();
                }
            }
        }

        #endregion IAction

        #region IEnumerable<IAction>

        IEnumerator<IAction> IEnumerable<IAction>.GetEnumerator()
        {
            return _actions.GetEnumerator();
        }

        #endregion IEnumerable<IAction>

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _actions.GetEnumerator();
        }

        #endregion IEnumerable

        #region ICollection<IAction>

        /// <summary>
        /// Clear, CopyTo and IsReadOnly are explicit, so they are reachable only through an
        /// ICollection&lt;IAction&gt; reference.
        /// </summary>
        void ICollection<IAction>.Clear()
        {
            _actions.Clear();
        }

        void ICollection<IAction>.CopyTo(IAction[] array, int arrayIndex)
        {
            _actions.CopyTo(array, arrayIndex);
        }

        bool ICollection<IAction>.IsReadOnly
        {
            get { return _actions.IsReadOnly; }
        }

        #endregion ICollection<IAction>

        #endregion Implemented Interfaces

        #region Public Methods

        public void Add(IAction item)
        {
            _actions.Add(item);
        }

        public bool Contains(IAction item)
        {
            return _actions.Contains(item);
        }

        /// <summary>
        /// Removes only the first matching entry, compared by the action's Equals, which is
        /// reference equality unless overridden.
        /// </summary>
        public bool Remove(IAction item)
        {
            return _actions.Remove(item);
        }

        #endregion Public Methods

        #region Properties

        public int Count
        {
            get { return _actions.Count; }
        }

        #endregion Properties
    }
}
