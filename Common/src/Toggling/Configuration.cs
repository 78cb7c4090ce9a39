/*
 * Keeps at most one toggle per concrete type in a thread-safe static map, and adding another of
 * the same type replaces it. IsEnabled<T> looks up T exactly, so it is false when no toggle of
 * exactly type T was added.
 */
using System;
using System.Collections.Concurrent;

namespace Toggling
{
    public static class Configuration
    {
        private static readonly ConcurrentDictionary<Type, ConfigToggle> Toggles = new ConcurrentDictionary<Type, ConfigToggle>();

        public static void Add(ConfigToggle toggle)
        {
            Toggles[toggle.GetType()] = toggle;
        }

        public static bool IsEnabled<T>() where T : ConfigToggle
        {
            return Toggles.TryGetValue(typeof(T), out var toggle) && toggle.IsEnabled;
        }
    }
}
