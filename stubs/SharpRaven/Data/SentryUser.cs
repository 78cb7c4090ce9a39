// Stand-in for the SharpRaven package: the user an event happened to.
using Newtonsoft.Json;

namespace SharpRaven.Data
{
    public class SentryUser
    {
        public SentryUser(string id)
        {
            Id = id;
        }

        [JsonProperty("id")]
        public string Id { get; }
    }
}
