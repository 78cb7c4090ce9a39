/*
 * Base of web payments: subclasses build the payment link, and each instance starts with a fresh
 * session GUID that callers may replace.
 */
using System;
using Common.Monetization;
using Common.Tools;

namespace Monetization.Payments
{
    public abstract class WebPayment : IWebPayment
    {
        private readonly IWebPaymentAnalyticsSender _webPaymentAnalyticsSender;

        protected WebPayment(IWebPaymentAnalyticsSender webPaymentAnalyticsSender)
        {
            _webPaymentAnalyticsSender = webPaymentAnalyticsSender;
        }

        public Guid AnalyticSessionGuid { get; set; } = Guid.NewGuid();

        public abstract string GenerateLink();
    }
}
