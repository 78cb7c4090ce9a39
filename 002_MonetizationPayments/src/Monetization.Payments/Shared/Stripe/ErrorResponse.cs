/*
 * Maps the JSON "error" object of a failed response for deserialization.
 */
using Newtonsoft.Json;

namespace Monetization.Payments.Stripe
{
    public class ErrorResponse
    {
        [JsonProperty("error")]
        public ErrorResponseDescription ErrorResponseDescription { get; set; }
    }
}
