/*
 * A mutable set of user id, language, short app name and country for analytics.
 */
namespace Common.Tools
{
    public class CommonAnalyticsParameters
    {
        public string UserId { get; set; }
        public string Language { get; set; }
        public string ShortAppName { get; set; }
        public string Country { get; set; }
    }
}
