/*
 * In-memory fakes for the interfaces the split-testing service depends on: a dictionary for stored
 * variants, fixed remote distributions built from named, weighted variants, and a random source
 * that replays scripted rolls. Each fake also exposes what it was given or asked for, so tests can
 * seed storage beforehand and check the service's calls afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Toggling.Experiments;

namespace Dravoto.Tests.SplitTesting
{
    public class MemoryVariantStorage : IVariantStorage
    {
        /// <summary>
        /// Public so tests can seed a stored group before the service starts and read what it
        /// saved. Load throws KeyNotFoundException for a missing key.
        /// </summary>
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public bool ValueExists(string key) => Values.ContainsKey(key);
        public string Load(string key) => Values[key];
        public void Save(string key, string value) => Values[key] = value;
    }

    public class Variant : IExperimentVariantsData
    {
        public Variant(string name, int weight)
        {
            Name = name;
            Weight = weight;
        }

        public string Name { get; }
        public int Weight { get; }
    }

    public class Distribution : IExperimentDistributionData<IExperimentVariantsData>
    {
        public Distribution(string name, string forcedVariantName, params Variant[] variants)
        {
            Name = name;
            ForcedVariantName = forcedVariantName;
            VariantModels = variants;
        }

        public string Name { get; }
        public string ForcedVariantName { get; }
        public IEnumerable<IExperimentVariantsData> VariantModels { get; }
    }

    public class Distributions : IRemoteExperimentsProvider<IExperimentVariantsData>
    {
        private readonly Distribution[] _distributions;

        public Distributions(params Distribution[] distributions) => _distributions = distributions;

        /// <summary>
        /// Holds only the names from the latest call, and stays null until GetDistributions is
        /// first called.
        /// </summary>
        public string[] AskedFor { get; private set; }

        public IEnumerable<IExperimentDistributionData<IExperimentVariantsData>> GetDistributions(string[] experimentNames)
        {
            AskedFor = experimentNames;
            // Matches names exactly, so a requested experiment with no configured distribution is
            // simply absent from the result.
            return _distributions.Where(d => experimentNames.Contains(d.Name));
        }
    }

    /// <summary>Answers the given rolls in turn and records each bound it was asked for.</summary>
    public class ScriptedRandom : IRandom
    {
        private readonly Queue<int> _rolls;

        public ScriptedRandom(params int[] rolls) => _rolls = new Queue<int>(rolls);

        public List<int> Bounds { get; } = new List<int>();

        public int Next(int maxValue)
        {
            Bounds.Add(maxValue);
            // Once the script runs out every roll is 0, and rolls are returned as given even when
            // they are not below maxValue.
            return _rolls.Count > 0 ? _rolls.Dequeue() : 0;
        }
    }
}
