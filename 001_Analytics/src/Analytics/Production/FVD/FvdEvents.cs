/*
 * Downloader events. Each class is an immutable carrier whose read-only properties, set in the
 * constructor, hold the details of one occurrence. The classes without parameters are told apart
 * by type alone.
 */
using System;

namespace Analytics.Events.FVD
{
    public class FvdApplicationLaunchEvent : IEvent
    {
        public FvdApplicationLaunchEvent(string shortAppName, string appVersion)
        {
            ShortAppName = shortAppName;
            AppVersion = appVersion;
        }

        public string ShortAppName { get; }
        public string AppVersion { get; }
    }

    public class YoutubeParsingSucceedEvent : IEvent
    {
    }

    public class YoutubeParsingFailedEvent : IEvent
    {
        public YoutubeParsingFailedEvent(string errorUrl)
        {
            ErrorUrl = errorUrl;
        }

        public string ErrorUrl { get; }
    }

    public class MaxDownloadsCountAtSameTimeEvent : IEvent
    {
        /// <summary>
        /// Count is stored as given, with no range check.
        /// </summary>
        public MaxDownloadsCountAtSameTimeEvent(int count)
        {
            Count = count;
        }

        public int Count { get; }
    }

    public class FreeFvdForWebDownloaderApplicationLaunchEvent : IEvent
    {
    }

    public class FreeFvdForWebDownloaderApplicationCloseEvent : IEvent
    {
    }

    public class FreeFvdForWebDownloaderDownloadCompleteEvent : IEvent
    {
    }

    public class PasteUrlEvent : IEvent
    {
    }

    public class RemoteExperimentDeterminationEvent : IEvent
    {
        /// <summary>
        /// The status is a free string rather than an enum, and TimerElapsed keeps the TimeSpan
        /// exactly as passed.
        /// </summary>
        public RemoteExperimentDeterminationEvent(string determinationStatus, TimeSpan timerElapsed)
        {
            DeterminationStatus = determinationStatus;
            TimerElapsed = timerElapsed;
        }

        public string DeterminationStatus { get; }
        public TimeSpan TimerElapsed { get; }
    }
}
