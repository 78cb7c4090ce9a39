/*
 * Base class for typed on/off settings whose state is fixed when the toggle is constructed.
 */
namespace Toggling
{
    public abstract class ConfigToggle
    {
        protected ConfigToggle(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }
}
