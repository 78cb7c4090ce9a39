/*
 * Builds, once at construction, the list of installed applications. It creates one
 * DravotoApplication per AppType value. All of them share one registry helper, update checker and
 * downloader, and each gets its own installer URL provider. Only those whose IsInstalled is true
 * are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Tools;
using Common.Tools.Web;
using FmUpdater;
using ProductUpdater.Services;

namespace ProductUpdater.Model
{
    public class InstalledApplicationProvider
    {
        public InstalledApplicationProvider(IEnvironmentProvider environmentProvider, IHttpClient httpClient)
        {
            var registryHelper = new RegistryHelper();
            var updateChecker = new RemoteUpdateChecker(environmentProvider, httpClient);
            var updateDownloader = new UpdateDownloader();

            // ToList filters eagerly, so an application installed after construction is not picked
            // up by this instance.
            InstalledApplications = Enum.GetValues(typeof(AppType)).Cast<AppType>()
                .Select(appType => new DravotoApplication(appType, registryHelper, updateChecker,
                    new OnlineInstallerUrlProvider(appType, environmentProvider), updateDownloader))
                .Where(app => app.IsInstalled)
                .ToList();
        }

        public IReadOnlyList<DravotoApplication> InstalledApplications { get; }
    }
}
