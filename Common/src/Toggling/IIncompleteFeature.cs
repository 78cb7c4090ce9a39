namespace Toggling
{
    /// <summary>A feature still in the making: on only when the command line names it by its class name.</summary>
    public interface IIncompleteFeature
    {
    }
}
