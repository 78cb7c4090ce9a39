/*
 * Builds a product's online installer URL: the staging host in the Beta environment, the
 * production host otherwise, with a file named after the app type's string followed by Setup.exe.
 */
using System;
using Common.Tools;
using FmUpdater;

namespace ProductUpdater.Services
{
    public class OnlineInstallerUrlProvider : IOnlineInstallerUrlProvider
    {
        private readonly AppType _appType;
        private readonly IEnvironmentProvider _environmentProvider;

        public OnlineInstallerUrlProvider(AppType appType, IEnvironmentProvider environmentProvider)
        {
            _appType = appType;
            _environmentProvider = environmentProvider;
        }

        public Uri GetOnlineInstallerUrl()
        {
            var host = _environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta ? "staging-update.example" : "update.example";
            return new Uri($"https://{host}/installers/{_appType.GetString()}Setup.exe");
        }
    }
}
