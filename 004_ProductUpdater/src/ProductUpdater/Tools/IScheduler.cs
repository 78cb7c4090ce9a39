/*
 * Declares an empty scheduler marker interface with no members.
 */
namespace ProductUpdater.Tools
{
    public interface IScheduler
    {
    }
}
