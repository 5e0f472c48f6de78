/*
 * Invokes an Action of up to three arguments only when it is not null, so events with no
 * subscribers can be raised without a null check at each call site.
 */
using System;

namespace SollaRix.Client.Extensions
{
    public static class DelegatesExtensions
    {
        public static void SafeInvoke(this Action action)
        {
            if (action != null) action();
        }

        public static void SafeInvoke<TArg0>(this Action<TArg0> action, TArg0 arg0)
        {
            if (action != null) action(arg0);
        }

        public static void SafeInvoke<TArg0, TArg1>(this Action<TArg0, TArg1> action, TArg0 arg0, TArg1 arg1)
        {
            if (action != null) action(arg0, arg1);
        }

        public static void SafeInvoke<TArg0, TArg1, TArg2>(this Action<TArg0, TArg1, TArg2> action, TArg0 arg0, TArg1 arg1, TArg2 arg2)
        {
            if (action != null) action(arg0, arg1, arg2);
        }
    }
}
