/*
 * Opens a URI chosen by the implementation, since OpenUri takes no argument.
 */
namespace ProductUpdater.Tools
{
    public interface IUrlOpener
    {
        void OpenUri();
    }
}
