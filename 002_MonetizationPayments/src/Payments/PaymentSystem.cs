/*
 * Defines two payment systems that run the same steps: generate the payment link, report the
 * session id when an analytics sender was given, and then open the link through an IUrlOpener
 * inside an IExecutor. The link is generated before the executor is called, so errors from the
 * generator come straight out of Pay. URI parsing happens inside the action given to the executor.
 * The file also declares PayPalAdvancedSubscriptionModel, a set of settable first-period and later
 * payment values.
 */
using System;
using Common.Tools;
using Common.Tools.Web;

namespace Monetization.Payments
{
    public class FastSpringSystem : IPaymentSystem
    {
        private readonly IExecutor _executor;
        private readonly IUrlOpener _urlOpener;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IWebPaymentAnalyticsSender _paymentAnalyticsSender;

        public FastSpringSystem(IExecutor executor, IUrlOpener urlOpener, ILinkGenerator linkGenerator, IWebPaymentAnalyticsSender paymentAnalyticsSender)
        {
            _executor = executor;
            _urlOpener = urlOpener;
            _linkGenerator = linkGenerator;
            _paymentAnalyticsSender = paymentAnalyticsSender;
        }

        public void Pay(IPaymentInfo paymentInfo)
        {
            var paymentLink = _linkGenerator.GenerateLinkFor(paymentInfo);

            _paymentAnalyticsSender?.Send(paymentInfo.PaymentSessionId);

            _executor.Execute(() =>
            {
                // new Uri throws UriFormatException for a relative or malformed link, and it does
                // so in whatever context the executor runs the action.
                _urlOpener.OpenUrl(new Uri(paymentLink));
            });
        }
    }

    public class PayPalAdvancedSubscriptionModel
    {
        /// <summary>
        /// The price charged for the first period, separate from AfterPaymentPrice.
        /// </summary>
        public decimal FirstPaymentPrice { get; set; }
        public int FirstPeriodLength { get; set; }
        public string FirstPeriodTimeUnit { get; set; }
        public decimal AfterPaymentPrice { get; set; }
    }

    public class PayPalSystem : IPaymentSystem
    {
        private readonly IExecutor _executor;
        private readonly IUrlOpener _urlOpener;
        private readonly ILinkGenerator _linkGenerator;
        private readonly IWebPaymentAnalyticsSender _paymentAnalyticsSender;

        public PayPalSystem(IExecutor executor, IUrlOpener urlOpener, ILinkGenerator linkGenerator, IWebPaymentAnalyticsSender paymentAnalyticsSender)
        {
            _executor = executor;
            _urlOpener = urlOpener;
            _linkGenerator = linkGenerator;
            _paymentAnalyticsSender = paymentAnalyticsSender;
        }

        public void Pay(IPaymentInfo paymentInfo)
        {
            var paymentLink = _linkGenerator.GenerateLinkFor(paymentInfo);

            _paymentAnalyticsSender?.Send(paymentInfo.PaymentSessionId);

            // Follows the same steps as FastSpringSystem.Pay, with the Uri likewise built inside
            // the executed action.
            _executor.Execute(() => _urlOpener.OpenUrl(new Uri(paymentLink)));
        }
    }
}
