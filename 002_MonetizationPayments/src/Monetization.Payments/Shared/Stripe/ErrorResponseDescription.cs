/*
 * Deserialization target for the type, param and message fields of a JSON error object, each kept
 * as a string.
 */
using Newtonsoft.Json;

namespace Monetization.Payments.Stripe
{
    public class ErrorResponseDescription
    {
        [JsonProperty("type")]
        public string ErrorType { get; set; }

        [JsonProperty("param")]
        public string InvalidParameterName { get; set; }

        [JsonProperty("message")]
        public string HumanReadableMessage { get; set; }
    }
}
