/*
 * Describes one experiment variant by its name and an integer weight.
 */
namespace Toggling.Experiments
{
    public interface IExperimentVariantsData
    {
        string Name { get; }
        int Weight { get; }
    }
}
