/*
 * Starts a card payment by reporting the payment session id to an optional analytics sender, then
 * opening the in-app payment flow with the same payment info.
 */
using Common.Tools;

namespace Monetization.Payments
{
	public class StripePaymentSystem : IPaymentSystem
	{
		private readonly IStripeInAppOpener _stripeInAppOpener;
	    private readonly IWebPaymentAnalyticsSender _paymentAnalyticsSender;

		public StripePaymentSystem(IStripeInAppOpener stripeInAppOpener, IWebPaymentAnalyticsSender paymentAnalyticsSender)
		{
			_stripeInAppOpener = stripeInAppOpener;
		    _paymentAnalyticsSender = paymentAnalyticsSender;
        }

		public void Pay(IPaymentInfo paymentInfo)
		{
		    _paymentAnalyticsSender?.Send(paymentInfo.PaymentSessionId);
			_stripeInAppOpener.OpenInApp(paymentInfo);
		}
	}
}
