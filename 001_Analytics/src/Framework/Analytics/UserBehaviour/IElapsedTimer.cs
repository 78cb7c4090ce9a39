/*
 * Supplies elapsed time in milliseconds as a long.
 */
namespace Analytics.UserBehaviour
{
    public interface IElapsedTimer
    {
        long GetElapsedMillis();
    }
}
