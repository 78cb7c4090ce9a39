/*
 * The two product kinds the updater knows: converter and downloader.
 */
namespace FmUpdater
{
    public enum AppType
    {
        Converter,
        Downloader
    }
}
