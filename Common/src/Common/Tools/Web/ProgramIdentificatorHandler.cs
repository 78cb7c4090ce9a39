/*
 * Adds the running program's name and version to the User-Agent of each outgoing request, then
 * hands it to a plain HttpClientHandler that sends it.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Tools.Web
{
    /// <summary>Sends requests on, naming the running program and its version in the User-Agent.</summary>
    public class ProgramIdentificatorHandler : DelegatingHandler
    {
        public ProgramIdentificatorHandler() : base(new HttpClientHandler())
        {
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // GetEntryAssembly can be null, for instance when managed code is hosted by unmanaged
            // code, so the executing assembly is used instead.
            var program = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName();
            request.Headers.UserAgent.Add(new ProductInfoHeaderValue(program.Name, program.Version.ToString()));
            return base.SendAsync(request, cancellationToken);
        }
    }
}
