/*
 * Exposes URL encoding by passing the value straight to WebUtility.UrlEncode.
 */
using System.Net;

namespace Common.Tools.Utils
{
    public static class HttpUtility
    {
        public static string UrlEncode(string value) => WebUtility.UrlEncode(value);
    }
}
