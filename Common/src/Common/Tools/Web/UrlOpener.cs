using System;
using System.Diagnostics;

namespace Common.Tools.Web
{
    /// <summary>Opens a URL in the default browser.</summary>
    public class UrlOpener : IUrlOpener
    {
        public void OpenUrl(Uri url)
        {
            Process.Start(new ProcessStartInfo(url.AbsoluteUri) { UseShellExecute = true });
        }
    }
}
