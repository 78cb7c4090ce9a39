/*
 * Gives access to a settings value as one string.
 */
namespace Common.Tools.AutonomousRemoteSettings
{
    public interface IAutonomousRemoteSettings
    {
        string Settings { get; }
    }
}
