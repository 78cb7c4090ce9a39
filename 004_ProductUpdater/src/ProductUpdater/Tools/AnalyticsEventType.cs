/*
 * Internal event kinds for showing, clicking and closing a fake item in the main window.
 */
namespace ProductUpdater.Tools
{
    internal enum AnalyticsEventType
    {
        ShowFakeInMainWindow,

        ClickFakeInMainWindow,

        CloseFakeInMainWindow
    }
}
