/*
 * Declares four toggle types that differ only in their type. Each passes its flag to the base.
 * Configuration keys toggles by concrete type, so each type here is a separate setting that can be
 * registered once.
 */
namespace Toggling
{
    public class FreeFvdConfigToggle : ConfigToggle
    {
        public FreeFvdConfigToggle(bool isEnabled) : base(isEnabled)
        {
        }
    }

    public class FreeFvdForWebDownloaderConfigToggle : ConfigToggle
    {
        public FreeFvdForWebDownloaderConfigToggle(bool isEnabled) : base(isEnabled)
        {
        }
    }

    public class GrowthTeamConfigToggle : ConfigToggle
    {
        public GrowthTeamConfigToggle(bool isEnabled) : base(isEnabled)
        {
        }
    }

    public class SendCrashesConfigToggle : ConfigToggle
    {
        public SendCrashesConfigToggle(bool isEnabled) : base(isEnabled)
        {
        }
    }
}
