using Analytics.Events.Common;

namespace Analytics.Events.KingLevel
{
    public enum App
    {
        Fvc,
        Fvd
    }
}
