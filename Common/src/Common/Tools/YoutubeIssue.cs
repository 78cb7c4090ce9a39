/*
 * Holds a page URL, an issue type, the page's content and BaseJs.
 */
namespace Common.Tools
{
    public class YoutubeIssue
    {
        public string Url { get; set; }
        public string Type { get; set; }
        public string PageContent { get; set; }
        public string BaseJs { get; set; }
    }
}
