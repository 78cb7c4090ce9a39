/*
 * Backs a tray notification that offers a one-year pack: it decides whether the offer may be
 * shown, keeps an already-displayed flag in the registry, reports show, click and close-by-cross
 * analytics events, and starts a payment when the offer is accepted. IsReady requires both that
 * the application is installed and that the notification has not been hidden in this instance;
 * hiding cannot be undone. The flag lives under a registry path built from the application type,
 * so each application type keeps its own flag. Price and the accepted offer both read the one-year
 * price from the pack price provider.
 */
using System;
using Analytics;
using Common.Tools;
using FmUpdater;
using Microsoft.Win32;
using Monetization.Payments;
using Monetization.Payments.PriceProvidersInterfaces;
using ProductUpdater.Services;
using ProductUpdater.Tools;

namespace ProductUpdater.Model
{
    public class TrayMegaPackOfferModel
    {
        private readonly IRegistryHelper _registryHelper;
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;
        private readonly IDravotoApplication _fvc;
        private readonly string _coupon;
        private readonly IPackTwoPricesProvider _megaPackPricesProvider;
        private string RegistryPath => @"Software\Dravoto\" + _fvc.AppType.GetString();

        private readonly IAnalytics _analytics;
        private bool _isAllowedToShow = true;
        private string _alreadyDisplayedKeyName = "MegaPackOfferNotificationAlreadyDisplayed";

        public TrayMegaPackOfferModel(IDravotoApplication fvc, IRegistryHelper registryHelper, IWebPaymentAnalyticsSender webPaymentAnalyticsSender, IPackTwoPricesProvider megaPackPricesProvider, IAnalytics analytics, string coupon)
        {
            // fvc and analytics must be non-null, or construction throws ArgumentNullException;
            // the other dependencies are stored as given.
            _fvc = fvc ?? throw new ArgumentNullException(nameof(fvc));
            _analytics = analytics ?? throw new ArgumentNullException(nameof(analytics));
            _registryHelper = registryHelper;
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
            _megaPackPricesProvider = megaPackPricesProvider;
            _coupon = coupon;
        }

        public bool IsReady => IsFvcInstalled() && _isAllowedToShow;

        private bool IsFvcInstalled()
        {
            return _fvc.IsInstalled;
        }

        public DateTime FvcInstallationTimeStamp => _fvc.InstallationTimestamp;

        public decimal Price => _megaPackPricesProvider.GetOneYearPrice();

        public bool AlreadyDisplayed
        {
            get => _registryHelper.ReadBool(Registry.CurrentUser, RegistryPath, _alreadyDisplayedKeyName);
            // The getter reads under Registry.CurrentUser, while the setter leaves the root to the
            // helper's WriteBool; the value persists across runs in the registry.
            set => _registryHelper.WriteBool(value, RegistryPath, _alreadyDisplayedKeyName);
        }

        public void NotificationHided()
        {
            // After this call IsReady stays false for the life of this instance, because no member
            // sets the flag back to true.
            _isAllowedToShow = false;
        }

        public void NotificationHidedByCross()
        {
            _analytics.HandleEvent(new Analytics.Events.ProductUpdater.CloseByCrossPushOfferEvent());
        }

        public void Accept()
        {
            _analytics.HandleEvent(new Analytics.Events.ProductUpdater.ClickOnPushOfferEvent());

            // Each Accept call creates a new Guid, so two clicks produce two separate payment
            // infos.
            var guid = Guid.NewGuid();
            // The payment service and its helpers are built anew on every acceptance rather than
            // received through the constructor.
            var paymentService = new FastSpringSystem(new AsyncExecutor(), new Common.Tools.Web.UrlOpener(), new ProductUpdaterFastSpringLinkGenerator(), _webPaymentAnalyticsSender);
            // The offer is built from the current one-year price, the one-year mega pack product,
            // USD currency and the coupon passed to the constructor.
            IOffer offer = new Offer(_megaPackPricesProvider.GetOneYearPrice(), Products.MegaPackOneYear, PackType.Mega, OfferType.OneYear, Currency.Usd, _coupon);
            var paymentInfo = new PaymentInfo(guid, offer);
            paymentService.Pay(paymentInfo);
        }

        public void NotificationShown()
        {
            _analytics.HandleEvent(new Analytics.Events.ProductUpdater.ShowPushOfferEvent());
        }
    }
}
