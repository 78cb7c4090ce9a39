/*
 * Copies a YouTube parsing issue into an event and turns the issue's type into its string form.
 */
using System;
using Common.Tools;

namespace Analytics.Events.Common
{
    public class YoutubeParsingIssueEvent : IEvent
    {
        public YoutubeParsingIssueEvent(YoutubeIssue issue)
        {
            // new Uri throws on a null or malformed URL, so construction fails in that case.
            Url = new Uri(issue.Url);
            Type = issue.Type.ToString();
            PageContent = issue.PageContent;
            BaseJs = issue.BaseJs;
        }

        public Uri Url { get; }
        public string Type { get; }
        public string PageContent { get; set; }
        public string BaseJs { get; set; }
    }
}
