/*
 * Immutable event that pairs an elapsed duration with a success-or-fail outcome; the constructor
 * fixes both values and nothing changes them afterwards.
 */
namespace Analytics.Events.FVC
{
    using System;

    /// <summary>
    /// Шаблон отправляемого события с информацией о времени определения
    /// </summary>
    public class PayabilityRateDeterminationEvent : IEvent
    {
        public PayabilityRateDeterminationEvent(TimeSpan elapsed, DeterminationStatus determinationStatus)
        {
            this.Elapsed = elapsed;
            this.Status = determinationStatus;
        }

        public TimeSpan Elapsed { get; }
        public DeterminationStatus Status { get; }

        /// <summary>
        /// Only two outcomes exist, and Success is the zero value, so a default status reads as
        /// Success.
        /// </summary>
        public enum DeterminationStatus
        {
            Success,
            Fail
        }
    }
}
