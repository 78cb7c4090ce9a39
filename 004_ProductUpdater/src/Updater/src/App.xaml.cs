/*
 * Starts the updater process: on startup it creates the Sentry crash client, hooks unhandled
 * exceptions, then builds everything else in SetupProductUpdater. That method registers feature
 * flags and config toggles and resolves the machine user GUID. It then gets a site user id from
 * the registry cache, the backend, or falls back to the GUID. With those ids it creates analytics,
 * downloads remote settings, and makes one notification window and view model per installed
 * application that passes the toggle filter. A converter application, when found, also gets a tray
 * offer and an unsubscribe offer. The notifiers are spaced over the configured cycle and handed to
 * a NotificationDispatcher, while push notifications subscribe on a background task when settings
 * enable them.
 */
namespace ProductUpdater
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;

    using Analytics;
    using Analytics.Events.ProductUpdater;
    using Analytics.Google;
    using Analytics.RealtimeDiagnostics;

    using Common.Extensions;
    using Common.Tools;
    using Common.Tools.Web;

    using FmUpdater;

    using Newtonsoft.Json.Linq;

    using ProductUpdater.Model;
    using ProductUpdater.Services;
    using ProductUpdater.Services.NotificationDispatchers;
    using ProductUpdater.Tools;
    using ProductUpdater.ViewModels;

    using PushNotificationsClient;

    using SharpRaven;
    using SharpRaven.Data;

    using Configuration = Toggling.Configuration;

    public partial class App
    {
        /// <summary>
        /// Created and started as the last step of SetupProductUpdater.
        /// </summary>
        private NotificationDispatcher _dispatcher;

        /// <summary>
        /// Assigned in InitializeAnalytics, which runs before any view model or offer is built,
        /// because they all receive this instance.
        /// </summary>
        private IAnalytics _analytics;

        /// <summary>
        /// Remote settings parsed from the downloaded JSON; read for notification spacing, tray
        /// display time, push options and unsubscribe-offer limits.
        /// </summary>
        private Settings _settings;

        private StreamWriter _stdOutWriter;

        /// <summary>
        /// Static so the static crash handler can reach it; it stays null if the constructor in
        /// InitSentryClient threw, and the crash handler checks for that.
        /// </summary>
        private static RavenClient _ravenClient;

        /// <summary>
        /// Each toggle is constructed with false; they are registered before
        /// IsInappropriateConfiguration and the crash handler query them.
        /// </summary>
        private static void InitializeConfigToggles()
        {
            Configuration.Add(new Toggling.FreeFvdConfigToggle(false));
            Configuration.Add(new Toggling.FreeFvdForWebDownloaderConfigToggle(false));
            Configuration.Add(new Toggling.GrowthTeamConfigToggle(false));
            Configuration.Add(new Toggling.SendCrashesConfigToggle(false));
        }

        /// <summary>
        /// Looks for the Release value under the .NET 4 Full setup key in the 32-bit registry view;
        /// a missing key or a missing value both give false.
        /// </summary>
        private static bool IsDotNet45OrHigherInstalled()
        {
			using (var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32)
                .OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                return (key?.GetValue("Release") != null);
            }
        }

        /// <summary>
        /// Registered before the report below is written and before any IsEnabled check on these
        /// features.
        /// </summary>
        private static void InitializeIncompleteFeatures()
        {
            Toggling.IncompleteFeatures.Add(new ProductUpdaterPeepholeFeature());
            Toggling.IncompleteFeatures.Add(new SpecificCountryFeature());
            Toggling.IncompleteFeatures.Add(new SpecificLocalizationFeature());
        }

        /// <summary>
        /// The Sentry client is created first so the unhandled-exception handler registered next
        /// can report straight away; the rest of the setup then runs on the startup thread.
        /// </summary>
        public void App_OnStartup(object sender, StartupEventArgs args)
        {
            this.InitSentryClient();
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            this.SetupProductUpdater();
        }

        [HandleProcessCorruptedStateExceptions]
        public static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is cast with as, so a thrown object that is not an Exception becomes
            // null here.
            Exception exception = args.ExceptionObject as Exception;
            
            // Reports are sent only when the SendCrashes toggle is enabled and a client was
            // created.
            if (Configuration.IsEnabled<Toggling.SendCrashesConfigToggle>())
            {
                _ravenClient?.Capture(new SentryEvent(exception));
            }
        }

        private void SetupProductUpdater()
        {
            // TLS 1.2 is forced only when the .NET 4.5+ registry marker is found, and it is set
            // before any HTTP client below is created.
            if (IsDotNet45OrHigherInstalled())
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }

            InitializeIncompleteFeatures();
            InitializeConfigToggles();

            // Current-user key shared by the environment provider and the site user id cache.
            var currentUserKey = new Regedit(Hive.CurrentUser, @"SOFTWARE\Dravoto");

            var environmentProvider = new EnvironmentProvider(currentUserKey);

            List<INotifier> viewModels = new List<INotifier>();

            // Defaults to five minutes; a FirstNotificationDelay command-line argument, given in
            // seconds, replaces it, so a value of 90 gives 00:01:30.
            TimeSpan firstNotificationDelay = TimeSpan.FromMinutes(5);

            var customHttpClient = new CustomHttpClient();

            var arguments = Toggling.Arguments.Parse(Environment.CommandLine);

            const string firstNotificationDelayArgumentName = @"FirstNotificationDelay";

            if (arguments.ArgumentDictionary.ContainsKey(firstNotificationDelayArgumentName))
            {
                object firstNotificationDelayValue = arguments[firstNotificationDelayArgumentName];

                int firstNotificationDelayInSeconds;

                // A missing or non-integer value prints a message and shuts the app down with exit
                // code 1 before anything else is built.
                if (firstNotificationDelayValue == null || !int.TryParse(firstNotificationDelayValue.ToString(), out firstNotificationDelayInSeconds))
                {
                    Console.WriteLine($@"invalid {firstNotificationDelayArgumentName} value: {firstNotificationDelayValue}");
                    Current.Shutdown(1);
                    return;
                }

                firstNotificationDelay = TimeSpan.FromSeconds(firstNotificationDelayInSeconds);
            }

            var peephole = new Peephole(environmentProvider);

            peephole.WriteLine(Toggling.IncompleteFeatures.GetReport());
            peephole.WriteLine($"{environmentProvider.GetEnvironment()} environment used!");

            // With this feature on, the culture name is read from the command-line argument named
            // after the feature, and both the dispatcher thread and the current thread get that UI
            // culture.
            if (Toggling.IncompleteFeatures.IsEnabled<SpecificLocalizationFeature>())
            {
                var currentLocalization = Toggling.Arguments.Parse(Environment.CommandLine).ArgumentDictionary[nameof(SpecificLocalizationFeature)].ToString();
                Current.Dispatcher.Thread.CurrentUICulture = new System.Globalization.CultureInfo(currentLocalization);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(currentLocalization);   
            }
            
            // Order matters here. The machine GUID feeds the site user id lookup, and the site
            // user id becomes the Google Analytics client id. Analytics must exist before the view
            // models below take it.
            var userIdGuid = this.GetUserId();
            var userId = userIdGuid.ToString("D");
            var googleAnalyticsClientId = this.GetSiteUserId(userId, environmentProvider, currentUserKey, peephole);
            this.InitializeAnalytics(googleAnalyticsClientId, userId, environmentProvider);

            var installedApplicationProvider = new InstalledApplicationProvider(environmentProvider, customHttpClient);

            // Settings are fetched before ShowState writes them to the peephole and before any
            // view model is created.
            this._settings = new Settings(this.GetSettingsJson());

            this.ShowState(peephole, this._settings);

            foreach (var app in installedApplicationProvider.InstalledApplications)
            {
                // Applications filtered out here get no window and no notifier.
                if (this.IsInappropriateConfiguration(app.AppType))
                {
                    continue;
                }

                var viewModel = new ProductUpdateViewModel(app, this._analytics, this._settings);
                var window = new ProductUpdateView { DataContext = viewModel };
                this._views.Add(window);
                viewModels.Add(viewModel);
                peephole.WriteLine($"Add notification window for {app.AppType}");
            }

            peephole.WriteLine(string.Empty);

            var fvcApp = installedApplicationProvider.InstalledApplications.FirstOrDefault(app => app.AppType == AppType.Converter);

            if (fvcApp != null)
            {
                // The tray offer view model is appended to viewModels here, so it is counted in
                // the spacing computed next.
                this.SetupTrayPushNotificationsForFvc(fvcApp, viewModels, userIdGuid, this._analytics, this._settings, this._views, environmentProvider, customHttpClient);
                this.SetupUnsubscribeOffer(fvcApp, userId, environmentProvider, customHttpClient, peephole);
            }

            // Uses the final notifier count, including any tray offer added above.
            var delayBetweenNotifications = CalculateDelayBetweenNotifications(viewModels.Count, this._settings);

            peephole.WriteLine($"Delay between notifications: {delayBetweenNotifications}");
            peephole.WriteLine($"First notification delay: {firstNotificationDelay}");
            peephole.WriteLine(string.Empty);

            // Subscribing runs on a thread-pool task so startup does not wait on it, and the Beta
            // environment uses the staging service. Retry and long-polling timeouts fall back to
            // 30 and 35 minutes when settings omit them.
            if (this._settings.PushNotifications?.IsEnabled == true)
            {
                Task.Factory.StartNew(() =>
                {
                    string serviceUrl = environmentProvider.GetEnvironment() == ApplicationEnvironment.Beta ? "https://staging-ns.example" : "https://ns.example";

                    var geo = Toggling.IncompleteFeatures.IsEnabled<SpecificCountryFeature>() ? Toggling.Arguments.Parse(Environment.CommandLine).ArgumentDictionary[nameof(SpecificCountryFeature)].ToString() : GeoIpDataGetter.Instance.CurrentCountry.ToLower();

                    var manager = new PushNotificationManager(new PushNotificationSubscription(serviceUrl, geo, userIdGuid.ToString(), new HttpClientFactory())
                    {
                        RetryTimeout = TimeSpan.FromMinutes(this._settings.PushNotifications?.RetryTimeoutInMinutes ?? 30),
                        LongPollingConnectionTimeout =
                            TimeSpan.FromMinutes(this._settings.PushNotifications?.LongPollingTimeoutInMinutes ?? 35)
                    }, this._analytics, peephole);

                    manager.Subscribe();
                });
            }

            // The smoothing increment gives each user a stable offset so notifications from many
            // users are not scheduled at the same moments.
            var provider = new NotifierProvider(
                this._settings, viewModels,
                delayBetweenNotifications,
                new CurrentTimeProvider(),
                this.GetSmoothingIncrement(userIdGuid),
                peephole);

            // The dispatcher waits firstNotificationDelay before the first notification, then uses
            // delayBetweenNotifications between them, on the WPF dispatcher.
            this._dispatcher = new NotificationDispatcher(this.Dispatcher, provider, firstNotificationDelay, delayBetweenNotifications, this._settings, peephole);
            this._dispatcher.Dispatch();
        }

        /// <summary>
        /// Builds the unsubscribe offer for the converter application and starts it with Run. The
        /// display count and the last display time persist as current-user registry values, and the
        /// count is capped by the settings maximum. Subscription state is reloaded every hour, and
        /// the first display waits the configured number of minutes.
        /// </summary>
        private void SetupUnsubscribeOffer(DravotoApplication fvcApp, string userId, IEnvironmentProvider environmentProvider, Common.Tools.Web.IHttpClient httpClient, IPeephole peephole)
        {
            const string registryPath = @"Software\Dravoto";
            var country = GeoIpDataGetter.Instance.CurrentCountry;
            var currencyProvider = new CountryCurrencyProvider(country);
            // Payment analytics parameters carry the converter's installation date and the geo-IP
            // country also used for currency.
            var builder = new PaymentParametersBuilder(
                new CommonAnalyticsParameters
                            {
                                UserId = userId,
                                Language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                                ShortAppName = @"Unsubscribe Offer",
                                Country = country
                            }, fvcApp.InstallationTimestamp.Date);
            var registryHelper = new RegistryHelper();

            var unsubscribeOffer = new UnsubscribeOffer(
                new UnsubscribeOfferViewFactory(),
                new PeriodicSubscriptionsStateLoader(httpClient, environmentProvider, userId, TimeSpan.FromHours(1)),
                currencyProvider,
                new Kiosk(new WebPaymentAnalyticsSender(httpClient, builder, environmentProvider), currencyProvider),
                this._analytics,
                new ThreadDispatcher(this.Dispatcher),
                new RegistryCounter(registryHelper, registryPath, @"UnsubscribeOfferDisplayCount"),
                this._settings.UnsubscribeOffer.MaximumNumberOfDisplay,
                new RegistryLastDisplayTimeInfoProvider(registryHelper, registryPath, @"UnsubscribeOfferLastDisplayTime"),
                new RegistryLastKeyActivationInfoProvider(registryHelper),
                new TaskSleeper(),
                TimeSpan.FromMinutes(this._settings.UnsubscribeOffer.DelayBeforeFirstDisplayInMinutes),
                peephole);
            unsubscribeOffer.Run();
        }

        /// <summary>
        /// XORs the four 32-bit integers read from the GUID's 16 bytes into a single int.
        /// </summary>
        private static int GetGuidHash(Guid guid)
        {
            byte[] bytes = guid.ToByteArray();
            int hash = 0;
            hash = hash ^ BitConverter.ToInt32(bytes, 0);
            hash = hash ^ BitConverter.ToInt32(bytes, 4);
            hash = hash ^ BitConverter.ToInt32(bytes, 8);
            hash = hash ^ BitConverter.ToInt32(bytes, 12);

            return hash;
        }

        /// <summary>
        /// test ICs should not have smoothing increment - so notifiers will work faster
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        private TimeSpan GetSmoothingIncrement(Guid userId)
        {
            if (new[] { Guid.Parse("CAB3AD74-8DF6-4254-BAE1-88459E906F0F"), Guid.Parse("2801A2B9-4DE4-47E8-A76B-4D9CFB3CF783"), Guid.Parse("B1D6169C-A905-4E6E-A8D9-E07EFC5044B4") }.Any(id => id.Equals(userId)))
            {
                return TimeSpan.Zero;
            } 

            // Every other user gets a stable offset of 0 to 59 minutes. For example, a hash of
            // -125 gives 125 % 60 = 5 minutes, the same on every run.
            return TimeSpan.FromMinutes(Math.Abs(GetGuidHash(userId)) % 60);
        }

        /// <summary>
        /// Makes up to tryCount GET attempts, parsing each response as JSON and returning its
        /// siteUserId property. Each failure is written to the console and followed by a sleep,
        /// including after the last attempt. With 3 tries and 3 seconds, that is about 9 seconds of
        /// waiting before the last exception is rethrown. The call blocks the thread through
        /// .Result.
        /// </summary>
        private string MakeSiteIdRequests(string url, int tryCount, TimeSpan timeSpan)
        {
            Exception lastException = null;

            for (int retry = 0; retry < tryCount; ++retry)
            {
                try
                {
                    using (var httpClient = new HttpClient())
                    {
                        dynamic obj = JObject.Parse(httpClient.GetStringAsync(url).Result);

                        return (string)obj.siteUserId;
                    }
                }
                catch (Exception e)
                {
                    lastException = e;
                    Console.WriteLine(e);
                    Thread.Sleep(timeSpan);
                }
            }

            // Reached only after every attempt failed; with a tryCount of zero no exception was
            // recorded, so a generic one is thrown.
            throw lastException ?? new Exception(@"Should never get here");
        }

        /// <summary>
        /// Returns the SiteUserId cached in the current-user registry session when present, without
        /// sending any event. Otherwise it fetches the id from the backend (production host for
        /// Live, staging otherwise), stores it in the registry and reports success. An exception
        /// from the registry, network or JSON reports failure and returns the machine GUID string
        /// instead.
        /// </summary>
        private string GetSiteUserId(string userId, IEnvironmentProvider environmentProvider, IRegedit regeditCurrentUser, IPeephole peephole)
        {
            var sender = new GoogleAnalyticsSender(new HttpClient(), userId);

            try
            {
                using (var regedit = regeditCurrentUser.OpenSession())
                {
                    peephole.WriteLine(@"Trying to get SiteUserId from registry");

                    if (regedit.KeyExists(@"SiteUserId"))
                    {
                        string storedSiteUserId = regedit.GetValue("SiteUserId", string.Empty);

                        peephole.WriteLine($"Success. SiteUserId: {storedSiteUserId}");
                        
                        return storedSiteUserId;
                    }

                    string getSiteUserIdRequest = environmentProvider.GetEnvironment() == ApplicationEnvironment.Live
                        ? $@"https://users.example/api/v1.0/{userId}/SiteUserId"
                        : $@"https://staging-users.example/api/v1.0/{userId}/SiteUserId";

                    peephole.WriteLine(@"Trying to get SiteUserId from backend.");

                    string siteUserIdFromServer = this.MakeSiteIdRequests(getSiteUserIdRequest, 3, TimeSpan.FromSeconds(3));

                    regedit.SetValue(@"SiteUserId", siteUserIdFromServer);

                    peephole.WriteLine($"Success. SiteUserId: {siteUserIdFromServer}");
                    sender.Send(new SiteIdMappedEvent(true));

                    return siteUserIdFromServer;
                }
            }
            catch (Exception)
            {
                sender.Send(new SiteIdMappedEvent(false));
                peephole.WriteLine($"Fail. Use GUID from HKLM instead: {userId}");
                return userId;
            }
        }

        private static ProductActivationDetectorComposition CreateProductActivationDetector(IPeephole peephole)
        {
            // Registry values with these names are excluded from the converter's activation check.
            var webPacksExcludedFromFvcActivationCheck = new[]
            {
                @"GoldPackActivated",
                @"SubtitlesPackActivated",
                @"SuperSalePackActivated",
                @"RemoveBrandingPackActivated",
                @"SuperSpeedPackActivated",
                @"WebPackActivated"
            };

            var fvcRegular = new Regedit(Hive.CurrentUser, @"SOFTWARE\Dravoto\DravotoVideoConverter");
            var fvcChecker = new FvcProductActivationDetector(fvcRegular, webPacksExcludedFromFvcActivationCheck, peephole);

            var fvdRegular = new Regedit(Hive.CurrentUser, @"SOFTWARE\Dravoto\DravotoVideoDownloader");
            var fvdChecker = new FvdProductActivationDetector(fvdRegular, peephole);

            // Combines the converter and downloader detectors, each reading its own current-user
            // registry key.
            return new ProductActivationDetectorComposition(new IProductActivationDetector[] { fvcChecker, fvdChecker });
        }

        /// <summary>
        /// A failing client constructor is swallowed, leaving _ravenClient null, so the tags and
        /// hooks below are skipped.
        /// </summary>
        private void InitSentryClient()
        {
            try
            {   
                _ravenClient = new RavenClient(@"https://SENTRY_PUBLIC_KEY@sentry.example/8", null, null, null);
            }
            catch
            {
            }

            _ravenClient?.Tags.Add(@"version", GetProductUpdaterVersionString());
            _ravenClient?.Tags.Add(@"user_id", this.GetUserId().ToString());
            _ravenClient?.Tags.Add(@"os", Environment.OSVersion.ToString());
            _ravenClient?.Tags.Add(@"is_64bit_os", Environment.Is64BitOperatingSystem.ToString());
            _ravenClient?.Tags.Add(@"os_language", System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

            if (_ravenClient != null)
            {
                // Before each report the server name is cleared and the user is set to the machine
                // user GUID.
                _ravenClient.BeforeSend = requester =>
                {
                    requester.Packet.ServerName = null;

                    requester.Packet.User = new SentryUser(this.GetUserId().ToString());

                    return requester;
                };

                _ravenClient.Release = GetProductUpdaterVersionString();
            }
        }

        /// <summary>
        /// Returns true for applications that get no notification window. Either free toggle hides
        /// the downloader, and the growth-team toggle hides both converter and downloader. Any
        /// other application type returns false.
        /// </summary>
        private bool IsInappropriateConfiguration(AppType appType)
        {
            bool isFreeMode = Configuration.IsEnabled<Toggling.FreeFvdConfigToggle>() ||
                Configuration.IsEnabled<Toggling.FreeFvdForWebDownloaderConfigToggle>();
            bool isGrowthTeam = Configuration.IsEnabled<Toggling.GrowthTeamConfigToggle>();

            if (isFreeMode && appType == AppType.Downloader)
            {
                return true;
            }

            if (isGrowthTeam)
            {
                if (appType == AppType.Converter || appType == AppType.Downloader)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the converter's tray offer view and view model and appends them to the shared
        /// views and notifier lists passed in.
        /// </summary>
        private void SetupTrayPushNotificationsForFvc(DravotoApplication fvcApp, IList<INotifier> viewModels, Guid userId, IAnalytics analytics, Settings settings, IList<object> views, IEnvironmentProvider environmentProvider, Common.Tools.Web.IHttpClient httpClient)
        {
            var builder = new PaymentParametersBuilder(
                new CommonAnalyticsParameters
                            {
                                UserId = userId.ToString("D"),
                                Language = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                                ShortAppName = @"Push Offer",
                                Country = GeoIpDataGetter.Instance.CurrentCountry
                            }, fvcApp.InstallationTimestamp.Date);

            var sender = new WebPaymentAnalyticsSender(httpClient, builder, environmentProvider);

            var megaPackTwoPricesProvider = new MegaPackTwoPricesProvider(new FvcRemotePricesGetter(environmentProvider));

            // The tray stays shown for FakeUpdateTray.FakeUpdateTrayTimeShownInSec seconds.
            var fvcPushOfferViewModel = new TrayPushOfferViewModel(new TrayMegaPackOfferModel(fvcApp, new RegistryHelper(), sender, megaPackTwoPricesProvider ,analytics, "OFFER_KEY_PLACEHOLDER"), TimeSpan.FromSeconds(settings.FakeUpdateTray.FakeUpdateTrayTimeShownInSec));
            var fvcPushOfferView = new TrayPushOfferView { DataContext = fvcPushOfferViewModel };
            views.Add(fvcPushOfferView);
            viewModels.Add(fvcPushOfferViewModel);
        }

        /// <summary>
        /// Both senders share one HttpClient. Google Analytics is keyed by the site user id, and
        /// realtime diagnostics by the machine GUID and country. The country is the feature
        /// argument when SpecificCountryFeature is on, otherwise the lower-cased geo-IP country.
        /// </summary>
        private void InitializeAnalytics(string googleAnalyticsClientId, string userId, IEnvironmentProvider environmentProvider)
        {
            var geo = Toggling.IncompleteFeatures.IsEnabled<SpecificCountryFeature>() ? Toggling.Arguments.Parse(Environment.CommandLine).ArgumentDictionary[nameof(SpecificCountryFeature)].ToString() : GeoIpDataGetter.Instance.CurrentCountry.ToLower();

            var httpClient = new HttpClient();
            var googleSender = new GoogleAnalyticsSender(httpClient, googleAnalyticsClientId);
            var realtimeSender = new RealtimeEventsSender(httpClient, geo, userId, environmentProvider);

            var senders = new List<IAnalyticsSender> { googleSender, realtimeSender };

            this._analytics = new global::Analytics.Analytics(false, senders);
        }

        /// <summary>
        /// Holds every created window and tray view; SetupTrayPushNotificationsForFvc also appends
        /// to it.
        /// </summary>
        private readonly List<object> _views = new List<object>();

        private Guid GetUserId()
        {
            var machineScopedKey = new Regedit(Hive.LocalMachine, @"Software\Dravoto");
            using (var session = machineScopedKey.OpenReadonlySession())
            {
                Guid userIdGuid;
                // When the GUID value is absent, a newly generated GUID is the default; a stored
                // value that does not parse leaves Guid.Empty.
                Guid.TryParse(session.GetValue(@"GUID", Guid.NewGuid().ToString()), out userIdGuid);
                return userIdGuid;
            }
        }

        private static TimeSpan CalculateDelayBetweenNotifications(int notifiersCount, Settings settings)
        {
            // One tick is added to the cycle before dividing, and integer tick division drops the
            // remainder. A 24-hour cycle with 3 notifiers gives 864000000001 / 3 = 288000000000
            // ticks, exactly 8 hours; zero notifiers count as one, giving the whole cycle.
            var cycleInterval = TimeSpan.FromHours(settings.RealUpdateTray.CycleIntervalInHours).Add(TimeSpan.FromTicks(1));

            var totalTicks = cycleInterval.Ticks / Math.Max(1, notifiersCount);
            return TimeSpan.FromTicks(totalTicks);
        }

        /// <summary>
        /// Downloads the settings synchronously from the version-specific URL, passing the Sentry
        /// client along.
        /// </summary>
        private string GetSettingsJson() => new SettingsRetriever(_ravenClient).GetSettings(this.GetSettingsUrl());

        private const string RemoteSettingsUrlTemplate = @"https://update.example/settings/updater_settings.{0}.json";

        private string GetSettingsUrl()
        {
            // The three-part version string fills the template placeholder, so each updater
            // version reads its own settings file.
            return string.Format(RemoteSettingsUrlTemplate, GetProductUpdaterVersionString());
        }

        /// <summary>
        /// ToString(3) keeps major, minor and build, e.g. 1.4.2 from 1.4.2.0.
        /// </summary>
        private static string GetProductUpdaterVersionString() => System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3);

        /// <summary>
        /// Writes every public property of target to the peephole. Class-typed values print as a
        /// heading and recurse with one more tab of indent; other values print as name:value.
        /// </summary>
        private void ShowState(Peephole peephole, object target, string prefix = null)
        {
            if (prefix == null)
            {
                prefix = "";
            }

            target.GetType().GetProperties().ForEach(t =>
            {
                var propValue = t.GetValue(target, null);

                if (propValue.GetType().IsClass)
                {
                    peephole.WriteLine($"{prefix}{t.Name}:");
                    this.ShowState(peephole, propValue, $"{prefix}\t");
                }
                else
                {
                    peephole.WriteLine($"{prefix}{t.Name}:{propValue}");
                }
            });
        }
    }
}
