/*
 * Collects the fields a payment is reported with: some are fixed when the builder is constructed,
 * and experiment variants are appended while the program runs. Build flattens both into one string
 * dictionary. Experiments are keyed by product name, so appending a second variant for the same
 * product replaces the first. Both methods take one lock on the experiment map, so appending and
 * building may run on different threads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Common.Experiments.Tools;

namespace Common.Tools
{
    /// <summary>The parameters a payment is reported with: who pays, from which program, and the experiments it took part in.</summary>
    public class PaymentParametersBuilder : IExtendablePaymentParametersBuilder
    {
        private readonly CommonAnalyticsParameters _parameters;
        private readonly DateTime _installationDate;
        /// <summary>
        /// Product name to variant; all reads and writes go through a lock on this instance,
        /// because a Dictionary enumerated while another thread changes it throws.
        /// </summary>
        private readonly Dictionary<string, string> _experiments = new Dictionary<string, string>();

        public PaymentParametersBuilder(CommonAnalyticsParameters parameters, DateTime installationDate)
        {
            _parameters = parameters;
            _installationDate = installationDate;
        }

        public void AppendExperimentInfo(PaymentExperimentInfo experimentInfo)
        {
            lock (_experiments)
                _experiments[experimentInfo.ProductName] = experimentInfo.Variant;
        }

        public IDictionary<string, string> Build()
        {
            // The invariant culture keeps the install date in yyyy-MM-dd with ASCII digits under
            // any user culture.
            var result = new Dictionary<string, string>
            {
                ["user_id"] = _parameters.UserId,
                ["language"] = _parameters.Language,
                ["app"] = _parameters.ShortAppName,
                ["country"] = _parameters.Country,
                ["install_date"] = _installationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            };

            lock (_experiments)
            {
                // Each variant gets its own key, e.g. product "X" with variant "B" gives
                // "experiment_X" = "B"; the prefix keeps these clear of the five fixed keys.
                foreach (var experiment in _experiments)
                    result[$"experiment_{experiment.Key}"] = experiment.Value;
            }

            return result;
        }
    }
}
