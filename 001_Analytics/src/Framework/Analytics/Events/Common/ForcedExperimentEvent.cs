/*
 * Event for a forced experiment variant; it reuses RollExperimentEvent.SettedVariant, so it
 * carries the same Name and Variant fields.
 */
namespace Analytics.Events.Common
{
    public class ForcedExperimentEvent: IEvent
    {
        public ForcedExperimentEvent(string experimentName, string experimentVariant) {
            Parameters = new RollExperimentEvent.SettedVariant(experimentName, experimentVariant);
        }
        
        public RollExperimentEvent.SettedVariant Parameters { get; }
    }
}
