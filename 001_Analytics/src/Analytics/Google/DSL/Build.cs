/*
 * Entry point of the fluent builder: each read of HttpContentForGoogleAnalytics starts a fresh
 * builder with its own parameter list.
 */
namespace Analytics.Google.DSL
{
    public static class Build
    {
        public static GoogleAnalyticsContentBuilder HttpContentForGoogleAnalytics => new GoogleAnalyticsContentBuilder();
    }
}
