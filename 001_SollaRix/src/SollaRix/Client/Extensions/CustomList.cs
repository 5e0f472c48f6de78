using System.Collections.Generic;

namespace SollaRix.Client.Extensions
{
    /// <summary>
    /// That's why we don't use ToList / ToArray during emitting events
    /// </summary>
    public class CustomList<T> : List<T>
    {
        /// <summary>
        /// Hides List.Count with a separately tracked count, so it must stay in step with the base
        /// list through these new methods only.
        /// </summary>
        public new int Count { get; protected set; }
        private int _current;

        public CustomList()
        {
            Count = 0;
            _current = -1;
        }

        /// <summary>
        /// Because these members hide rather than override, calls made through List&lt;T&gt; or
        /// IList&lt;T&gt; skip the Count and cursor bookkeeping.
        /// </summary>
        public new void Add(T item)
        {
            Count++;
            base.Add(item);
        }
        /// <summary>
        /// Removes the item wherever the cursor stands; an item not in the list changes nothing.
        /// </summary>
        public new bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index > -1)
            {
                Count--;
                // Stepping the cursor back when the current item or one before it is removed keeps
                // the next MoveNext from skipping the element that shifts into its slot.
                if (index <= _current)
                    _current--;
                return base.Remove(item);
            }

            return false;
        }

        public T GetCurrent()
        {
            return this[_current];
        }

        /// <summary>
        /// Items added during iteration raise Count, so they are visited in the same pass.
        /// </summary>
        public bool MoveNext()
        {
            if (_current < Count - 1)
            {
                _current++;
                return true;
            }

            return false;
        }

        public void Reset()
        {
            _current = -1;
        }

        public new void Clear()
        {
            Count = 0;
            _current = -1;
            base.Clear();
        }
    }

    /// <summary>
    /// Iterates with the list's own cursor, so handlers can add or remove entries while it runs.
    /// Nested Invoke calls on the same list share and reset that cursor.
    /// </summary>
    public static class CustomListEventsExtensions
    {
        public static void Invoke(this CustomList<System.Action> actions)
        {
            if (actions == null) return;
            actions.Reset();
            while (actions.MoveNext())
            {
                var realAction = actions.GetCurrent();
                if (realAction != null)
                    realAction();
            }
        }

        public static void Invoke<TArg0>(this CustomList<System.Action<TArg0>> actions, TArg0 arg0)
        {
            if (actions == null) return;
            actions.Reset();
            while (actions.MoveNext())
            {
                var realAction = actions.GetCurrent();
                if (realAction != null)
                    realAction.Invoke(arg0);
            }
        }

        public static void Invoke<TArg0, TArg1>(this CustomList<System.Action<TArg0, TArg1>> actions, TArg0 arg0,
                                                TArg1 arg1)
        {
            if (actions == null) return;
            actions.Reset();
            while (actions.MoveNext())
            {
                var realAction = actions.GetCurrent();
                if (realAction != null)
                    realAction.Invoke(arg0, arg1);
            }
        }
    }
}
