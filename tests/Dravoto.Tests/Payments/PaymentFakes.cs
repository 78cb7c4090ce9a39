/*
 * One fake plays every collaborator the payments code asks for, so a test can pass the same
 * instance into each constructor slot. It returns environment, currency, remote settings and
 * payment link values that tests can set. It runs executed actions at once on the calling thread.
 * It writes analytics, browser, in-app and Stripe calls in order into one Journal, and keeps
 * experiment info and analytics events in separate lists.
 */
using System;
using System.Collections.Generic;
using Analytics;
using Common.Experiments.Tools;
using Common.Tools;
using Common.Tools.AutonomousRemoteSettings;
using Common.Tools.Web;
using Monetization.Payments;

namespace Dravoto.Tests.Payments
{
    /// <summary>The caller's side of the payments library, recording what it is told in one journal.</summary>
    public class PaymentCaller : IEnvironmentProvider, IOfferCurrencyProvider, IExtendablePaymentParametersBuilder, IAnalytics,
        IWebPaymentAnalyticsSender, IExecutor, IUrlOpener, ILinkGenerator, IInAppOpener, IStripeInAppOpener, IAutonomousRemoteSettings
    {
        public ApplicationEnvironment Environment { get; set; } = ApplicationEnvironment.Stable;
        public Currency Currency { get; set; } = Currency.Usd;
        /// <summary>
        /// Null until a test sets it, so price extractors that read these settings first see
        /// nothing and use their defaults.
        /// </summary>
        public string Settings { get; set; }
        /// <summary>
        /// GenerateLinkFor returns this value for any payment, so every system that asks for a link
        /// opens the same URL.
        /// </summary>
        public string Link { get; set; } = "https://pay.example/checkout";

        /// <summary>
        /// All systems write into this one list, so a test can check the order of steps across
        /// systems as well as within one.
        /// </summary>
        public List<string> Journal { get; } = new List<string>();
        public List<PaymentExperimentInfo> Experiments { get; } = new List<PaymentExperimentInfo>();
        public List<IEvent> Events { get; } = new List<IEvent>();

        public ApplicationEnvironment GetEnvironment() => Environment;
        public Currency GetCurrency() => Currency;
        public void AppendExperimentInfo(PaymentExperimentInfo experimentInfo) => Experiments.Add(experimentInfo);
        public void HandleEvent(IEvent e) => Events.Add(e);
        public void Send(Guid paymentSessionId) => Journal.Add($"analytics {paymentSessionId}");
        /// <summary>
        /// Runs the action synchronously, so whatever a system hands to the executor is already
        /// journaled when Pay returns.
        /// </summary>
        public void Execute(Action action) => action();
        public void OpenUrl(Uri url) => Journal.Add($"browser {url}");
        public string GenerateLinkFor(IPaymentInfo paymentInfo) => Link;
        /// <summary>
        /// The two OpenInApp overloads write different prefixes, "in-app" and "stripe", so the
        /// journal shows which opener a system used.
        /// </summary>
        public void OpenInApp(string paymentLink, PackType packType, OfferType offerType, Products offerProduct) =>
            Journal.Add($"in-app {paymentLink} {packType} {offerType} {offerProduct}");
        public void OpenInApp(IPaymentInfo paymentInfo) => Journal.Add($"stripe {paymentInfo.Offer.Product}");
    }
}
