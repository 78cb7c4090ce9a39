/*
 * Abstracts how the environment, production or Beta staging, is determined.
 */
namespace Common.Tools
{
    public interface IEnvironmentProvider
    {
        ApplicationEnvironment GetEnvironment();
    }
}
