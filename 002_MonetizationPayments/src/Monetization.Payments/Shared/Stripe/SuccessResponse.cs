/*
 * Deserialization target that reads a successful response's JSON id into Token.
 */
using Newtonsoft.Json;

namespace Monetization.Payments.Stripe
{
    public class SuccessResponse
    {
        [JsonProperty("id")]
        public string Token { get; set; }
    }
}
