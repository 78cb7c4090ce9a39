/*
 * A minimal HTTP contract: GET a URL as a string, or POST content to it.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Common.Tools.Web
{
    public interface IHttpClient
    {
        Task<string> GetStringAsync(string url);

        Task<HttpResponseMessage> PostAsync(string url, HttpContent content);
    }
}
