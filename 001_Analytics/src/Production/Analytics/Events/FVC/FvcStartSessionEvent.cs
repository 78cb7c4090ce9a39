/*
 * Builds a session-start event from a map of experiment names to chosen variants plus a creation
 * time. Each map entry becomes a RollExperimentEvent.SettedVariant in a private list, which
 * Parameters exposes under a __params member.
 */
using System;
using System.Collections.Generic;
using Analytics.Events.Common;

namespace Analytics.Events.FVC
{
    public class FvcStartSessionEvent : IEvent, IEventWithCreationDateTime
    {
        public FvcStartSessionEvent(Dictionary<string, string> settedVariants, DateTime creationDateTime)
        {
            _list.Clear();
            // A null dictionary throws here; an empty one leaves the list empty, and entries
            // follow the dictionary's enumeration order.
            foreach (var variant in settedVariants)
            {
                _list.Add(new RollExperimentEvent.SettedVariant(variant.Key, variant.Value));
            }

            CreationDateTime = creationDateTime;
        }

        /// <summary>
        /// Each read builds a new anonymous object, but every one wraps the same list instance.
        /// </summary>
        public object Parameters => new
        {
            __params = _list
        };

        public DateTime CreationDateTime { get; }

        /// <summary>
        /// The field initializer runs before the constructor body, so the list already exists when
        /// the loop adds to it.
        /// </summary>
        private readonly List<RollExperimentEvent.SettedVariant> _list = new List<RollExperimentEvent.SettedVariant>();
    }
}
