// Stand-in for the SharpRaven package (the Sentry client), which NuGet does not serve here.
// It keeps only what ProductUpdater calls: it builds a packet from the event, tags, release and user,
// applies BeforeSend, and posts the packet as JSON to the DSN's Sentry host, swallowing any failure.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using SharpRaven.Data;

namespace SharpRaven
{
    public class RavenClient
    {
        private static readonly HttpClient HttpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Uri _dsn;

        /// <param name="dsn">https://PUBLIC_KEY@HOST/PROJECT_ID</param>
        /// <param name="jsonPacketFactory">Not used: the stand-in builds its packet itself.</param>
        /// <param name="sentryRequestFactory">Not used.</param>
        /// <param name="sentryUserFactory">Not used.</param>
        public RavenClient(string dsn, object jsonPacketFactory, object sentryRequestFactory, object sentryUserFactory)
        {
            _dsn = new Uri(dsn);
        }

        public IDictionary<string, string> Tags { get; } = new Dictionary<string, string>();

        public Func<Requester, Requester> BeforeSend { get; set; }

        public string Release { get; set; }

        /// <returns>The event's id, or null when it could not be sent.</returns>
        public string Capture(SentryEvent @event)
        {
            try
            {
                var packet = new JsonPacket(@event, Tags, Release);
                var requester = new Requester(packet);
                requester = BeforeSend?.Invoke(requester) ?? requester;

                var request = new HttpRequestMessage(HttpMethod.Post, $"{_dsn.Scheme}://{_dsn.Authority}/api{_dsn.AbsolutePath}/store/")
                {
                    Content = new StringContent(JsonConvert.SerializeObject(requester.Packet), Encoding.UTF8, "application/json")
                };
                // Only the public key is sent here. SharpRaven also sends a timestamp, and the
                // secret key when the DSN has one.
                request.Headers.Add("X-Sentry-Auth", $"Sentry sentry_version=7, sentry_client=raven-stand-in/1.0, sentry_key={_dsn.UserInfo.Split(':')[0]}");

                HttpClient.SendAsync(request).Result.EnsureSuccessStatusCode();
                return packet.EventId;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
