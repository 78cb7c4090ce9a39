/*
 * The output of Parse: the detected network and the digits regrouped with single spaces.
 */
namespace Monetization.Payments.Stripe.CardParsing
{
    public class CardParsingResult
    {
        #region Properties

        public CardIssuingNetwork IssuingNetwork { get; set; }

        public string MaskedCardNumber { get; set; }

        #endregion
    }
}
