/*
 * Maps each AppType to the fixed key name used to build registry paths and installer file names.
 */
using System;

namespace FmUpdater
{
    public static class AppTypeExtensions
    {
        /// <summary>The product's name in the registry, under Software\Dravoto.</summary>
        public static string GetString(this AppType appType)
        {
            switch (appType)
            {
                case AppType.Converter:
                    return "DravotoVideoConverter";
                case AppType.Downloader:
                    return "DravotoVideoDownloader";
                default:
                    // Any other value, such as an integer cast to AppType, throws instead of
                    // yielding a name.
                    throw new ArgumentOutOfRangeException(nameof(appType), appType, null);
            }
        }
    }
}
