/*
 * Chooses between the current-user and local-machine registry hives.
 */
namespace Common.Tools
{
    public enum Hive
    {
        CurrentUser,
        LocalMachine
    }
}
