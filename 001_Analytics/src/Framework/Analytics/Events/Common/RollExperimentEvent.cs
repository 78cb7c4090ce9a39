/*
 * Event for an experiment variant being rolled, carrying the experiment name and variant as an
 * immutable SettedVariant.
 */
namespace Analytics.Events.Common
{
    public class RollExperimentEvent : IEvent
    {
        public RollExperimentEvent(string experimentName, string experimentVariant)
        {
            Parameters = new SettedVariant(experimentName, experimentVariant);
        }

        public SettedVariant Parameters { get; }

        /// <summary>
        /// ForcedExperimentEvent uses this class too, so both events share one parameters shape.
        /// </summary>
        public class SettedVariant
        {
            public SettedVariant(string experimentName, string variantName)
            {
                Name = experimentName;
                Variant = variantName;
            }

            public string Name { get; }
            public string Variant { get; }
        }
    }
}
