/*
 * Builds the form-encoded body of a Measurement Protocol event hit. Pairs are appended in call
 * order and turned into HttpContent through an implicit conversion. Every builder starts with
 * protocol version 1 and hit type event. Each With… call appends one pair and returns the same
 * builder, so calls chain.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace Analytics.Google.DSL
{
    /// <summary>The form body of one Measurement Protocol event hit.</summary>
    public class GoogleAnalyticsContentBuilder
    {
        /// <summary>
        /// Seeded with v=1 and t=event, so the converted body always begins with them; later pairs
        /// follow in the order they were added.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("v", "1"),
            new KeyValuePair<string, string>("t", "event")
        };

        public GoogleAnalyticsContentBuilder WithTrackingId(string trackingId) => With("tid", trackingId);

        public GoogleAnalyticsContentBuilder WithClientId(string clientId) => With("cid", clientId);

        public GoogleAnalyticsContentBuilder WithCategory(string category) => With("ec", category);

        public GoogleAnalyticsContentBuilder WithAction(string action) => With("ea", action);

        /// <summary>
        /// Optional fields: a null label or session control adds nothing, while the fields above
        /// take no such check.
        /// </summary>
        public GoogleAnalyticsContentBuilder WithLabel(string label) => label == null ? this : With("el", label);

        public GoogleAnalyticsContentBuilder WithSessionControl(string sessionControl) => sessionControl == null ? this : With("sc", sessionControl);

        public GoogleAnalyticsContentBuilder WithCustomDimensions(IList<string> customDimensions)
        {
            // Dimensions are numbered from one by list position: a list of two strings adds cd1
            // and cd2, and a null entry is still appended under its index.
            for (var i = 0; i < customDimensions.Count; i++)
            {
                With($"cd{i + 1}", customDimensions[i]);
            }

            return this;
        }

        /// <summary>
        /// Each conversion builds a new content object over the same pair list, so converting twice
        /// gives two bodies with identical pairs.
        /// </summary>
        public static implicit operator HttpContent(GoogleAnalyticsContentBuilder builder) =>
            new FormUrlEncodedContent(builder._parameters);

        /// <summary>
        /// Appends without checking for duplicates, so calling a method twice sends that name
        /// twice.
        /// </summary>
        private GoogleAnalyticsContentBuilder With(string name, string value)
        {
            _parameters.Add(new KeyValuePair<string, string>(name, value));
            return this;
        }
    }
}
