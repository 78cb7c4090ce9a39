/*
 * Downloads from an installer URI to a local name, tagged with an update type string.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IUpdateDownloader
    {
        void Download(Uri onlineInstallerUrl, string localName, string updateType);
    }
}
