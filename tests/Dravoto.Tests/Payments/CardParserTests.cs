/*
 * Checks that CardParser finds a card's issuing network from its leading digits and regroups the
 * number with spaces. Dashes are expected to become spaces. Sixteen-digit numbers group four by
 * four, and the fifteen-digit case groups 4-6-5. The 2221 and 2235 prefixes are expected to give
 * the same network as 5555. An unknown prefix, or twenty digits after a known one, falls back to
 * Default and keeps the typed grouping.
 */
using Monetization.Payments.Stripe.CardParsing;
using Xunit;

namespace Dravoto.Tests.Payments
{
    public class CardParserTests
    {
        [Theory]
        [InlineData("4111 1111 1111 1111", CardIssuingNetwork.Visa, "4111 1111 1111 1111")]
        [InlineData("4026-0000-0000-0000", CardIssuingNetwork.VisaElectron, "4026 0000 0000 0000")]
        [InlineData("6759 6498 2643 8453", CardIssuingNetwork.Maestro, "6759 6498 2643 8453")]
        [InlineData("5555 5555 5555 4444", CardIssuingNetwork.Mastercard, "5555 5555 5555 4444")]
        [InlineData("2221 0012 3412 3456", CardIssuingNetwork.Mastercard, "2221 0012 3412 3456")]
        [InlineData("2235 0012 3412 3456", CardIssuingNetwork.Mastercard, "2235 0012 3412 3456")]
        [InlineData("3782-822463-10005", CardIssuingNetwork.AmericanExpress, "3782 822463 10005")]
        [InlineData("9999 1234", CardIssuingNetwork.Default, "9999 1234")]
        [InlineData("4111 1111 1111 1111 1111", CardIssuingNetwork.Default, "4111 1111 1111 1111 1111")]
        public void CardNetworkAndGroupingFollowTheNumber(string typed, CardIssuingNetwork network, string masked)
        {
            var result = new CardParser().Parse(typed);

            Assert.Equal(network, result.IssuingNetwork);
            Assert.Equal(masked, result.MaskedCardNumber);
        }
    }
}
