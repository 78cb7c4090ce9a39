/*
 * Supplies the URI of the online installer as a Uri.
 */
using System;

namespace ProductUpdater.Services
{
    public interface IOnlineInstallerUrlProvider
    {
        Uri GetOnlineInstallerUrl();
    }
}
