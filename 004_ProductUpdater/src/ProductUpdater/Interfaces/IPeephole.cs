/*
 * Sink for diagnostic text lines; UnsubscribeOffer prefixes each of its messages before writing
 * here.
 */
namespace ProductUpdater.Tools
{
    public interface IPeephole
    {
        void WriteLine(string value);
    }
}
