/*
 * Runs every action in an IList in order while tolerating actions that remove themselves from the
 * list during the call; null entries are skipped.
 */
using System;
using System.Collections.Generic;

namespace SollaRix.Client.Extensions
{
    public static class EventsExtensions
    {
        public static void Invoke(this IList<Action> actions)
        {
            if (actions == null) return;

            int i = 0;
            while (i < actions.Count)
            {
                var action = actions[i];
                if (action == null)
                {
                    i++;
                    continue;
                }

                // The count is taken before the call so the code can tell afterwards whether the
                // list shrank.
                int count = actions.Count;

                action();

                // Advances unless the list shrank and slot i now holds a different action: with
                // [A, B, C], if A removes itself the count drops from 3 to 2 and slot 0 holds B,
                // so i stays 0 and B runs next; if A only adds items, i moves on.
                if (actions.Count >= count || (i < actions.Count && ReferenceEquals(actions[i], action)))
                    i++;
            }
        }

        public static void Invoke<TArg0>(this IList<Action<TArg0>> actions, TArg0 arg0)
        {
            if (actions == null) return;

            int i = 0;
            while (i < actions.Count)
            {
                var action = actions[i];
                if (action == null)
                {
                    i++;
                    continue;
                }

                int count = actions.Count;

                action(arg0);

                if (actions.Count >= count || (i < actions.Count && ReferenceEquals(actions[i], action)))
                    i++;
            }
        }

        public static void Invoke<TArg0, TArg1>(this IList<Action<TArg0, TArg1>> actions, TArg0 arg0, TArg1 arg1)
        {
            if (actions == null) return;

            int i = 0;
            while (i < actions.Count)
            {
                var action = actions[i];
                if (action == null)
                {
                    i++;
                    continue;
                }

                int count = actions.Count;

                action(arg0, arg1);

                if (actions.Count >= count || (i < actions.Count && ReferenceEquals(actions[i], action)))
                    i++;
            }
        }
    }

}
