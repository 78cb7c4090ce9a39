/*
 * Groups five nested IEvent types, each of which stores its constructor arguments unchanged in
 * read-only properties. They record an Internet Explorer version, a warm-up duration, and the
 * start, success or failure of loading a named pack. None of them validates its input.
 */
using System;

namespace Analytics.Events.FVC.SplitTests
{
    public class FvcInApp
    {
        /// <summary>
        /// Holds a System.Version as given; a null value is not rejected.
        /// </summary>
        public class InternetExplorerVersionEvent : IEvent
        {
            public InternetExplorerVersionEvent(Version version)
            {
                Version = version;
            }

            public Version Version { get; }
        }

        /// <summary>
        /// Stores the load time as an int number of seconds; negative values are not rejected.
        /// </summary>
        public class WarmupFinishedEvent : IEvent
        {
            public WarmupFinishedEvent(int loadingTimeInSeconds)
            {
                LoadingTimeInSeconds = loadingTimeInSeconds;
            }

            public int LoadingTimeInSeconds { get; }
        }

        /// <summary>
        /// Records only the name of the pack being loaded.
        /// </summary>
        public class StartLoadingEvent : IEvent
        {
            public StartLoadingEvent(string packName)
            {
                PackName = packName;
            }

            public string PackName { get; }
        }

        /// <summary>
        /// Pairs the pack name with the load time in whole seconds, e.g. 3 for three seconds.
        /// </summary>
        public class SuccessLoadingEvent : IEvent
        {
            public SuccessLoadingEvent(string packName, int loadingTimeInSeconds)
            {
                PackName = packName;
                LoadingTimeInSeconds = loadingTimeInSeconds;
            }

            public string PackName { get; }
            public int LoadingTimeInSeconds { get; }
        }

        /// <summary>
        /// Carries just the pack name, with no reason or timing data.
        /// </summary>
        public class FailureLoadingEvent : IEvent
        {
            public FailureLoadingEvent(string packName)
            {
                PackName = packName;
            }

            public string PackName { get; }
        }
    }
}
