/*
 * Returns a segment name as a plain string.
 */
namespace ProductUpdater.Services
{
    public interface ISegmentProvider
    {
        string GetSegmentName();
    }
}
