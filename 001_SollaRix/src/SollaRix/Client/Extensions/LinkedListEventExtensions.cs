/*
 * Invokes every action in a LinkedList in order and skips null values. It also adds an Add
 * extension that appends at the tail.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Extensions
{
    public static class LinkedListEventExtensions
    {
        public static void Invoke(this LinkedList<Action> actions)
        {
            if (actions == null) return;
            var node = actions.First;
            while (node != null)
            {
                var action = node.Value;
                // The next node is read before the call, so an action may remove its own node
                // without ending the walk.
                node = node.Next;
                if (action != null) action();
            }
        }

        public static void Invoke<TArg0>(this LinkedList<Action<TArg0>> actions, TArg0 arg0)
        {
            if (actions == null) return;
            var node = actions.First;
            while (node != null)
            {
                var action = node.Value;
                node = node.Next;
                if (action != null) action(arg0);
            }
        }

        public static void Invoke<TArg0, TArg1>(this LinkedList<Action<TArg0, TArg1>> actions, TArg0 arg0, TArg1 arg1)
        {
            if (actions == null) return;
            var node = actions.First;
            while (node != null)
            {
                var action = node.Value;
                node = node.Next;
                if (action != null) action(arg0, arg1);
            }
        }

        /// <summary>
        /// Appending at the tail means actions run in the order they were added.
        /// </summary>
        public static void Add<T>(this LinkedList<T> linkedList, T value)
        {
            linkedList.AddLast(value);
        }
    }
}
