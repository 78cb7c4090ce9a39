/*
 * Picks one candidate at random with probability proportional to its weight. Candidates missing
 * from the weight map, or weighted zero or less, are never picked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Toggling.Experiments
{
    public class EngagedCroupier<T> : ICroupier<T>
    {
        private readonly IDictionary<T, int> _weights;
        private readonly IRandom _random;

        public EngagedCroupier(IDictionary<T, int> weights, IRandom random)
        {
            _weights = weights ?? throw new ArgumentNullException(nameof(weights));
            _random = random ?? throw new ArgumentNullException(nameof(random));
        }

        public T RollTheDice(List<T> candidates)
        {
            var weighted = candidates.Where(c => _weights.TryGetValue(c, out var weight) && weight > 0).ToList();
            if (!weighted.Any())
                throw new InvalidOperationException("No candidate has a positive weight");

            // With weights A=1 and B=3, Next(4) gives 0 to 3: a roll of 0 falls below zero at A,
            // and rolls 1 to 3 fall at B, so B wins three times in four. This relies on Next(max)
            // returning 0 to max-1. A duplicated candidate adds its weight twice.
            var roll = _random.Next(weighted.Sum(c => _weights[c]));
            foreach (var candidate in weighted)
            {
                roll -= _weights[candidate];
                if (roll < 0)
                    return candidate;
            }

            // Reached only if the random source returns a value at or above the total.
            return weighted.Last();
        }
    }
}
