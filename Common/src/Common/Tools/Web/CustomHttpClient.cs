/*
 * Sends GET and POST requests through one HttpClient per instance, whose handler names the running
 * program, behind the IHttpClient interface.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Common.Tools.Web
{
    /// <summary>An HTTP client that names the program in its requests.</summary>
    public class CustomHttpClient : IHttpClient
    {
        /// <summary>
        /// Requests that take longer than 30 seconds are cancelled.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient(new ProgramIdentificatorHandler()) { Timeout = TimeSpan.FromSeconds(30) };

        public Task<string> GetStringAsync(string url) => _httpClient.GetStringAsync(url);

        public Task<HttpResponseMessage> PostAsync(string url, HttpContent content) => _httpClient.PostAsync(url, content);
    }
}
