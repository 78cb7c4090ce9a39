/*
 * Callback contract for reacting to the application shutting down.
 */
namespace Analytics.Google
{
    public interface IApplicationShutdownHandler
    {
        void HandleApplicationShutdown();
    }
}
