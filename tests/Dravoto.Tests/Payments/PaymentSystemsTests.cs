/*
 * Sends one payment through four payment systems that all share a single PaymentCaller, then
 * checks the shared journal. Each system reports the session to analytics before it opens its
 * link: the two web systems in the browser, the in-app system with pack, offer type and product,
 * and Stripe through its own opener.
 */
using System;
using Monetization.Payments;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class PaymentSystemsTests
    {
        [Fact]
        public void EachSystemReportsTheSessionThenOpensItsLink()
        {
            var caller = new PaymentCaller();
            var session = Guid.NewGuid();
            var payment = new PaymentInfo(session, new Offer(29m, Products.MegaPackOneYear, PackType.Mega, OfferType.OneYear));

            // The same caller fills every slot, so all calls land in one journal in the order they
            // were made.
            new FastSpringSystem(caller, caller, caller, caller).Pay(payment);
            new PayPalSystem(caller, caller, caller, caller).Pay(payment);
            new InAppFastspringPaymentSystem(caller, caller, caller).Pay(payment);
            new StripePaymentSystem(caller, caller).Pay(payment);

            Assert.Equal(new[]
            {
                $"analytics {session}", "browser https://pay.example/checkout",
                $"analytics {session}", "browser https://pay.example/checkout",
                $"analytics {session}", "in-app https://pay.example/checkout Mega OneYear MegaPackOneYear",
                $"analytics {session}", "stripe MegaPackOneYear",
            }, caller.Journal);
        }
    }
}
