/*
 * Sends the payment session id with the payment parameters as they stand at that moment, as JSON,
 * to a staging or production endpoint chosen by environment. It does not wait for the server's
 * reply.
 */
using System;
using System.Net.Http;
using System.Text;
using Common.Tools.Web;
using Newtonsoft.Json;

namespace Common.Tools
{
    /// <summary>Tells the payments analytics server which parameters a payment session started with.</summary>
    public class WebPaymentAnalyticsSender : IWebPaymentAnalyticsSender
    {
        private readonly IHttpClient _httpClient;
        private readonly PaymentParametersBuilder _parametersBuilder;
        private readonly IEnvironmentProvider _environmentProvider;

        public WebPaymentAnalyticsSender(IHttpClient httpClient, PaymentParametersBuilder parametersBuilder, IEnvironmentProvider environmentProvider)
        {
            _httpClient = httpClient;
            _parametersBuilder = parametersBuilder;
            _environmentProvider = environmentProvider;
        }

        public void Send(Guid paymentSessionId)
        {
            // Only the Beta environment goes to staging; every other environment goes to
            // production.
            var url = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta
                ? "https://staging-payments-analytics.example/api/sessions"
                : "https://payments-analytics.example/api/sessions";
            // The body looks like {"sessionId":"…","parameters":{…}}. Build runs now, so
            // experiments appended after this call are not sent.
            var body = JsonConvert.SerializeObject(new { sessionId = paymentSessionId, parameters = _parametersBuilder.Build() });

            // Fire and forget: Send returns before the request ends. Reading task.Exception in the
            // continuation marks a failed post's exception as observed, so it is not raised later
            // as an unobserved task exception.
            _httpClient.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json"))
                .ContinueWith(task => task.Exception);
        }
    }
}
