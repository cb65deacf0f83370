/*
 * Adds a dictionary lookup that returns null for a missing key, and a helper that runs an action
 * only when both item and action are non-null.
 */
using System;
using System.Collections.Generic;

namespace ReplayClasses
{
    public static class ExtensionMethods
    {
        public static TV GetValue<TK, TV>(this Dictionary<TK, TV> dictionary, TK key) where TV : class
        {
            TV value;
            return dictionary.TryGetValue(key, out value) ? value : default(TV);
        }

        public static void SafeExecute<T>(this T item, Action<T> action)
        {
            if (item == null || action == null) return;
            action(item);
        }
    }
}
