/*
 * Builds a fresh HttpClient with the program-naming handler and the caller's timeout; Create is
 * virtual so a subclass can supply another client.
 */
using System;
using System.Net.Http;

namespace Common.Tools.Web
{
    public class HttpClientFactory
    {
        public virtual HttpClient Create(TimeSpan timeout)
        {
            return new HttpClient(new ProgramIdentificatorHandler()) { Timeout = timeout };
        }
    }
}
