using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Tools.Web;

namespace ProductUpdater.Services
{
    /// <summary>Downloads the online installer into the temporary folder and starts it; a failure is raised on the caller's context.</summary>
    public class UpdateDownloader : IUpdateDownloader
    {
        private readonly HttpClient _httpClient = new HttpClient(new ProgramIdentificatorHandler());

        public async void Download(Uri onlineInstallerUrl, string localName, string updateType)
        {
            await Task.Run(async () =>
            {
                var localPath = Path.Combine(Path.GetTempPath(), localName);
                // The whole installer is read into memory before writing. A file of the same name
                // in the temp folder is overwritten.
                File.WriteAllBytes(localPath, await _httpClient.GetByteArrayAsync(onlineInstallerUrl));
                // The installer is started with "/update=" and the given update type.
                Process.Start(localPath, $"/update={updateType}");
            });
        }
    }
}
