/*
 * Turns application analytics events into Google Analytics event hits and posts them over HTTP.
 * Send matches each incoming event by type and picks a tracking id, a category, an action and an
 * optional label. Depending on the case it posts right away, posts only once per wizard-session
 * key, or stores the event until shutdown. Each posted hit is also mirrored: category, action and
 * label are sent again under a separate seamless tracking id and client id. Until a non-empty
 * seamless client id is set, these mirror copies wait in a queue and are then sent one request at
 * a time. In-flight requests are kept in a locked list, so HandleApplicationShutdown can wait for
 * them, send the stored delayed events, and wait again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Analytics.Events;
using Analytics.Events.FAC;
using Analytics.Events.FVC;
using Analytics.Events.FVC.SplitTests;
using static Analytics.Events.FVC.SplitTests.FvcInApp;
using static Analytics.Events.FVC.SplitTests.YouTubeParsingLibraryUsage;
using Analytics.Events.FVD;
using Analytics.Events.FVD.AdvancedCrossSaleSplitTest;
using Analytics.Events.FVD.FvdRemoveBrandingAttentionPopup;
using Analytics.Events.FVD.PremiumPack;
using Analytics.Events.KingLevel;
using Analytics.Events.ProductUpdater;
using Analytics.Google.DSL;
using Common.Tools;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;

namespace Analytics.Google
{
    /// <summary>
    /// Implements both the analytics sink and the shutdown hook. One instance owns the dedup set,
    /// the delayed-event list, the seamless queue and the running-request list. All of this state
    /// lives only as long as the instance, so a second sender instance starts with none of it.
    /// </summary>
    public class GoogleAnalyticsSender : IAnalyticsSender, IApplicationShutdownHandler
    {
        /// <summary>
        /// Target of every POST made by both SendEventInternal overloads; the body is the form
        /// content built by the Build DSL.
        /// </summary>
        private const string GoogleAnalyticsApiUrl = "https://www.google-analytics.com/collect";
        /// <summary>
        /// Shared client used for every request. This class never disposes it, so the code that
        /// constructs the sender decides its lifetime.
        /// </summary>
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Client id attached to primary hits only; the mirror copies use SeamlessClientId instead.
        /// </summary>
        private readonly string _clientId;
        /// <summary>
        /// Backing field for SeamlessClientId. It stays null until a non-empty value arrives, and
        /// while it is null or empty every mirror copy is queued instead of sent.
        /// </summary>
        private string _seamlessClientId;

        #region Tracking ids constants

        /// <summary>
        /// Tracking ids decide which analytics property receives a hit. The same category constant
        /// can be sent under different ids depending on the case in Send, so a new case needs both
        /// chosen deliberately.
        /// </summary>
        private const string GoldPackSalesPipelineTrackingId = "UA-XXXXXXXX-10";
        private const string SubtitlesPackTrackingId = "UA-XXXXXXXX-50";
        private const string FvcExperimentsTrackingId = "UA-XXXXXXXX-54";
        private const string FvcPackBannedKeysTrackingId = "UA-XXXXXXXX-8";

        private const string FvdPremiumPackTrackingId = "UA-XXXXXXXX-48";
        private const string FvdExperimentsTrackingId = "UA-XXXXXXXX-53";
        private const string FvdStatTrackingId = "UA-XXXXXXXX-2";
        private const string ProductUpdaterTrackingId = "UA-YYYYYYYY-5";
        private const string FacExperimentsTrackingId = "UA-XXXXXXXX-51";

        /// <summary>
        /// Used only by the YouTubeParsingLibraryUsage cases, whose category is
        /// ExternalYouTubeParsing plus AppName.
        /// </summary>
        private const string TestBucketTrackingId = "UA-XXXXXXXX-15";

        #endregion

        #region Categories constants

        /// <summary>
        /// Category strings are passed unchanged as the hit category, so editing a value makes
        /// later hits appear under a new category in reports.
        /// </summary>
        private const string Donate = "Donate";
        private const string NPS = "NPS";
        private const string CommonActivationWindow = "Common Activation Window";
        private const string MegaPack = "Mega Pack";
        private const string SpeedPack = "Speed Pack";
        private const string WebPack = "Web Pack";
        private const string SubtitlesPack = "Subtitles Pack";
        private const string LicenseServerStatusInaccessibility = "License Server Status Inaccessibility";
        private const string SalesPipeline = "Sales Pipeline";
        private const string CustomWatermark = "Custom Watermark";
        /// <summary>
        /// The constant name and its value differ; hits appear under "ReactivationKey".
        /// </summary>
        private const string ReactivateKey = "ReactivationKey";
        private const string ParsingErrors = "ParsingErrors";
        private const string Download = "Download";
        private const string PremiumConversion = "Premium Conversion";
        private const string RemoveBranding = "Remove Branding";
        private const string RemoveBrandingPopup = "Popup Remove Branding";
        /// <summary>
        /// ToMp3 and ToMp3Giraffe differ only in letter case, so they are two distinct categories.
        /// The price-selection and popup cases use ToMp3; the 85% Giraffe form cases use
        /// ToMp3Giraffe.
        /// </summary>
        private const string ToMp3 = "to MP3";
        private const string SuperSale = "Super Sale";
        private const string ToMp3Giraffe = "To MP3";
        private const string PushOffer = "Push offer";
        private const string DDL = "DDL";
        private const string PacksBans = "FVC PacksBans";
        private const string Launch = "Launch";
        private const string InfinitePack = "Infinite Pack";
        private const string InAppAllPacksEnhanced = "InApp All Packs Enhanced";
        /// <summary>
        /// Used instead of Launch and Download when FreeFvdConfigToggle is enabled at the moment
        /// the hit is built.
        /// </summary>
        private const string LaunchFreeVersion = "Launch_free";
        private const string DownloadFreeVersion = "Download_free";
        private const string FvdOnlineServiceAndSoft = "FVD online service and soft";
        private const string FvdAdvancedCrossSell = "AdvancedCrossSell";
        private const string FvcPayabilityRate = "Payability Rate";
        private const string ExperimentService = "Experiment Service";
        private const string FvdSubscription = "FVD_subscription";
        private const string FvdRemoveBrandingPopup = "FVD Remove Branding Popup";
        private const string TopRightCornerLogo = "Top Right Corner Logo";

        /// <summary>
        /// Category names for FVC experiment cases; they are sent exactly as written here.
        /// </summary>
        private const string HideScrollbarOnFirstLaunch = "Hide Scroll Bar On First Launch";
        private const string EmailCollectingSoftWithCloseButton = "EmailCollectingSoftWithCloseButton";
        private const string MegaPackEverywhere = "MegaPackEverywhere";
        private const string Wizard123 = "Wizard123";
        private const string RemoveLogoAndSpeedUp = "RemoveLogoAndSpeedUp";
        private const string MegapackForWeek = "MegapackForWeek";
        private const string OpenFilesInPlayer = "OpenFilesInPlayer";
        /// <summary>
        /// Prefix of the YouTube parsing split-test category; Send appends an underscore and
        /// AppName to it.
        /// </summary>
        private const string ExternalYouTubeParsing = "ExternalYouTubeParsingV3";

        #endregion

        /// <summary>
        /// Leaves SeamlessClientId unset, so every mirror copy made by this instance waits in
        /// _seamlessEventsQueue until the property gets a non-empty value.
        /// </summary>
        public GoogleAnalyticsSender(HttpClient httpClient, string clientId)
        {
            _httpClient = httpClient;
            _clientId = clientId;
        }

        /// <summary>
        /// Goes through the SeamlessClientId setter. A null or empty value leaves the id unset; a
        /// non-empty one starts a drain of the queue, which is still empty during construction.
        /// </summary>
        public GoogleAnalyticsSender(HttpClient httpClient, string clientId, string seamlessClientId) : this(httpClient, clientId)
        {
            SeamlessClientId = seamlessClientId;
        }   

        /// <summary>
        /// Once a non-empty value is set, the id can no longer be cleared, because null and empty
        /// assignments are ignored. Every accepted assignment, a repeated one included, calls
        /// SendSeamlessEventsQueue to start sending queued mirror copies.
        /// </summary>
        public string SeamlessClientId
        {
            get	{ return _seamlessClientId;	}
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                
                _seamlessClientId = value;
                // The field is written before draining, so the drain and any later
                // SendSeamlessEvent call already build requests with the new id.
                SendSeamlessEventsQueue();
            }
        }

        /// <summary>
        /// Read only when building the YouTubeParsingLibraryUsage categories. When it is null,
        /// string.Format renders it as empty, giving a category that ends in an underscore.
        /// </summary>
        [ShouldBeRemovedWithExperiment(typeof (YouTubeParsingLibraryUsageSplitTest))]
        public string AppName { get; set; }

        /// <summary>
        /// Tasks of POSTs that have not finished, guarded by _locker. A task is added right after
        /// PostAsync starts and removed by a continuation when the request ends, whether it
        /// succeeded or faulted.
        /// </summary>
        private readonly List<Task> _runningRequests = new List<Task>();
        /// <summary>
        /// Keys of hits already sent through SendGoogleAnalyticsEventOnce. Entries are never
        /// removed, so each key blocks repeats for the life of the instance.
        /// </summary>
        private readonly HashSet<string> _eventHashes = new HashSet<string>();
        /// <summary>
        /// Lock for _runningRequests. HandleApplicationShutdown also holds it while it waits and
        /// sends the delayed events.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Delayed events collected by Send. The list only grows; it is read at shutdown, when the
        /// events whose NeedToSend is true are turned into hits.
        /// </summary>
        private readonly IList<IDelayedEvent> _delayedEvents = new List<IDelayedEvent>();
        /// <summary>
        /// Mirror copies waiting for a seamless client id. A concurrent queue is used because
        /// enqueueing happens on the caller's thread, while dequeueing can also happen in request
        /// continuations.
        /// </summary>
        private readonly ConcurrentQueue<GoogleAnalyticsEventInfo> _seamlessEventsQueue = new ConcurrentQueue<GoogleAnalyticsEventInfo>();

        /// <summary>
        /// Maps to the session-control parameter of a hit. None leaves the parameter out; Start and
        /// End are sent lowercased as "start" and "end".
        /// </summary>
        private enum SessionControl
        {
            None,
            Start,
            End
        }

        /// <summary>
        /// Waits up to 10 seconds for requests already in flight, then posts hits for pending
        /// delayed events and waits up to another 10 seconds for those. Shutdown can therefore take
        /// about 20 seconds at worst. A timeout only makes WaitAll return; any exception, such as
        /// the AggregateException from a faulted request, is swallowed so shutdown goes on.
        /// </summary>
        public void HandleApplicationShutdown()
        {
            try
            {
                lock (_locker)
                {
                    // ToArray takes a snapshot now, so requests started afterwards, including
                    // those from SendDelayedEvents, are covered only by the second wait.
                    Task.WaitAll(_runningRequests.ToArray(), TimeSpan.FromSeconds(10));
                    SendDelayedEvents();
                    // A fresh snapshot is taken so this wait includes the requests that
                    // SendDelayedEvents just started.
                    Task.WaitAll(_runningRequests.ToArray(), TimeSpan.FromSeconds(10));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Considers only events whose NeedToSend is true, and of those only
        /// MegaPackAdvertisingShow produces a hit; other delayed types have no effect. Each
        /// qualifying instance sends its own "show_banner" hit, so three stored instances give
        /// three hits.
        /// </summary>
        private void SendDelayedEvents()
        {
            foreach (var delayedEvent in _delayedEvents.Where(e => e.NeedToSend))
            {
                if(delayedEvent is MegaPackAdvertisingShow)
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, MegaPack, "show_banner");
            }
        }

        /// <summary>
        /// Stores the event without sending anything; SendDelayedEvents decides at shutdown whether
        /// it produces a hit.
        /// </summary>
        private void RegisterForSend(IDelayedEvent @event)
        {
            _delayedEvents.Add(@event);
        }
        /// <summary>
        /// Returns true when this class handles the event type and false only in the default case.
        /// Cases are tested top to bottom and the first match wins. A NotSupportedException thrown
        /// by the exit-offer helpers reaches the caller.
        /// </summary>
        public bool Send(IEvent @event)
        {
            switch (@event)
            {
                // Checked first, so any event that implements IDelayedEvent is deferred, even if a
                // later case would also match its type.
                case (IDelayedEvent delayedEvent):
                    RegisterForSend(delayedEvent);
                    break;

                #region Feedback analytics

                case (FeedbackSentEvent feedbackSentEvent):
                    // The rating's ToString text becomes the label; for example, a rate of 9 gives
                    // the label "9".
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, NPS, "send_feedback", feedbackSentEvent.Rate.ToString());
                    break;
                case (FeedbackBannerClosedEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, NPS, "close_banner");
                    break;
                case (FeedbackBannerShownEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, NPS, "show_banner");
                    break;
                case (ShareWithFriendsBannerShownEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, NPS, "show_share_banner");
                    break;
                case (ShareWithFriendsSocialButtonClickEvent shareWithFriendsSocialButtonClickEvent):
                    // The label is the social network name taken from the event.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, NPS, "click_share", shareWithFriendsSocialButtonClickEvent.SocialNetwork);
                    break;

                #endregion

                #region Common activation window analytics

                case (LicenseKeyActivatedInCommonActivationWindowEvent licenseKeyActivatedInCommonActivationWindowEvent):
                    // The three activation-window cases put the application short name in the
                    // label, so each app can be told apart under one category.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, CommonActivationWindow, "activation", licenseKeyActivatedInCommonActivationWindowEvent.ApplicationShortName);
                    break;
                case (CommonActivationWindowClosedEvent commonActivationWindowClosedEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, CommonActivationWindow, "close_window", commonActivationWindowClosedEvent.ApplicationShortName);
                    break;
                case (ToolbarActivateKeyButtonClickedEvent toolbarActivateKeyButtonClickedEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, CommonActivationWindow, "show_window", toolbarActivateKeyButtonClickedEvent.ApplicationShortName);
                    break;

                #endregion

                #region Show purchase form analytics

                case (GiraffeGoldPackShowFormEvent giraffeGoldPackShowFormEvent):
                    // Show-form hits use the Once path, keyed by event type and wizard session id,
                    // so reopening the form within one wizard session is reported once. The PayPal
                    // and card clicks below report every click.
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeGoldPackShowFormEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "sale_gold", "show_gold_purchase_form_85%");
                    break;
                case (GiraffeGoldPackPayPalClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SalesPipeline, "sale_gold", "paypal_85%");
                    break;
                case (GiraffeGoldPackFastSpringClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SalesPipeline, "sale_gold", "card_85%");
                    break;
                
                case (GiraffeRemoveBrandingPackShowFormEvent giraffeRemoveBrandingPackShowFormEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeRemoveBrandingPackShowFormEvent), GoldPackSalesPipelineTrackingId, RemoveBranding, "sale_remove_branding", "show_remove_purchase_form_85%");
                    break;
                case (GiraffeSubtitlesPackShowFormEvent giraffeSubtitlesPackShowFormEvent):
                    // The subtitles pack uses SubtitlesPackTrackingId rather than the
                    // sales-pipeline id for its Giraffe form and clicks.
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeSubtitlesPackShowFormEvent), SubtitlesPackTrackingId, SubtitlesPack, "sale_sub", "show_sub_purchase_form_85%");
                    break;
                case (GiraffeSubtitlesPackPayPalClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "sale_sub", "paypal_85%");
                    break;
                case (GiraffeSubtitlesPackFastSpringClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "sale_sub", "card_85%");
                    break;
                case (GiraffeSpeedPackShowFormEvent _):
                    // Unlike the other Giraffe show-form cases, the speed pack form is not
                    // deduplicated, so every showing sends a hit.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SpeedPack, "sale_speed_pack", "show_speed_pack_purchase_form_45%");
                    break;

                case (GiraffeSpeedPackSaleEvent giraffeSpeedPackSaleEvent):
                    // The label is the CodePaymentSystem value, passed through unchanged.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SpeedPack, "sale_speed_pack", giraffeSpeedPackSaleEvent.CodePaymentSystem);
                    break;
                case (WebPackShowOfferEvent webPackShowOfferEvent):
                    // WebPack uses two action schemes: "show_purchase_form" and "pay_selected" for
                    // the plain offer, and "sale_web_pack" for the Giraffe form. All of these are
                    // deduplicated per wizard session.
                    SendGoogleAnalyticsEventOnce(GetEventKey(webPackShowOfferEvent), GoldPackSalesPipelineTrackingId, WebPack, "show_purchase_form");
                    break;
                case (GiraffeWebPackShowFormEvent giraffeWebPackShowFormEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeWebPackShowFormEvent), GoldPackSalesPipelineTrackingId, WebPack, "sale_web_pack", "show_web_pack_purchase_form");
                    break;
                case (WebPackPayPalClickEvent webPackPayPalClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(webPackPayPalClickEvent), GoldPackSalesPipelineTrackingId, WebPack, "pay_selected", "paypal");
                    break;
                case (WebPackFastspringClickEvent webPackFastspringClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(webPackFastspringClickEvent), GoldPackSalesPipelineTrackingId, WebPack, "pay_selected", "card");
                    break;
                case (SuperSalePackShowOfferEvent superSalePackShowOfferEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(superSalePackShowOfferEvent), GoldPackSalesPipelineTrackingId, SuperSale, "show_purchase_form");
                    break;
                case (SuperSalePaymentButtonClickEvent superSalePaymentButtonClickEvent):
                    // The super-sale offer is deduplicated, but payment clicks are not; the label
                    // is the payment system from the event.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SuperSale, "pay_selected", superSalePaymentButtonClickEvent.PaymentSystem);
                    break;
                case (GiraffeWebPackPayPalClickEvent giraffeWebPackPayPalClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeWebPackPayPalClickEvent), GoldPackSalesPipelineTrackingId, WebPack, "sale_web_pack", "paypal");
                    break;
                case (GiraffeWebPackFastspringClickEvent giraffeWebPackFastspringClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeWebPackFastspringClickEvent), GoldPackSalesPipelineTrackingId, WebPack, "sale_web_pack", "card");
                    break;
                case (LicenseServerStatusInaccessibilityEvent _):
                    // Fixed action with no label; every occurrence is reported.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, LicenseServerStatusInaccessibility, "host_server_changed_v2");
                    break;
                case (GoldPackShowWizardFromMenuEvent goldPackShowWizardFromMenuEvent):
                    // GetEventKey uses the runtime type name, so a from-menu showing and a plain
                    // showing in the same wizard session have different keys and both are
                    // reported.
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardFromMenuEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "show_gold_purchase_form", "2_prices_help");
                    break;
                case (GoldPackShowWizardFromAdsEvent goldPackShowWizardFromAdsEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardFromAdsEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "show_gold_purchase_form", "2_prices_main_banner_install");
                    break;
                case (GoldPackShowWizardFromDvdEvent goldPackShowWizardFromDvdEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardFromDvdEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "show_gold_purchase_form", "2_prices_DVD");
                    break;
                case (GoldPackShowWizardFromConversionEvent goldPackShowWizardFromConversionEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardFromConversionEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "show_gold_purchase_form", "2_prices_conversion");
                    break;
                // The general show-wizard case comes after the source-specific ones. Because the
                // first matching case wins, a derived type whose case was placed below it would
                // never be reached.
                case (GoldPackShowWizardEvent goldPackShowWizardEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardEvent), GoldPackSalesPipelineTrackingId, SalesPipeline, "show_gold_purchase_form");
                    break;
                case (GoldPackShowWizardFromCustomWatermarkEvent goldPackShowWizardFromCustomWatermarkEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(goldPackShowWizardFromCustomWatermarkEvent), GoldPackSalesPipelineTrackingId, CustomWatermark, "show_purchase_form");
                    break;
                case (CustomWatermarkShowBannerEvent customWatermarkShowBannerEvent):
                    // The watermark banner is reported on every showing; only the watermark
                    // purchase form above is deduplicated.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, CustomWatermark, "show_banner");
                    break;
                case (GoldPackFastSpringOneYearClickEvent goldPackFastSpringOneYearClickEvent):
                    // The category comes from the event: CustomWatermark when IsCustomWatermark is
                    // set, SalesPipeline otherwise. The same click type can therefore appear in
                    // either category, while the action separates one-year from unlimited and the
                    // label separates card from PayPal.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, GetCategoryForCustomWatermarkTaggedEvent(goldPackFastSpringOneYearClickEvent), "gold_9_price_selected", "card");
                    break;
                case (GoldPackFastSpringUnlimitedClickEvent goldPackFastSpringUnlimitedClickEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, GetCategoryForCustomWatermarkTaggedEvent(goldPackFastSpringUnlimitedClickEvent), "gold_19_price_selected", "card");
                    break;
                case (GoldPackPayPalOneYearClickEvent goldPackPayPalOneYearClickEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, GetCategoryForCustomWatermarkTaggedEvent(goldPackPayPalOneYearClickEvent), "gold_9_price_selected", "paypal");
                    break;
                case (GoldPackPayPalUnlimitedClickEvent goldPackPayPalUnlimitedClickEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, GetCategoryForCustomWatermarkTaggedEvent(goldPackPayPalUnlimitedClickEvent), "gold_19_price_selected", "paypal");
                    break;

                case (SubtitlesPackShowWizardFromMenuEvent subtitlesPackShowWizardFromMenuEvent):
                    // Subtitles show-wizard cases differ only in the label, which names the place
                    // the form was opened from. Each is deduplicated per wizard session.
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardFromMenuEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form", "2_prices_help");
                    break;
                case (SubtitlesPackShowWizardFromAdsEvent subtitlesPackShowWizardFromAdsEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardFromAdsEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form", "2_prices_install");
                    break;
                case (SubtitlesPackShowWizardFromEditorEvent subtitlesPackShowWizardFromEditorEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardFromEditorEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form", "2_prices_editor");
                    break;
                case (SubtitlesPackShowWizardFromConversionEvent subtitlesPackShowWizardFromConversionEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardFromConversionEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form", "2_prices_conversion");
                    break;
                case (SubtitlesPackShowWizardFromMainWindowEvent subtitlesPackShowWizardFromMainWindowEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardFromMainWindowEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form", "2_prices_main_window");
                    break;
                case (SubtitlesPackShowWizardEvent subtitlesPackShowWizardEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(subtitlesPackShowWizardEvent), SubtitlesPackTrackingId, SubtitlesPack, "show_purchase_form");
                    break;
                case (SubtitlesPackFastSpringOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "subtitles_9_price_selected", "card");
                    break;
                case (SubtitlesPackFastSpringUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "subtitles_19_price_selected", "card");
                    break;
                case (SubtitlesPackPayPalOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "subtitles_9_price_selected", "paypal");
                    break;
                case (SubtitlesPackPayPalUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "subtitles_19_price_selected", "paypal");
                    break;
                case (ReactivateKeyShowEvent _):
                    // The three reactivation cases differ only by action and carry no label.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ReactivateKey, "show_button");
                    break;
                case (ReactivateKeySuccessEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ReactivateKey, "show_success");
                    break;
                case (ReactivateKeyFailedEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ReactivateKey, "show_fail");
                    break;

                #endregion

                #region Youtube parsing analytics

                case (YoutubeParsingSucceedEvent _):
                    // Both parsing outcomes go to FvdPremiumPackTrackingId; only the failure
                    // carries a label, the ErrorUrl.
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, ParsingErrors, "YoutubeParsingSucceed");
                    break;
                case (YoutubeParsingFailedEvent youtubeParsingFailedEvent):
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, ParsingErrors, "YoutubeParsingFailed", youtubeParsingFailedEvent.ErrorUrl);
                    break;

                #endregion

                #region Download success analytics

                case (MaxDownloadsCountAtSameTimeEvent max):
                    // The count becomes the label, and the category depends on
                    // FreeFvdConfigToggle; see SendMaxDownloadsCountEvent.
                    SendMaxDownloadsCountEvent(max.Count);
                    break;
                #endregion

                #region Product updater channel

                case (CustomProductUpdaterEvent productUpdaterEvent):
                    // Category and action come straight from the event; this is the one case where
                    // callers choose the category.
                    SendGoogleAnalyticsEvent(ProductUpdaterTrackingId, productUpdaterEvent.Category, productUpdaterEvent.Action);
                    break;
                case (ShowPushOfferEvent _):
                    // The push-offer cases have fixed actions and no label, and go to the
                    // sales-pipeline id.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, PushOffer, "show_offer");
                    break;
                case (ClickOnPushOfferEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, PushOffer, "click_offer");
                    break;
                case (CloseByCrossPushOfferEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, PushOffer, "close_offer");
                    break;
                case (DefaultCardPaymentLinkGeneratedEvent _):
                    // Default payment links for card and PayPal share one action and differ only
                    // in the label.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, DDL, "default_link", "card");
                    break;
                case (DefaultPaypalPaymentLinkGeneratedEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, DDL, "default_link", "paypal");
                    break;
                case (PaymentUrlRequestErrorEvent paymentUrlRequestEvent):
                    // The error text from the event becomes the label as is.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, DDL, "payment_url_request_error", paymentUrlRequestEvent.Error);
                    break;
                case (GetFreeKeyButtonPressedEvent getFreeKeyButtonPressedEvent):
                    // The label carries the event's Key value unchanged.
                    SendGoogleAnalyticsEvent(FvcPackBannedKeysTrackingId, PacksBans, "Get Free Key Button Pressed", getFreeKeyButtonPressedEvent.Key);
                    break;

                #endregion

                case (FvdApplicationLaunchEvent fvdApplicationLaunchEvent):
                    // Launch hits are the only ones built with custom dimensions and a session
                    // start; see SendApplicationLaunchEvent.
                    SendApplicationLaunchEvent(fvdApplicationLaunchEvent);
                    break;
                #region Infinite pack

                case (InfinitePackFastSpringOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(FacExperimentsTrackingId, InfinitePack, "pay_selected_one_year", "FS");
                    break;
                case (InfinitePackFastSpringUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(FacExperimentsTrackingId, InfinitePack, "pay_selected_unlimited", "FS");
                    break;
                case (InfinitePackPayPalOneYearClickEvent infinitePackPayPalOneYearClickEvent):
                    // Unlike the FastSpring cases above, the PayPal cases take the action from the
                    // event instead of a fixed string. The label is "PP" here and "FS" for
                    // FastSpring.
                    SendGoogleAnalyticsEvent(FacExperimentsTrackingId, InfinitePack, infinitePackPayPalOneYearClickEvent.Action, "PP");
                    break;
                case (InfinitePackPayPalUnlimitedClickEvent infinitePackPayPalUnlimitedClickEvent):
                    SendGoogleAnalyticsEvent(FacExperimentsTrackingId, InfinitePack, infinitePackPayPalUnlimitedClickEvent.Action, "PP");
                    break;
                case (InfinitePackShowBarrierEvent _):
                    SendGoogleAnalyticsEvent(FacExperimentsTrackingId, InfinitePack, "show_banner");
                    break;
                case (InfinitePackPurchaseFormShowEvent infinitePackPurchaseFormShowEvent):
                    // Only the purchase-form showing is deduplicated in this group; the barrier
                    // banner is reported every time.
                    SendGoogleAnalyticsEventOnce(GetEventKey(infinitePackPurchaseFormShowEvent), FacExperimentsTrackingId, InfinitePack, "show_purchase_form");
                    break;

                #endregion

                #region MegaPack

                case (MegaPackPayPalOneYearClickEvent megaPackPayPalOneYearClickEvent):
                    // MegaPack payment clicks are deduplicated per wizard session, unlike the
                    // Gold, Subtitles and RemoveBranding payment clicks, which report every click.
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackPayPalOneYearClickEvent), GoldPackSalesPipelineTrackingId, MegaPack, "pay_selected_one_year", "paypal");
                    break;
                case (MegaPackPayPalUnlimitedClickEvent megaPackPayPalUnlimitedClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackPayPalUnlimitedClickEvent), GoldPackSalesPipelineTrackingId, MegaPack, "pay_selected_unlimited", "paypal");
                    break;
                case (MegaPackFastSpringOneYearClickEvent megaPackFastSpringOneYearClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackFastSpringOneYearClickEvent), GoldPackSalesPipelineTrackingId, MegaPack, "pay_selected_one_year", "card");
                    break;
                case (MegaPackFastSpringUnlimitedClickEvent megaPackFastSpringUnlimitedClickEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackFastSpringUnlimitedClickEvent), GoldPackSalesPipelineTrackingId, MegaPack, "pay_selected_unlimited", "card");
                    break;
                case (MegaPackShowWizardEvent megaPackShowWizardEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackShowWizardEvent), GoldPackSalesPipelineTrackingId, MegaPack, "show_purchase_form");
                    break;
                case (MegaPackShowWizardFromMenuEvent megaPackShowWizardFromMenuEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackShowWizardFromMenuEvent), GoldPackSalesPipelineTrackingId, MegaPack, "show_purchase_form", "help");
                    break;
                case (MegaPackShowWizardFromAdsEvent megaPackShowWizardFromAdsEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(megaPackShowWizardFromAdsEvent), GoldPackSalesPipelineTrackingId, MegaPack, "show_purchase_form", "main_window");
                    break;

                case (RemoveBrandingPackShowWizardFromMenuEvent removeBrandingPackShowWizardFromMenuEvent):
                    // Both entry points share the RemoveBranding category with different actions.
                    // Each is deduplicated per wizard session, and their keys differ because the
                    // event types differ.
                    SendGoogleAnalyticsEventOnce(GetEventKey(removeBrandingPackShowWizardFromMenuEvent), GoldPackSalesPipelineTrackingId, RemoveBranding, "clicked_help_remove_branding");
                    break;
                case (RemoveBrandingPackShowWizardFromOutputProperties removeBrandingPackShowWizardFromOutputProperties):
                    SendGoogleAnalyticsEventOnce(GetEventKey(removeBrandingPackShowWizardFromOutputProperties), GoldPackSalesPipelineTrackingId, RemoveBranding, "clicked_output_remove_branding");
                    break;
                case (RemoveBrandingPackShowPurchaseFormEvent removeBrandingPackShowPurchaseFormEvent):
                    SendGoogleAnalyticsEventOnce(GetEventKey(removeBrandingPackShowPurchaseFormEvent), GoldPackSalesPipelineTrackingId, RemoveBranding, "show_purchase_form", "2_prices");
                    break;
                case (RemoveBrandingFastSpringOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "9_price_selected", "card");
                    break;
                case (RemoveBrandingPayPalOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "9_price_selected", "paypal");
                    break;
                case (RemoveBrandingFastSpringUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "19_price_selected", "card");
                    break;
                case (RemoveBrandingPayPalUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "19_price_selected", "paypal");
                    break;
                case (GiraffeRemoveBrandingFastSpringClickEvent _):
                    // These Giraffe remove-branding clicks reuse the RemoveBranding category with
                    // the "sale_remove_branding" action, separate from the price-selection actions
                    // above.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "sale_remove_branding", "card_85%");
                    break;
                case (GiraffeRemoveBrandingPayPalClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "sale_remove_branding", "paypal_85%");
                    break;

                case (Mp3PackFastSpringOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "mp3_9_price_selected", "card");
                    break;
                case (Mp3PackFastSpringUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "mp3_19_price_selected", "card");
                    break;
                case (Mp3PackPayPalOneYearClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "mp3_9_price_selected", "paypal");
                    break;
                case (Mp3PackPayPalUnlimitedClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "mp3_19_price_selected", "paypal");
                    break;
                case (GiraffeMp3PackShowFormEvent giraffeMp3PackShowFormEvent):
                    // Only the Giraffe MP3 form showing is deduplicated; the MP3 payment clicks
                    // are reported every time.
                    SendGoogleAnalyticsEventOnce(GetEventKey(giraffeMp3PackShowFormEvent), GoldPackSalesPipelineTrackingId, ToMp3Giraffe, "sale_mp3", "show_mp3_purchase_form_85%");
                    break;
                case (GiraffeMp3PackPayPalClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3Giraffe, "sale_mp3", "paypal_85%");
                    break;
                case (GiraffeMp3PackFastSpringClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3Giraffe, "sale_mp3", "card_85%");
                    break;

                #endregion

                #region FVD online service and FVD soft

                case (FreeFvdForWebDownloaderApplicationLaunchEvent _):
                    // The free web-downloader cases go to FvdExperimentsTrackingId with fixed
                    // actions and no label.
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdOnlineServiceAndSoft, "soft_launch");
                    break;
                case (FreeFvdForWebDownloaderApplicationCloseEvent _):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdOnlineServiceAndSoft, "soft_close");
                    break;
                case (FreeFvdForWebDownloaderDownloadCompleteEvent _):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdOnlineServiceAndSoft, "video_download");
                    break;
                case (PasteUrlEvent _):
                    // When FreeFvdForWebDownloaderConfigToggle is off, the event is dropped but
                    // Send still returns true, so the caller sees it as handled.
                    if (!Configuration.IsEnabled<FreeFvdForWebDownloaderConfigToggle>()) return true;
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdOnlineServiceAndSoft, "video_export");
                    break;

                #endregion

                #region	King Level apps

                case (ExitOfferOpened exitOfferOpened):
                    // The category comes from GetExitOfferGaCategory and the tracking id from
                    // SendGoogleAnalyticsEventForExitOffer. An Application other than Fvc or Fvd
                    // throws NotSupportedException out of Send before anything is posted.
                    SendGoogleAnalyticsEventForExitOffer(exitOfferOpened.Application, GetExitOfferGaCategory(exitOfferOpened.Application), "exit_popup_show");
                    break;
                case (ExitOfferFastSpringUnlimitedClickEvent exitOfferFastSpringUnlimitedClickEvent):
                    SendGoogleAnalyticsEventForExitOffer(exitOfferFastSpringUnlimitedClickEvent.Application, GetExitOfferGaCategory(exitOfferFastSpringUnlimitedClickEvent.Application), "exit_popup_clicked_card");
                    break;
                case (ExitOfferPayPalUnlimitedClickEvent exitOfferPayPalUnlimitedClickEvent):
                    SendGoogleAnalyticsEventForExitOffer(exitOfferPayPalUnlimitedClickEvent.Application, GetExitOfferGaCategory(exitOfferPayPalUnlimitedClickEvent.Application), "exit_popup_clicked_paypal");
                    break;
                case (ExitOfferClosed exitOfferClosed):
                    SendGoogleAnalyticsEventForExitOffer(exitOfferClosed.Application, GetExitOfferGaCategory(exitOfferClosed.Application), "exit_popup_closed");
                    break;

                #endregion

                case (ShowPremiumConversionPurchaseFormEvent showPremiumConversionPurchaseFormEvent):
                    // PremiumFormat goes into the label, so each format appears as its own label
                    // under one action.
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, PremiumConversion, "show_purchase_form", showPremiumConversionPurchaseFormEvent.PremiumFormat);
                    break;
                #region FVC In App Packs Split Test
                case (WarmupFinishedEvent warmupFinishedEvent):
                    // The loading time becomes the label through ToString.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, InAppAllPacksEnhanced, "inapp_warmup_finished",
                        warmupFinishedEvent.LoadingTimeInSeconds.ToString());
                    break;

                case  (InternetExplorerVersionEvent internetExplorerVersionEvent):
                    // Only the Major part of the version is sent; for example, version 11.0.9600
                    // gives the label "11".
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, InAppAllPacksEnhanced, "internet_explorer_version",
                        internetExplorerVersionEvent.Version.Major.ToString());
                    break;

                case  (StartLoadingEvent startLoadingEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, InAppAllPacksEnhanced, "inapp_window_open_start",
                        startLoadingEvent.PackName);
                    break;

                case  (SuccessLoadingEvent successLoadingEvent):
                    // The label joins loading time and pack name with an underscore; for example,
                    // 3 and P give "3_P".
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, InAppAllPacksEnhanced, "inapp_window_open_success",
                        string.Format("{0}_{1}", successLoadingEvent.LoadingTimeInSeconds, successLoadingEvent.PackName));
                    break;

                case  (FailureLoadingEvent failureLoadingEvent):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, InAppAllPacksEnhanced, "inapp_window_open_fail",
                        failureLoadingEvent.PackName);
                    break;
                #endregion
                #region FVD premium pack split test

                case (FvdClickPayOnPaymentButtonEvent fvdClickPayOnPaymentButtonEvent):
                    // The action is always "click" and everything that varies goes into the label;
                    // for example, pack A, pay system B and payment type C give
                    // "fvd_pay_selected_A_B_C".
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, FvdSubscription, "click",
                        string.Format("fvd_pay_selected_{0}_{1}_{2}", fvdClickPayOnPaymentButtonEvent.PackName,
                            fvdClickPayOnPaymentButtonEvent.PaySystem, fvdClickPayOnPaymentButtonEvent.PaymentType));
                    break;
                case (FvdShowOfferEvent _):
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, FvdSubscription, "show_purchase_form", "3_prices");
                    break;
                case (FvdShowRemoveBrandingOfferEvent _):
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, FvdSubscription, "show_purchase_form", "3_prices_remove_branding");
                    break;

                case (FvdShowDiscountOfferEvent fvdShowDiscountOfferEvent):
                    // The label joins pack name and price with an underscore.
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, FvdSubscription,"show_giraffe",
                        string.Format("{0}_{1}", fvdShowDiscountOfferEvent.PackName, fvdShowDiscountOfferEvent.Price));
                    break;

                case (FvdClickDiscountPayOnPaymentButtonEvent fvdClickDiscountPayOnPaymentButtonEvent):
                    // Here the action itself varies by pack ("sale_" plus the pack name), and the
                    // label repeats the pack with the pay system.
                    SendGoogleAnalyticsEvent(FvdPremiumPackTrackingId, FvdSubscription,
                        string.Format("sale_{0}", fvdClickDiscountPayOnPaymentButtonEvent.PackName),
                        string.Format("fvd_pay_selected_{0}_{1}", fvdClickDiscountPayOnPaymentButtonEvent.PackName,
                            fvdClickDiscountPayOnPaymentButtonEvent.PaySystem));
                    break;
                #endregion

                case (PayabilityRateDeterminationEvent payabilityRateDeterminationEvent):
                    // The status text is lowercased into the action and the elapsed time is cut to
                    // whole seconds in the label. For example, status Ready after 12.9 seconds
                    // gives action "determination_ready" and label "12".
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, FvcPayabilityRate,
                        $"determination_{payabilityRateDeterminationEvent.Status.ToString().ToLowerInvariant()}",
                        ((int)payabilityRateDeterminationEvent.Elapsed.TotalSeconds).ToString());
                    break;

                case (RemoteExperimentDeterminationEvent remoteExperimentDeterminationEvent):
                    // DeterminationStatus is used unchanged as the action; the timer is cut to
                    // whole seconds as in the payability case.
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, ExperimentService,
                        remoteExperimentDeterminationEvent.DeterminationStatus,
                        ((int)remoteExperimentDeterminationEvent.TimerElapsed.TotalSeconds).ToString());
                    break;

                case (ShowRemoveBrandingPopupEvent _):
                    // Passing null explicitly is the same as leaving the label out.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBrandingPopup, "popup_show_ver2", null);
                    break;
                case (CloseRemoveBrandingPopupEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBrandingPopup, "popup_ver2_closed");
                    break;
                case (ClickRemoveBrandingOnRemoveBrandingPopupEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBrandingPopup, "popup_ver2_clicked_remove_branding");
                    break;
                case (ClickContinueOnRemoveBrandingPopupEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBrandingPopup, "popup_ver2_clicked_continue");
                    break;

                case (UnblockMp3PopupShowEvent _):
                    // The three MP3 popup cases share the ToMp3 category with the MP3
                    // price-selection cases.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "show_mp3_popup");
                    break;
                case (UnblockMp3PopupGetGoldPackClickEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "clicked_get_gold_mp3_popup");
                    break;
                case (UnblockMp3PopupCloseEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, ToMp3, "closed_mp3_popup");
                    break;

                case (WebPackPopupShowEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, WebPack, "show_banner");
                    break;

                case (RemoveBrandingOutputConvertClickedEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "clicked_output_convert");
                    break;
                case (RemoveBrandingOutputFormShownEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, RemoveBranding, "show_output_form");
                    break;

                case (GoldPackBannerShowEvent _):
                    // Banner showing and install click are each reported every time, with no
                    // label.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SalesPipeline, "show_banner");
                    break;
                case (GoldPackBannerInstallClickedEvent _):
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, SalesPipeline, "clicked_install");
                    break;

                case (SubtitlesPackBannerShowEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "show_banner");
                    break;
                case (SubtitlesPackBannerInstallClickedEvent _):
                    SendGoogleAnalyticsEvent(SubtitlesPackTrackingId, SubtitlesPack, "clicked_install");
                    break;

                case (DonateClickedEvent _):
                    // Fixed action with no label.
                    SendGoogleAnalyticsEvent(GoldPackSalesPipelineTrackingId, Donate, "donate_clicked");
                    break;
#region YouTubeParsingLibraryUsage
                case (FirstStartEvent firstStartEvent):
                    // The category is ExternalYouTubeParsing, an underscore and AppName; for
                    // example, AppName "X" gives "ExternalYouTubeParsingV3_X". The label is the
                    // split-test group name.
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), "first_open_fvc", firstStartEvent.Group.GroupName);
                    break;

                case (FvdFirstStartEvent fvdFirstStartEvent):
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), "first_open_fvd", fvdFirstStartEvent.Group.GroupName);
                    break;

                case (ParsingFailedEvent parsingFailedEvent):
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), "parse_fail", parsingFailedEvent.Group.GroupName);
                    break;

                case (ParsingSucceededEvent parsingSucceededEvent):
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), "parse_success", parsingSucceededEvent.Group.GroupName);
                    break;

                case (ParserFailEvent parserFailEvent):
                    // The parser type name goes into the action, so each parser gets its own
                    // "parser_fail_" and "parser_start_" actions.
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), string.Format("parser_fail_{0}", parserFailEvent.ParserTypeName), parserFailEvent.Group.GroupName);
                    break;

                case (ParsingStartedEvent parsingStartedEvent):
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), string.Format("parser_start_{0}", parsingStartedEvent.ParserTypeName), parsingStartedEvent.Group.GroupName);
                    break;

                case (RetryButtonPressedEvent retryButtonPressedEvent):
                    SendGoogleAnalyticsEvent(TestBucketTrackingId, string.Format("{0}_{1}", ExternalYouTubeParsing, AppName), "retry_button_pressed", retryButtonPressedEvent.Group.GroupName);
                    break;
                #endregion

                #region Advanced Cross Sale Split Test

                case (FvdFirstOpenEvent fvdFirstOpenEvent):
                    // The label is the split-test group name, so first opens can be counted per
                    // group.
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdAdvancedCrossSell, "first_open_fvd", fvdFirstOpenEvent.Group.GroupName);
                    break;

                case (AdvancedCrossSaleSplitTestFvdShowOfferEvent showOfferEvent):
                    // The label puts the pack name before the group name; for example, pack P in
                    // group G gives "P_G".
                    var testGroupShowOfferEvent = showOfferEvent.SplitTestGroup.GroupName;
                    var packNameShowOfferEvent = showOfferEvent.PackName;
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdAdvancedCrossSell, "show_offer", $"{packNameShowOfferEvent}_{testGroupShowOfferEvent}");
                    break;

                case (AdvancedCrossSaleSplitTestFvdShowDiscountOfferEvent showDiscountOfferEvent):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdAdvancedCrossSell,
                        "show_giraffe", string.Format("{0}_{1}", showDiscountOfferEvent.PackName, showDiscountOfferEvent.SplitTestGroup));
                    break;

                case (AdvancedCrossSaleSplitTestFvdClickDiscountPayOnPaymentButtonEvent clickDiscountPayOnPaymentButtonEvent):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdAdvancedCrossSell, "pay_selected_giraffe", string.Format("{0}_{1}_{2}", 
                        clickDiscountPayOnPaymentButtonEvent.PackName, 
                        clickDiscountPayOnPaymentButtonEvent.PaySystem,
                        clickDiscountPayOnPaymentButtonEvent.SplitTestGroup));
                    break;

                case (AdvancedCrossSaleSplitTestFvdClickPayOnPaymentButtonEvent clickPayOnPaymentButtonEvent):
                    // The label order is payment type, pay system, pack name, group name; for
                    // example, "T_S_P_G".
                    var testGroupNameClickPayOnPaymentButtonEvent = clickPayOnPaymentButtonEvent.SplitTestGroup.GroupName;
                    var packNameClickPayOnPaymentButtonEvent = clickPayOnPaymentButtonEvent.PackName;
                    var paySystemClickPayOnPaymentButtonEvent = clickPayOnPaymentButtonEvent.PaySystem;
                    var paymentTypeClickPayOnPaymentButtonEvent = clickPayOnPaymentButtonEvent.PaymentType;
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdAdvancedCrossSell, "pay_selected", $"{paymentTypeClickPayOnPaymentButtonEvent}_{paySystemClickPayOnPaymentButtonEvent}_{packNameClickPayOnPaymentButtonEvent}_{testGroupNameClickPayOnPaymentButtonEvent}");
                    break;

                #endregion

                #region Remove branding notification popup for FVD

                case (FvdRemoveBrandingAttentionPopupShowEvent _):
                    // The popup cases have fixed actions; only the pay-selected case carries a
                    // label.
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdRemoveBrandingPopup, "show_notification_popup");
                    break;

                case (FvdRemoveBrandingAttentionPopupDownloadWithoutLogoClickEvent _):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdRemoveBrandingPopup, "click_download_without_logo");
                    break;

                case (FvdRemoveBrandingAttentionPopupContinueWithLogoClickEvent _):
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdRemoveBrandingPopup, "click_download_with_logo");
                    break;

                case (FvdRemoveBrandingAttentionPopupPaySelectedEvent fvdRemoveBrandingAttentionPopupPaySelectedEvent):
                    // The label joins payment information and payment system with an underscore.
                    SendGoogleAnalyticsEvent(FvdExperimentsTrackingId, FvdRemoveBrandingPopup, "pay_selected_notification_popup", $"{fvdRemoveBrandingAttentionPopupPaySelectedEvent.PaymentInformation}_{fvdRemoveBrandingAttentionPopupPaySelectedEvent.PaymentSystem}");
                    break;

                #endregion

                #region Top right corner logo split tests

                // Two different nested FirstStartEvent types share the action "first_open_fvc" but
                // use different categories, so the two split tests stay apart in reports.
                case TopRightCornerLogoEvents.FirstStartEvent fvcFirstStartEvent:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, TopRightCornerLogo, "first_open_fvc", fvcFirstStartEvent.Group.GroupName);
                    break;

                case HideScrollBarOnFirstLaunch.FirstStartEvent fvcFirstStartEvent:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, HideScrollbarOnFirstLaunch, "first_open_fvc", fvcFirstStartEvent.Group.GroupName);
                    break;

                #endregion

                case PushNotificationShow pushNotificationShow:
                    // These three cases use a literal category instead of a constant and go to
                    // ProductUpdaterTrackingId. The label joins Id and Variant with an underscore.
                    SendGoogleAnalyticsEvent(ProductUpdaterTrackingId, "Push Notification", "show", $"{pushNotificationShow.Id}_{pushNotificationShow.Variant}");
                    break;

                case PushNotificationClick pushNotificationShow:
                    SendGoogleAnalyticsEvent(ProductUpdaterTrackingId, "Push Notification", "click", $"{pushNotificationShow.Id}_{pushNotificationShow.Variant}");
                    break;

                case PushNotificationClose pushNotificationShow:
                    SendGoogleAnalyticsEvent(ProductUpdaterTrackingId, "Push Notification", "close", $"{pushNotificationShow.Id}_{pushNotificationShow.Variant}");
                    break;

#region Email collecting soft

                case EmailCollectingSoft.ShowPopup _:
                    // All email-collecting cases share one category under
                    // FvcExperimentsTrackingId; only the login cases carry a label.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton, "show_emailpopup");
                    break;

                case EmailCollectingSoft.GoogleLogin googleLogin:
                    // The label records only whether an email was collected, never the email
                    // itself.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton,
                        "Google_login", googleLogin.EmailCollected ? "with_email" : "without_email");
                    break;

                case EmailCollectingSoft.FacebookLogin facebookLogin:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton,
                        "Facebook_login", facebookLogin.EmailCollected ? "with_email" : "without_email");
                    break;

                case EmailCollectingSoft.EmailError _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton, "email_login_error");
                    break;

                case EmailCollectingSoft.EmailLogin _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton, "email_login");
                    break;

                case EmailCollectingSoft.CancelPopup _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton, "click_i_dont_want_to_convert");
                    break;

                case EmailCollectingSoft.ClosePopup _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, EmailCollectingSoftWithCloseButton, "close_emailpopup");
                    break;

#endregion

                case SiteIdMappedEvent siteIdMappedEvent:
                    // The outcome is carried in the action, with no label.
                    var result = siteIdMappedEvent.Success ? "site_id_map_success" : "site_id_map_fail";
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, "Seamless Analytics", result);
                    break;

                case CloseRBOfferWithoutConversionFirstStartEvent closeRbOfferWithoutConversionFirstStartEvent:
                    // The group name becomes the label under a literal category.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, "CloseRBOfferWithoutConversion", "first_open_fvc", closeRbOfferWithoutConversionFirstStartEvent.Group.GroupName);
                    break;

                case StripeShoppingCartShowEvent stripeShoppingCartShowEvent:
                    // Show and click share a literal category and carry the product as the label.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, "GoldAndSpeedStripeShoppingCart", "show_shopping_cart", stripeShoppingCartShowEvent.Product);
                    break;

                case StripeShoppingCartClickEvent stripeShoppingCartClickEvent:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, "GoldAndSpeedStripeShoppingCart", "click_pay", stripeShoppingCartClickEvent.Product);
                    break;

#region Open files in player test
                
                case OpenFilesInPlayerEvents.FirstStartEvent firstStartEvent:
                    // The first start of this split test reports the group name, as the other
                    // first_open_fvc cases do.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, OpenFilesInPlayer, "first_open_fvc", firstStartEvent.Group.GroupName);
                    break;

                case OpenFilesInPlayerEvents.ShowConversionCompleteNotificationEvent _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, OpenFilesInPlayer, "show_conversion_complete_notification");
                    break;

                case OpenFilesInPlayerEvents.ShowEditor _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, OpenFilesInPlayer, "show_editor");
                    break;
                
                case OpenFilesInPlayerEvents.ClickRemoveLogo _:
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, OpenFilesInPlayer, "click_remove_logo");
                    break;
                
                case OpenFilesInPlayerEvents.PaySelectedFromEditor paySelectedFromEditor:
                    // The label joins payment information and payment system with an underscore.
                    SendGoogleAnalyticsEvent(FvcExperimentsTrackingId, OpenFilesInPlayer, "pay_selected_from_editor", $"{paySelectedFromEditor.PaymentInformation}_{paySelectedFromEditor.PaymentSystem}");
                    break;
#endregion

                default:
                    // Unknown event types are not sent and are reported back as unhandled.
                    return false;
            }

            // Reached by every case that ends with break, the delayed-event registration included.
            return true;

        }

        /// <summary>
        /// Both supported apps share one category. Any other App value throws NotSupportedException
        /// until it is added here.
        /// </summary>
        private string GetExitOfferGaCategory(App app)
        {
            switch (app)
            {
                case App.Fvc:
                case App.Fvd:
                    return "Exit Popup";
                default:
                    throw new NotSupportedException($"Unknown application {app}");
            }
        }

        /// <summary>
        /// The tracking id depends on the app: Fvc hits go to GoldPackSalesPipelineTrackingId and
        /// Fvd hits to FvdPremiumPackTrackingId. Any other app throws before a request is made.
        /// </summary>
        private void SendGoogleAnalyticsEventForExitOffer(App app, string category, string action, string label = null)
        {
            string trackingId;
            switch (app)
            {
                case App.Fvc:
                    trackingId = GoldPackSalesPipelineTrackingId;
                    break;
                case App.Fvd:
                    trackingId = FvdPremiumPackTrackingId;
                    break;
                default:
                    throw new NotSupportedException($"Unknown application {app}");
            }

            SendGoogleAnalyticsEvent(trackingId, category, action, label);
        }

        /// <summary>
        /// The toggle is read on every call, so changing it at runtime changes the category of
        /// later hits. For example, a count of 4 with the toggle on sends category "Download_free",
        /// action "download", label "4".
        /// </summary>
        private void SendMaxDownloadsCountEvent(int count)
        {
            var category = Configuration.IsEnabled<FreeFvdConfigToggle>() ? DownloadFreeVersion : Download;
            SendGoogleAnalyticsEvent(FvdStatTrackingId, category, "download", count.ToString());
        }

        /// <summary>
        /// Builds the hit directly, not through SendGoogleAnalyticsEvent, so it can carry custom
        /// dimensions and the session-start flag. The dimensions are the short app name, then the
        /// app version, in that list order.
        /// </summary>
        private void SendApplicationLaunchEvent(FvdApplicationLaunchEvent fvdApplicationLaunchEvent)
        {
            var category = Configuration.IsEnabled<FreeFvdConfigToggle>() ? LaunchFreeVersion : Launch;
            var eventToSend = new GoogleAnalyticsEventInfo(FvdStatTrackingId, category, "Start")
            {
                CustomDimensions =
                {
                    fvdApplicationLaunchEvent.ShortAppName,
                    fvdApplicationLaunchEvent.AppVersion
                },
                SessionControl = SessionControl.Start
            };
            // Goes through SendEvent, so a mirror copy is made as for any other hit; that copy
            // keeps only category, action and label.
            SendEvent(eventToSend);
        }

        /// <summary>
        /// Only the category is chosen here; the caller decides the tracking id.
        /// </summary>
        private string GetCategoryForCustomWatermarkTaggedEvent(CustomWatermarkTaggedEvent @event)
        {
            return @event.IsCustomWatermark ? CustomWatermark : SalesPipeline;
        }

        /// <summary>
        /// The key is the full runtime type name followed directly by the session id; for example,
        /// type N.ShowEvent with session id 42 gives "N.ShowEvent42".
        /// </summary>
        private string GetEventKey(IWizardSessionId @event)
        {
            return @event.GetType().FullName + @event.WizardSessionId;
        }

        /// <summary>
        /// Sends only the first hit for a given key. Later calls with the same key return without
        /// any request, primary or mirror.
        /// </summary>
        private void SendGoogleAnalyticsEventOnce(string eventKey, string trackingId, string category, string action, string label = null)
        {
            if (_eventHashes.Contains(eventKey))
                return;

            SendGoogleAnalyticsEvent(trackingId, category, action, label);
            // The key is stored only after the send call returns.
            _eventHashes.Add(eventKey);
        }

        /// <summary>
        /// Primary-path sender: builds form content with the instance's _clientId and posts it.
        /// Session control is null for None and "start" or "end" otherwise.
        /// </summary>
        private void SendEventInternal(GoogleAnalyticsEventInfo analyticsEventInfo)
        {
            var sessionControl = analyticsEventInfo.SessionControl != SessionControl.None ? analyticsEventInfo.SessionControl.ToString().ToLower() : null;
            var formUrlEncodedContent =
                    Build.HttpContentForGoogleAnalytics
                        .WithTrackingId(analyticsEventInfo.TrackingId)
                        .WithClientId(_clientId)
                        .WithCategory(analyticsEventInfo.Category)
                        .WithAction(analyticsEventInfo.Action)
                        .WithLabel(analyticsEventInfo.Label)
                        .WithCustomDimensions(analyticsEventInfo.CustomDimensions)
                        .WithSessionControl(sessionControl);

            // PostAsync returns its task without being awaited here, so Send returns before the
            // hit is delivered.
            var runningRequestTask = _httpClient.PostAsync(GoogleAnalyticsApiUrl, formUrlEncodedContent);
            // The task is registered before its continuation is attached, so it is always in the
            // list before the removal runs, even if the request finishes at once.
            AddRunningRequest(runningRequestTask);
            runningRequestTask.ContinueWith((task) =>
            {
                // The fault status is read and thrown away; the only effect of the outcome is
                // removing the task from the list.
                var ignoredException = task.IsFaulted;
                RemoveRunningRequest(runningRequestTask);
            });
        }
         /// <param name="continuation">
         ///     Задача для выполнения, успешного или неуспешного завершения запроса 
        /// (используется в обработке очереди для последовательного отправления сообщений в seamless)
         /// </param>
        private void SendEventInternal(GoogleAnalyticsEventInfo analyticsEventInfo, string clientId, Action continuation = null)
        {
            // Mirror-path sender: same content as the primary overload, except that the client id
            // is passed in. Two separate continuations run after the request completes, in no
            // guaranteed order, so the next queued item may start before this task leaves
            // _runningRequests.
            var sessionControl = analyticsEventInfo.SessionControl != SessionControl.None ? analyticsEventInfo.SessionControl.ToString().ToLower() : null;
            var formUrlEncodedContent =
                    Build.HttpContentForGoogleAnalytics
                        .WithTrackingId(analyticsEventInfo.TrackingId)
                        .WithClientId(clientId)
                        .WithCategory(analyticsEventInfo.Category)
                        .WithAction(analyticsEventInfo.Action)
                        .WithLabel(analyticsEventInfo.Label)
                        .WithCustomDimensions(analyticsEventInfo.CustomDimensions)
                        .WithSessionControl(sessionControl);

            var runningRequestTask = _httpClient.PostAsync(GoogleAnalyticsApiUrl, formUrlEncodedContent);
            AddRunningRequest(runningRequestTask);
            runningRequestTask.ContinueWith((_) =>
            {
                // Runs whether the request succeeded, faulted or was cancelled, so one failed
                // mirror hit does not stop the queue drain.
                continuation?.Invoke();
            });
            runningRequestTask.ContinueWith((task) =>
            {
                var ignoredException = task.IsFaulted;
                RemoveRunningRequest(runningRequestTask);
            });
        }

        /// <summary>
        /// Hit description shared by both send paths. It is fixed after construction except for
        /// SessionControl and the contents of CustomDimensions, which callers fill through an
        /// object initializer before sending.
        /// </summary>
        private class GoogleAnalyticsEventInfo
        {
            public string TrackingId { get; }
            public string Category { get; }
            public string Action { get; }
            public string Label { get; }
            public IList<string> CustomDimensions { get; }
            public SessionControl SessionControl { get; set; }

            public GoogleAnalyticsEventInfo(string trackingId, string category, string action, string label = null)
            {
                TrackingId = trackingId;
                Category = category;
                Action = action;
                Label = label;
                CustomDimensions = new List<string>();
                SessionControl = SessionControl.None;
            }

            /// <summary>
            /// Copies category, action and label under a new tracking id. Custom dimensions and
            /// session control are not carried, so mirror copies are plain event hits.
            /// </summary>
            public static GoogleAnalyticsEventInfo FromProto(GoogleAnalyticsEventInfo proto, string trackingId)
            {
                return new GoogleAnalyticsEventInfo(trackingId, proto.Category, proto.Action, proto.Label);
            }
        }

        /// <summary>
        /// Every hit goes out twice: once under its own tracking id with _clientId, then as a
        /// mirror copy that is either posted or queued depending on SeamlessClientId.
        /// </summary>
        private void SendEvent(GoogleAnalyticsEventInfo eventInfo)
        {
            SendEventInternal(eventInfo);

            SendSeamlessEvent(eventInfo);
        }

        private void SendSeamlessEvent(GoogleAnalyticsEventInfo eventInfo)
        {
            // Every mirror copy uses this one tracking id, whatever the tracking id of the
            // original hit.
            const string seamlessNewGoogleAnalyticsTrackingId = "UA-XXXXXXXX-59";
            var seamlessEventInfo = GoogleAnalyticsEventInfo.FromProto(eventInfo, seamlessNewGoogleAnalyticsTrackingId);

            // While no seamless id is set, copies wait in the queue in arrival order.
            if (string.IsNullOrEmpty(SeamlessClientId))
            {
                _seamlessEventsQueue.Enqueue(seamlessEventInfo);
                // Checks again after enqueueing. If another thread set the id between the first
                // check and the enqueue, the setter's drain may have missed this item, so a drain
                // is started here.
                if (!string.IsNullOrEmpty(SeamlessClientId)) SendSeamlessEventsQueue();
                return;
            }

            // With an id present, the copy is posted directly without a continuation, so it is not
            // ordered against a queue drain that is still running.
            SendEventInternal(seamlessEventInfo, SeamlessClientId);
        }

        /// <summary>
        /// Takes one item and posts it with this method as its continuation. Each completion
        /// dequeues the next item, and the chain stops when TryDequeue finds the queue empty.
        /// </summary>
        private void SendSeamlessEventsQueue()
        {
            if(_seamlessEventsQueue.TryDequeue(out var seamlessEventInfo))
            {
                SendEventInternal(seamlessEventInfo, SeamlessClientId, SendSeamlessEventsQueue);	
            }
        }

        /// <summary>
        /// Common entry for hits with fixed fields; the event it builds has no custom dimensions
        /// and no session control.
        /// </summary>
        private void SendGoogleAnalyticsEvent(string trackingId, string category, string action, string label = null)
        {
            var eventInfo = new GoogleAnalyticsEventInfo(trackingId, category, action, label);

            SendEvent(eventInfo);
        }

        /// <summary>
        /// Called right after each PostAsync, from whichever thread called Send or the drain.
        /// </summary>
        private void AddRunningRequest(Task task)
        {
            lock (_locker)
            {
                _runningRequests.Add(task);
            }
        }

        /// <summary>
        /// A task that is not in the list is ignored.
        /// </summary>
        private void RemoveRunningRequest(Task result)
        {
            lock (_locker)
            {
                if (_runningRequests.Contains(result))
                    _runningRequests.Remove(result);
            }
        }
    }
}
