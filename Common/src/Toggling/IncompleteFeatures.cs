/*
 * Keeps a set of feature types. A feature counts as enabled only when it was registered and its
 * class name appears as a switch on the process command line. GetReport lists every registered
 * feature sorted by name, each with its current state.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Toggling
{
    public static class IncompleteFeatures
    {
        private static readonly ConcurrentDictionary<Type, IIncompleteFeature> Features = new ConcurrentDictionary<Type, IIncompleteFeature>();

        public static void Add(IIncompleteFeature feature)
        {
            Features[feature.GetType()] = feature;
        }

        public static bool IsEnabled<T>() where T : IIncompleteFeature
        {
            return IsEnabled(typeof(T));
        }

        public static string GetReport()
        {
            return string.Join(Environment.NewLine, Features.Keys.OrderBy(t => t.Name)
                .Select(t => $"{t.Name}: {(IsEnabled(t) ? "enabled" : "disabled")}"));
        }

        private static bool IsEnabled(Type feature)
        {
            // The command line is parsed again on each check, and the name match ignores case,
            // e.g. -lifetimepaymentafterweekincompletefeature turns that feature on.
            return Features.ContainsKey(feature) &&
                   Arguments.Parse(Environment.CommandLine).ArgumentDictionary.ContainsKey(feature.Name);
        }
    }
}
